# Stand-in for the 4899.com flash-game site (www.4899.com and vip.4899.com), which can't be reached here.
# An HTTP proxy on 127.0.0.1: the site's Mono process sends its requests here through http_proxy.
# Its pages are made from the small list of games below, GB2312-encoded, in the markup the pages cut.
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs

GAMES = [  # file, name, category id, image
    ("1001.htm", "Tank Wars", "game_sheji/", "pic/1001.jpg"),
    ("1002.htm", "Tank Attack", "game_sheji/", "pic/1002.jpg"),
    ("1003.htm", "Super Tank", "game_dongzuo/", "pic/1003.jpg"),
    ("1004.htm", "黄金矿工", "game_yizhi/", "pic/1004.jpg"),
    ("1005.htm", "泡泡龙", "game_yizhi/", "pic/1005.jpg"),
]
CATEGORIES = {"game_sheji/": "射击小游戏", "game_dongzuo/": "动作小游戏", "game_yizhi/": "益智小游戏"}
PAGE_SIZE = 2


def game_link(game, site=""):
    return '<a href="%s/flash/%s"><img src="http://img.4899.com/%s" />%s</a>' % (site, game[0], game[3], game[1])


def page(title, body):
    return ('<html><head><title>%s-4899小游戏</title></head>\n<body>\n<div id="header"><a href="/">4899小游戏</a></div>\n'
            '%s\n<div id="footer">Copyright www.4899.com</div>\n</body></html>' % (title, body))


def play(path):
    game = next((g for g in GAMES if path == "/flash/" + g[0]), None)
    if game is None:
        return None
    related = "".join("<li>%s</li>" % game_link(g) for g in GAMES if g[2] == game[2] and g != game)
    return page(game[1], '<h1>%s</h1><img src="http://img.4899.com/%s" />\n<a href="/flash_dfl/%s">%s</a>\n'
                '<p>欢迎来到4899小游戏玩%s</p>\n<ul>%s</ul>' % (game[1], game[3], game[2], CATEGORIES[game[2]], game[1], related))


def bigclass(path):
    cid = path[len("/flash_dfl/"):]
    if cid not in CATEGORIES:
        return None
    others = "".join('<li><a href="/flash_dfl/%s">%s</a></li>' % (c, n) for c, n in CATEGORIES.items() if c != cid)
    games = "".join("<li>%s</li>" % game_link(g) for g in GAMES if g[2] == cid)
    return page(CATEGORIES[cid], '<ul class="list">%s</ul>\n<ul class="nav">%s</ul>' % (games, others))


def search(query):
    args = parse_qs(query)
    keyword = args.get("keyword", [""])[0]
    number = int(args.get("page", ["1"])[0])
    found = [g for g in GAMES if keyword in g[1]]
    shown = found[(number - 1) * PAGE_SIZE:number * PAGE_SIZE]
    games = "".join('<li>%s <a href="http://vip.4899.com/comment.asp?id=%s">评论</a> <a href="AddGame.asp?id=%s">收藏</a></li>'
                    % (game_link(g, "http://www.4899.com"), g[0][:4], g[0][:4]) for g in shown)
    pages = " ".join('<a href="search.asp?keyword=%s&page=%d">%d</a>' % (keyword, n, n)
                     for n in range(1, (len(found) + PAGE_SIZE - 1) // PAGE_SIZE + 1) if n != number)
    return page("搜索", '<div class="logo"><a href="http://www.4899.com/"></a></div>\n'
                '<a href="#">按本周点击排序</a> <a href="#">按总点击排序</a>\n<ul>%s</ul>\n<div class="pages">%s</div>\n'
                '<div>本页面执行时间：0.01秒</div>' % (games, pages))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        html = None
        if url.hostname == "www.4899.com" and url.path.startswith("/flash/"):
            html = play(url.path)
        elif url.hostname == "www.4899.com" and url.path.startswith("/flash_dfl/"):
            html = bigclass(url.path)
        elif url.hostname == "vip.4899.com" and url.path == "/search.asp":
            html = search(url.query)
        if html is None:
            self.send_error(404)
            return
        data = html.encode("gb2312")
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=gb2312")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
