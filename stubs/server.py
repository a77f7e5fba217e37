#!/usr/bin/env python3
"""Stand-in for the broker's data, authentication and analytics servers.

One HTTPS server on localhost (port 8443, or the first argument) answers every URL the terminal
asks for. Its data lives in stubs/data/ and is only read; what it changes (passwords) is kept in
stubs/run/state.json, and it logs each request it serves to stubs/run/server.log. Every reply is
plain UTF-8 text computed from that data and the request:

POST /dataservice/login.aspx?cmd=login     form: id, pw, v
    OK|<session>
    PROFILE|<label>|<value>                 one a line of the user's profile
    MKT|<id>|<name>|<1 active, 0 not>       one a market of the broker, in order
    FEATURES|<feature>,<feature>,...        the features granted to the user
    RISK1|<text> ... RISK4|<text>           the risk-disclosure lines
  or ERR|<reason>
GET  /dataservice/login.aspx?cmd=logout&s=<session>       OK, or ERR|<reason>
"""
import http.server
import json
import os
import secrets
import ssl
import sys
import threading
import time
import urllib.parse

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, 'data')
RUN = os.path.join(HERE, 'run')
STATE = os.path.join(RUN, 'state.json')
LOCK = threading.Lock()
SESSIONS = {}


def rows(name):
    """The tab-separated lines of a data file, comments left out."""
    with open(os.path.join(DATA, name), encoding='utf-8') as f:
        return [l.rstrip('\n').split('\t') for l in f if l.strip() and not l.startswith('#')]


def state():
    if os.path.exists(STATE):
        with open(STATE, encoding='utf-8') as f:
            return json.load(f)
    return {'passwords': {}}


def save_state(s):
    with open(STATE, 'w', encoding='utf-8') as f:
        json.dump(s, f)


def users():
    return {r[0].lower(): r for r in rows('users.txt')}


def password(user):
    return state()['passwords'].get(user[0].lower(), user[1])


def login(form):
    user = users().get(form.get('id', '').lower())
    if user is None or password(user) != form.get('pw', ''):
        return 'ERR|Invalid user name or password'
    session = secrets.token_hex(8)
    SESSIONS[session] = user[0]
    active = user[5].split(',')
    lines = ['OK|' + session]
    for label, value in zip(('User ID', 'Name', 'Email', 'Mobile'), user[:1] + user[2:5]):
        lines.append('PROFILE|%s|%s' % (label, value))
    for mid, name in rows('markets.txt'):
        lines.append('MKT|%s|%s|%d' % (mid, name, mid in active))
    lines.append('FEATURES|' + user[6])
    with open(os.path.join(DATA, 'risk.txt'), encoding='utf-8') as f:
        for i, text in enumerate(f.read().splitlines()[:4]):
            lines.append('RISK%d|%s' % (i + 1, text))
    return '\n'.join(lines)


def logout(query):
    user = SESSIONS.pop(query.get('s', ''), None)
    return 'OK' if user else 'ERR|Unknown session'


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def route(self, form):
        url = urllib.parse.urlsplit(self.path)
        path = '/' + '/'.join(p for p in urllib.parse.unquote(url.path).replace('\\', '/').split('/') if p)
        query = {k: v[0] for k, v in urllib.parse.parse_qs(url.query, keep_blank_values=True).items()}
        page, cmd = path.lower(), query.get('cmd', '')
        if page == '/dataservice/login.aspx':
            if cmd == 'login':
                return login(form)
            if cmd == 'logout':
                return logout(query)
        return None

    def answer(self, form):
        with LOCK:
            body = self.route(form)
        if body is None:
            self.send_error(404)
            return
        data = body.encode('utf-8') if isinstance(body, str) else body
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.answer({})

    def do_POST(self):
        length = int(self.headers.get('Content-Length') or 0)
        form = urllib.parse.parse_qs(self.rfile.read(length).decode('utf-8'), keep_blank_values=True)
        self.answer({k: v[0] for k, v in form.items()})

    def log_message(self, fmt, *args):
        with open(os.path.join(RUN, 'server.log'), 'a', encoding='utf-8') as f:
            f.write('%s %s\n' % (time.strftime('%H:%M:%S'), fmt % args))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8443
    server = http.server.ThreadingHTTPServer(('localhost', port), Handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(os.path.join(RUN, 'server.pem'), os.path.join(RUN, 'server.key'))
    server.socket = context.wrap_socket(server.socket, server_side=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
