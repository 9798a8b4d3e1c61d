/*
 * Builds a search-results page by downloading a remote search page for the requested keyword and
 * page number and showing a reworked copy. Page_Load reads the query string, fetches HTML through
 * PageFetcher.Get, keeps only the block between a fixed anchor marker and a trailing marker text,
 * rewrites links in order with LinkReplacements, strips two kinds of links, and writes the result
 * into Label1.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using System.Web.Caching;

public class game_search : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected global::System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// Each row is a find and replace pair. The rows are applied top to bottom as plain substring
    /// replacements, so each row works on the text the earlier rows produced. An empty second
    /// column deletes the matched text.
    /// </summary>
    private static readonly string[,] LinkReplacements = new string[,] {
        { "images/", "img/" },
        { "http://4899-img.mfcdn.com:8080/", "pic.aspx?img=" },
        { "http://4899-img.mfcdn.com/", "pic.aspx?img=" },
        { "http://img.4899.com/", "pic.aspx?img=" },
        { "http://img.4899.com:8080/", "pic.aspx?img=" },
        { "http://vip.4899.com/search.asp", "search.aspx" },
        { "http://www.4899.com/flash/", "play.aspx?id=" },
        { "/newgame/", "top.aspx?id=newgame/" },
        { "/digg/", "top.aspx?id=digg/" },
        { "/week/", "top.aspx?id=week/" },
        { "/commend/", "top.aspx?id=commend/" },
        { "/topgame/", "top.aspx?id=topgame/" },
        { "按本周点击排序", "" },
        { "按总点击排序", "" },
        { "search.asp", "search.aspx" },
        { "/flash_xfl/", "smallclass.aspx?id=" },
        { "http://tags.4899.com/?tagsid=", "tags.aspx?id=" },
        { "/tag/?tagsid=", "tags.aspx?id=" },
        { "tag/?tagsid=", "tags.aspx?id=" }
    };
    
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    protected global::System.Web.HttpApplication ApplicationInstance {
        get {
            return this.Context.ApplicationInstance;
        }
    }
    
    protected void Page_Load(object sender, EventArgs e) {
        string pageIndex = Request.QueryString["page"];
        string keyword = Request.QueryString["keyword"];
        // Only a missing page value defaults to "1". An empty value is passed on unchanged.
        if (pageIndex == null) {
            pageIndex = "1";
        }
        // An empty keyword writes an alert script that sends the browser to default.aspx, and the
        // rest of the page is not built.
        if (string.IsNullOrEmpty(keyword)) {
            Response.Write(" <script language=javascript>alert('出错了！');window.window.location.href='default.aspx';</script> ");
            return;
        }
        
        string url = "http://vip.4899.com/search.asp?keyword=" + keyword + "&page=" + pageIndex;
        string html = PageFetcher.Get(url);
        
        const string resultsStart = "<a href=\"http://www.4899.com/\"></a></div>";
        // The lazy match stops at the first trailing marker, and the lookahead leaves that marker
        // out. With no match, Value is empty, so the label is empty.
        string pattern = resultsStart + "[\\s\\S]*?(?=本页面执行时间)";
        html = Regex.Match(html, pattern, RegexOptions.IgnoreCase).Value.Replace(resultsStart, "");
        
        for (int i = 0; i < LinkReplacements.GetLength(0); i++) {
            html = html.Replace(LinkReplacements[i, 0], LinkReplacements[i, 1]);
        }
        
        // The lazy group extends only as far as the first link whose text is the label, so each
        // match removes a single anchor.
        html = Regex.Replace(html, "<a href=\"http://vip.4899.com/comment([\\s\\S]*?)>评论</a>", "", RegexOptions.IgnoreCase);
        html = Regex.Replace(html, "<a href=\"AddGame([\\s\\S]*?)>收藏</a>", "", RegexOptions.IgnoreCase);
        
        Label1.Text = html;
        this.Page.Title = "搜索结果";
    }
}
