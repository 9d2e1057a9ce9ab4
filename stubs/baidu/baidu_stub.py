#!/usr/bin/env python3
"""Stand-in for Baidu's search servers (www.baidu.com and m.baidu.com), on loopback.

It searches pages.tsv beside it for the keyword, ranks the pages that hold it by how often they
hold it, and answers in the structure the parsers read: desktop pages (Host www.baidu.com, wd, rn,
pn) with natural results, result-op cards with mu and promoted entries with ids from 3001; mobile
pages (Host m.baidu.com, word, pn, ten a page); /link?url=N answers a redirect to page N.
Usage: baidu_stub.py PORT
"""
import os
import sys
from html import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
PAGES = []
with open(os.path.join(HERE, 'pages.tsv'), encoding='utf-8') as f:
    for line in f:
        if line.strip() and not line.startswith('#'):
            kind, url, title, text = line.rstrip('\n').split('\t')
            PAGES.append({'id': len(PAGES), 'kind': kind, 'url': url, 'title': title, 'text': text})

STYLE = '''<style>
body{margin:0;font:13px arial,sans-serif;color:#333;background:#fff}
a{color:#2440b3;text-decoration:none}a:hover{text-decoration:underline}
#head{height:60px;padding:10px 0 0 120px;border-bottom:1px solid #ebebeb;background:#fff}
#head form input.s_ipt{width:520px;height:34px;padding:0 8px;border:2px solid #4e6ef2;border-radius:10px 0 0 10px;font-size:16px}
#head form input.s_btn{width:108px;height:38px;border:0;border-radius:0 10px 10px 0;background:#4e6ef2;color:#fff;font-size:17px;cursor:pointer}
#wrapper{padding:0 0 40px 120px}#content_left{width:640px;padding-top:10px}
.c-container{margin-bottom:20px;line-height:1.54;word-wrap:break-word;word-break:break-all}
.c-container h3.t{margin:0 0 4px;font-size:18px;font-weight:400;line-height:26px}
.c-abstract{color:#333;font-size:13px;line-height:22px}.c-showurl{color:#626675;font-size:13px}
.ec_pp_f{margin-bottom:20px;padding:6px 8px;background:#f9f9f9}.ec_tuiguang{margin-left:6px;color:#9195a3;font-size:12px}
.nors{padding:20px 0;font-size:14px;color:#666}
#page{padding:20px 0 0}#page a,#page strong{display:inline-block;width:36px;height:36px;margin-right:10px;border-radius:6px;background:#fff;text-align:center;line-height:36px}
#page strong{background:#4e6ef2;color:#fff}
#foot{height:40px;margin-top:30px;padding-left:120px;border-top:1px solid #f0f0f0;color:#9195a3;font-size:12px;line-height:40px}
.c-result{margin:8px;padding:12px;border-radius:12px;background:#fff;box-shadow:0 1px 3px rgba(0,0,0,.08)}
.c-title{margin:0 0 6px;font-size:18px;font-weight:400;line-height:26px;color:#000}
.c-line-clamp3{display:-webkit-box;overflow:hidden;-webkit-line-clamp:3;-webkit-box-orient:vertical;color:#555}
#page-hd{padding:8px;background:#fff}#page-hd input{width:70%;height:36px;border:1px solid #4e6ef2;border-radius:18px;padding:0 12px}
#page-controller{padding:16px;text-align:center}#page-controller a:active{background:#e5e5e5}
#page-ft{padding:12px 0 24px;text-align:center;color:#9195a3;font-size:12px}#page-ft a{margin:0 6px;color:#9195a3}
.c-gap-top-small{margin-top:4px}.c-color-gray{color:#9195a3}.c-font-normal{font-size:14px}.c-font-medium{font-size:16px}
#page-controller a{display:inline-block;padding:8px 24px;border-radius:18px;background:#f5f5f5}
</style>'''


