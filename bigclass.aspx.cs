using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class game_bigclass : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.QueryString["id"];
        if (string.IsNullOrEmpty(id))
        {
            Response.Write(" <script language=javascript>alert('网址有错！');window.window.location.href='default.aspx';</script> ");
            return;
        }
        string site = System.Configuration.ConfigurationManager.AppSettings["site"];
        string url = System.Configuration.ConfigurationManager.AppSettings["url"];
        string str = PageFetcher.Get("http://www.4899.com/flash_dfl/" + id + "");
        string title = "<title>[\\s\\S]*?(?=-)";
        title = System.Text.RegularExpressions.Regex.Match(str, title, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Value.Replace("<title>", "");

        string strRegex = "<body>[\\s\\S]*?(?=<div id=\"footer\">)";
        str = System.Text.RegularExpressions.Regex.Match(str, strRegex, System.Text.RegularExpressions.RegexOptions.IgnoreCase).Value.Replace("<body>", "");
        str = str.Replace("<a href=\"/\">", "<a href=\"default.aspx\">");
        str = str.Replace("/flash_dfl/game_topgame/", "bigclass.aspx?id=game_topgame/");
        str = str.Replace("/flash_dfl/game_commend/", "bigclass.aspx?id=game_commend/");
        str = str.Replace("/img/", "img/");
        str = str.Replace("http://4899-img.mfcdn.com:8080/", "pic.aspx?img=");
        str = str.Replace("http://4899-img.mfcdn.com/", "pic.aspx?img=");
        str = str.Replace("http://img.4899.com/", "pic.aspx?img=");
        str = str.Replace("http://img.4899.com:8080/", "pic.aspx?img=");
        str = str.Replace("/flash_dfl/", "bigclass.aspx?id=");
        str = str.Replace("/flash_xfl/", "smallclass.aspx?id=");
        str = str.Replace("/flash/", "play.aspx?id=");
        str = str.Replace("/flash_xfl/", "smallclass.aspx?id=");
        str = str.Replace("http://tags.4899.com/?tagsid=", "tags.aspx?id=");
        str = str.Replace("/tag/?tagsid=", "tags.aspx?id=");
        str = str.Replace("tag/?tagsid=", "tags.aspx?id=");
        str = str.Replace("/newgame/", "top.aspx?id=newgame/");
        str = str.Replace("/digg/", "top.aspx?id=digg/");
        str = str.Replace("/week/", "top.aspx?id=week/");
        str = str.Replace("/topgame/", "top.aspx?id=topgame/");
        str = str.Replace("/ad/top.js", "guang/top.js");
        str = str.Replace("http://vip.4899.com/search.asp", "search.aspx");
        str = str.Replace("/soft/4899小游戏.url", "" + url + "");
        str = str.Replace("http://www.4899.com", "" + url + "");
        str = str.Replace("www.4899.com", "" + url + "");
        str = str.Replace("4899小游戏", "" + site + "");
        str = str.Replace("4899游戏心情", "" + site + "");


        str = System.Text.RegularExpressions.Regex.Replace(str, "<div style=\"text-align:center;margin-top:60px;\">([\\s\\S]*?)</div>", "<div style=\"text-align:center;margin-top:60px;\">" + site + "</div>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        str = System.Text.RegularExpressions.Regex.Replace(str, "<script language='JavaScript' src=\"/yooxi_login([\\s\\S]*?)></script>", "", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        str = System.Text.RegularExpressions.Regex.Replace(str, "<script type='text/javascript'>([\\s\\S]*?)baidu.com/cpro/ui/cp.js'></script>", "<script language=\"JavaScript\" src=\"guang/top.js\" type=\"text/javascript\"></script>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

        str = str.Replace("<a href='game_", "<a href='bigclass.aspx?id=game_");
        str = str.Replace("<a href=\"game_", "<a href=\"bigclass.aspx?id=game_");
        str = str.Replace("location.href = 'game", "location.href = 'bigclass.aspx?id=game");
        this.Label1.Text = str;
        this.Page.Title = title + "-" + site;

    }
}
