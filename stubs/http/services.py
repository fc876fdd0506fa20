#!/usr/bin/env python3
"""Stand-ins for the outside HTTP services the back end calls, which can't be reached here.

One small server on 127.0.0.1 (port from argv, default 18080); the site's Web.config points each
service's address setting at it:
  GET  /sns/jscode2session   WeChat mini-program sign-in (a sign-in service: plain stand-in).
                             Answers an openid and a session_key derived from js_code.
  POST /api/Question/chat    the chat service (plain stand-in): answers JSON built from the
                             posted question.
  GET  /api/v1/bookList/getBookByType/  the outside book list (plain stand-in): a JSON list
                             built from the request's own page, pagesize and booktype.
  GET  /ws/location/v1/ip    the IP-to-place service (plain stand-in): it knows no address, so
                             it answers with a non-zero status as for an unknown IP.
  GET  /sms                  the SMS service (plain stand-in): accepts an 11-digit mainland
                             number and sends nothing.
"""
import base64, hashlib, json, sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs


def jscode2session(q, _):
    code = q.get('js_code', [''])[0]
    if not code:
        return {'errcode': 40029, 'errmsg': 'invalid code'}
    digest = hashlib.sha1(code.encode()).digest()
    return {'openid': 'o' + digest.hex()[:27],
            'session_key': base64.b64encode(hashlib.md5(b'session' + code.encode()).digest()).decode()}


def chat(_, body):
    data = json.loads(body or b'{}').get('data') or [{}]
    question = data[-1].get('content', '')
    return {'code': 200, 'data': {'roleType': 'assistant', 'content': '你问的是：' + question}}


def book_list(q, _):
    page = int(q.get('page', ['1'])[0])
    size = int(q.get('pagesize', ['10'])[0])
    booktype = q.get('booktype', [''])[0]
    return {'code': 200, 'data': [{'id': (page - 1) * size + i + 1, 'booktype': booktype,
                                   'title': 'book %s-%d' % (booktype, (page - 1) * size + i + 1)}
                                  for i in range(size)]}


def ip_location(q, _):
    return {'status': 382, 'message': 'IP无法定位: ' + q.get('ip', [''])[0]}


def sms(q, _):
    tel = q.get('PhoneNumbers', [''])[0]
    if len(tel) == 11 and tel.isdigit() and tel.startswith('1'):
        return {'Code': 'OK', 'Message': 'OK'}
    return {'Code': 'isv.MOBILE_NUMBER_ILLEGAL', 'Message': 'invalid phone number'}


ROUTES = {'/sms': sms, '/sns/jscode2session': jscode2session, '/api/Question/chat': chat,
          '/api/v1/bookList/getBookByType/': book_list, '/ws/location/v1/ip': ip_location}


class Handler(BaseHTTPRequestHandler):
    def answer(self):
        url = urlparse(self.path)
        route = ROUTES.get(url.path)
        length = int(self.headers.get('Content-Length') or 0)
        body = self.rfile.read(length) if length else b''
        if route is None:
            self.send_error(404)
            return
        data = json.dumps(route(parse_qs(url.query), body), ensure_ascii=False).encode()
        self.send_response(200)
        self.send_header('Content-Type', 'application/json; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    do_GET = do_POST = answer

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1]) if len(sys.argv) > 1 else 18080), Handler).serve_forever()
