/*
 * Integration tests that send HTTP requests to a locally running site and check the HTML it
 * returns for game pages, category lists and paged keyword search. The assertions expect links
 * rewritten to local .aspx routes, the local site name in titles and greetings, and no trace of
 * the upstream site's name or footer. Requests that lack their expected parameter must get a UTF-8
 * alert page that redirects to default.aspx.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Xunit;

// Asks the site started by run.sh, which fetches its pages from the stand-in for 4899.com (stubs/4899.py).
public class SiteTests
{
    /// <summary>
    /// Expected in titles and greetings wherever the upstream site's name would have appeared.
    /// </summary>
    const string Site = "小游戏乐园";
    /// <summary>
    /// Shared by all tests; every request path is relative to the local site root.
    /// </summary>
    static readonly HttpClient Client = new HttpClient { BaseAddress = new System.Uri("http://127.0.0.1:8080/") };

    [Fact]
    public async Task PlayShowsTheGameWithLinksAndNameRewritten()
    {
        string html = await Client.GetStringAsync("play.aspx?id=1004.htm");
        Assert.Contains("黄金矿工-" + Site, html);
        Assert.Contains("<a href=\"bigclass.aspx?id=game_yizhi/\">", html);
        Assert.Contains("<a href=\"play.aspx?id=1005.htm\">", html);
        Assert.Contains("<img src=\"pic.aspx?img=pic/1004.jpg\"", html);
        Assert.Contains("欢迎来到" + Site + "玩黄金矿工", html);
        Assert.DoesNotContain("4899", html);
        Assert.DoesNotContain("footer", html);
    }

    [Fact]
    public async Task BigclassListsOnlyThatCategorysGames()
    {
        string html = await Client.GetStringAsync("bigclass.aspx?id=game_sheji/");
        Assert.Contains("射击小游戏-" + Site, html);
        Assert.Contains("<a href=\"play.aspx?id=1001.htm\">", html);
        Assert.Contains("<a href=\"play.aspx?id=1002.htm\">", html);
        // Game 1003 is absent here, which shows the list holds only this category's games.
        Assert.DoesNotContain("1003.htm", html);
        Assert.Contains("<a href=\"bigclass.aspx?id=game_yizhi/\">", html);
        Assert.DoesNotContain("4899", html);
    }

    [Fact]
    public async Task SearchShowsTheGamesOfEachPage()
    {
        string first = await Client.GetStringAsync("search.aspx?keyword=Tank");
        Assert.Contains("<a href=\"play.aspx?id=1001.htm\">", first);
        Assert.Contains("<a href=\"play.aspx?id=1002.htm\">", first);
        Assert.DoesNotContain("1003.htm", first);
        // Page 1 holds games 1001 and 1002 and links forward to page 2, which holds 1003 and links
        // back.
        Assert.Contains("<a href=\"search.aspx?keyword=Tank&page=2\">", first);
        Assert.DoesNotContain("评论", first);
        Assert.DoesNotContain("收藏", first);
        Assert.DoesNotContain("排序", first);
        Assert.DoesNotContain("4899", first);
        string second = await Client.GetStringAsync("search.aspx?keyword=Tank&page=2");
        Assert.Contains("<a href=\"play.aspx?id=1003.htm\">", second);
        Assert.DoesNotContain("1001.htm", second);
        Assert.Contains("<a href=\"search.aspx?keyword=Tank&page=1\">", second);
    }

    [Fact]
    public async Task SearchFindsAChineseKeyword()
    {
        // Percent-encoding keeps the Chinese characters intact in the query string.
        string html = await Client.GetStringAsync("search.aspx?keyword=" + System.Uri.EscapeDataString("矿工"));
        Assert.Contains("<a href=\"play.aspx?id=1004.htm\">", html);
        Assert.DoesNotContain("1005.htm", html);
    }

    [Theory]
    [InlineData("play.aspx", "网址有错！")]
    [InlineData("bigclass.aspx", "网址有错！")]
    [InlineData("search.aspx?page=2", "出错了！")]
    public async Task PagesWithoutTheirParameterAnswerWithAnAlert(string page, string message)
    {
        HttpResponseMessage response = await Client.GetAsync(page);
        // Even the error page must declare UTF-8.
        Assert.Equal("utf-8", response.Content.Headers.ContentType.CharSet);
        string html = await response.Content.ReadAsStringAsync();
        // The message differs by page: search without a keyword gets 出错了！, the other two get
        // 网址有错！.
        Assert.Contains("<script language=javascript>alert('" + message + "');window.window.location.href='default.aspx';</script>", html);
        Assert.Contains("<span id=\"Label1\"></span>", html);
    }
}
