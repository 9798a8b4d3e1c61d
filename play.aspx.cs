using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.OleDb;
using System.Text.RegularExpressions;

public partial class game_play : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string site = System.Configuration.ConfigurationManager.AppSettings["site"];
        string url = System.Configuration.ConfigurationManager.AppSettings["url"];

        string flash = Request.QueryString["id"];

        if (string.IsNullOrEmpty(flash))
        {
            Response.Write(" <script language=javascript>alert('网址有错！');window.window.location.href='default.aspx';</script> ");
            return;
        }
        string txt = PageFetcher.Get("http://www.4899.com/flash/" + flash + "");
        txt = txt.Replace("<DIV id=footer>", "<div id=\"footer\">");

        string ptitle = @"<title>[\s\S]*?(?=-)";
        ptitle = Regex.Match(txt, ptitle, RegexOptions.IgnoreCase).Value.Replace("<title>", "");

        string p = @"<body>[\s\S]*?(?=<div id=""footer"">)";
        txt = Regex.Match(txt, p, RegexOptions.IgnoreCase).Value;
        txt = txt.Replace("http://vip.4899.com/search.asp", "search.aspx");
        txt = txt.Replace("/img/", "img/");
        txt = txt.Replace("/images/", "img/");
        txt = txt.Replace("<a href=\"/\">", "<a href=\"default.aspx\">");
        txt = txt.Replace("http://4899-img.mfcdn.com:8080/", "pic.aspx?img=");
        txt = txt.Replace("http://4899-img.mfcdn.com/", "pic.aspx?img=");
        txt = txt.Replace("http://img.4899.com/", "pic.aspx?img=");
        txt = txt.Replace("http://img.4899.com:8080/", "pic.aspx?img=");
        txt = txt.Replace("/flash_dfl/", "bigclass.aspx?id=");
        txt = txt.Replace("/flash_xfl/", "smallclass.aspx?id=");
        txt = txt.Replace("/flash/", "play.aspx?id=");
        txt = txt.Replace("/newgame/", "top.aspx?id=newgame/");
        txt = txt.Replace("/digg/", "top.aspx?id=digg/");
        txt = txt.Replace("/week/", "top.aspx?id=week/");
        txt = txt.Replace("/topgame/", "top.aspx?id=topgame/");

        txt = Regex.Replace(txt, @"<script type='text/javascript'>[\s\S]*?cp.js'></script>", @"<script language=""JavaScript"" src=""guang/ng1.js"" type=""text/javascript""></script>", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<div class=""guanggao"">[\s\S]*?</div>", @"<div class=""guanggao""><script language=""JavaScript"" src=""guang/ng2.js"" type=""text/javascript""></script></div>", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"相关操作</li>[\s\S]*?相关小游戏</li>", "相关小游戏</li>", RegexOptions.IgnoreCase);


        txt = Regex.Replace(txt, @"<a  href=([^/d]*).htm#game target=_([\s\S]*?)>", @"<a  href=play.aspx?id=$1.htm#game target=_self>", RegexOptions.IgnoreCase);
        txt = txt.Replace("http://tags.4899.com/?tagsid=", "tags.aspx?id=");
        txt = txt.Replace("/tag/?tagsid=", "tags.aspx?id=");
        txt = txt.Replace("tag/?tagsid=", "tags.aspx?id=");
        txt = Regex.Replace(txt, @"<a href=""([^/d]*).htm"">([\s\S]*?)</a>", @"<a href=""play.aspx?id=$1.htm"">$2</a>", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<a  href=([^/d]*).htm#game target=_self>", @"<a  href=play.aspx?id=$1.htm#game target=_self>", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<a  href=""http://vip.4899.com/comment([\s\S]*?)""  target=""_blank"">", @"<a  href=""#""  target=""_blank"">", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<a href=""http://vip.4899.com/addgam([\s\S]*?)>收藏到游戏收藏夹</a>", @"", RegexOptions.IgnoreCase);

        txt = txt.Replace("/swfshow.js", "swfshow.aspx");
        txt = txt.Replace("/index.htm", "default.aspx");
        txt = txt.Replace("/ad/top.js", "guang/top.js");
        txt = txt.Replace("/ad/yxzjad.js", "guang/yxzjad.js");
        txt = txt.Replace("/soft/4899小游戏.url", "" + url + "");
        txt = txt.Replace("http://www.4899.com", "" + url + "");
        txt = txt.Replace("www.4899.com", "" + url + "");
        txt = txt.Replace("4899小游戏", "" + site + "");
        txt = txt.Replace("4899游戏心情", "" + site + "");
        txt = txt.Replace("4899.com", "" + site + "");
        txt = txt.Replace("/flash_xfl/", "smallclass.aspx?id=");
        txt = Regex.Replace(txt, @"<div style=""text-align:center;margin-top:60px;"">([\s\S]*?)</div>", @"<div style=""text-align:center;margin-top:60px;"">" + site + "</div>", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<script language='JavaScript' src=""/yooxi_login([\s\S]*?)></script>", @"", RegexOptions.IgnoreCase);
        txt = Regex.Replace(txt, @"<script type=""text/javascript""><!--([\s\S]*?)googlesyndication.com/pagead/show_ads.js"">", @"<script>", RegexOptions.IgnoreCase);

        txt = txt.Replace(@"www.<font color=""green"">yooxi</font>.com", "" + url + "");

        Label1.Text = txt;

        this.Page.Title = ptitle + "-" + site + "";
    }
}