def search(keyword, kind_ads):
    found = []
    for page in PAGES:
        hits = (page['title'] + page['text']).lower().count(keyword.lower()) if keyword else 0
        if hits and (page['kind'] == 'ad') == kind_ads:
            found.append((-hits, page['id'], page))
    return [page for _, _, page in sorted(found)]


def shown(url):
    return url.split('://', 1)[-1]


def desktop(keyword, rn, pn):
    rows = []
    for i, page in enumerate(search(keyword, True)):
        rows.append('<div id="%d" class="ec_pp_f"><h3 class="t"><a href="http://www.baidu.com/baidu.php?url=%d">%s</a></h3>'
                    '<div class="c-abstract">%s</div><span class="c-showurl">%s</span><span class="ec_tuiguang">广告</span></div>'
                    % (3001 + i, page['id'], escape(page['title']), escape(page['text']), escape(shown(page['url']))))
    results = search(keyword, False)
    for n, page in enumerate(results[pn:pn + rn], pn + 1):
        op = page['kind'] == 'op'
        rows.append('<div class="%s c-container" id="%d"%s><h3 class="t"><a href="http://www.baidu.com/link?url=%d" target="_blank">%s</a></h3>'
                    '<div class="c-abstract">%s</div><div class="f13"><span class="c-showurl">%s</span></div></div>'
                    % ('result-op' if op else 'result', n, ' mu="%s"' % escape(page['url']) if op else '', page['id'],
                       escape(page['title']), escape(page['text']), escape(shown(page['url']))))
    if not results:
        rows.append('<div class="nors"><p>抱歉没有找到与“%s”相关的网页。</p></div>' % escape(keyword))
    return ('<!DOCTYPE html><html><head><meta charset="utf-8"><title>%s_百度搜索</title>%s</head><body>\n'
            '<div id="head"><form action="/s"><input class="s_ipt" name="wd" value="%s"><input class="s_btn" type="submit" value="百度一下"></form></div>\n'
            '<div id="wrapper"><div id="content_left">\n%s\n</div><div id="page"><strong>1</strong></div></div>\n'
            '<div id="foot">&copy;Baidu</div></body></html>' % (escape(keyword), STYLE, escape(keyword), '\n'.join(rows)))


def mobile(keyword, pn):
    rows = []
    for order, page in enumerate(search(keyword, False)[pn:pn + 10], 1):
        rows.append('<div class="c-result result" order="%d"><div class="c-container"><a class="c-blocka" href="/link?url=%d">'
                    '<h3 class="c-title">%s</h3></a><p class="c-line-clamp3">%s</p><span class="c-showurl">%s</span></div></div>'
                    % (order, page['id'], escape(page['title']), escape(page['text']), escape(shown(page['url']))))
    if not rows:
        rows.append('<div class="nors"><p>抱歉没有找到与“%s”相关的网页。</p></div>' % escape(keyword))
    return ('<!DOCTYPE html><html><head><meta charset="utf-8"><meta name="viewport" content="width=device-width">'
            '<title>%s - 百度</title>%s</head><body>\n<div id="page-hd"><form action="/s"><input name="word" value="%s"></form></div>\n'
            '<div id="results">\n%s\n</div><div id="page-controller"><a href="/s?word=%s&amp;pn=%d">下一页</a></div>'
            '<div id="page-ft"><a href="/">首页</a><a href="/">意见反馈</a>&copy;Baidu</div></body></html>'
            % (escape(keyword), STYLE, escape(keyword), '\n'.join(rows), escape(keyword), pn + 10))


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        parts = urlsplit(self.path)
        query = {k: v[0] for k, v in parse_qs(parts.query).items()}
        if parts.path == '/link':
            self.send_response(302)
            self.send_header('Location', PAGES[int(query.get('url', 0))]['url'])
            self.end_headers()
            return
        if parts.path != '/s':
            self.send_error(404)
            return
        pn = int(query.get('pn', 0))
        if self.headers.get('Host', '').startswith('m.'):
            body = mobile(query.get('word', ''), pn)
        else:
            body = desktop(query.get('wd', ''), int(query.get('rn', 10)), pn)
        data = body.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])), Handler).serve_forever()
