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
    TOTALSYMBOL|<n>                         the most symbols a list may hold for the user
    TOTALDETAILQUOTE|<n>                    the most symbol windows (Symbol R&S) open at once
    RISK1|<text> ... RISK4|<text>           the risk-disclosure lines
    DATE|<yyyyMMdd>                         the trading day (the server's day)
    OMS|<vendor>|<ticker>,...               the user's order system and holdings (holdings.txt), if any
  or ERR|<reason>
GET  /dataservice/login.aspx?cmd=logout&s=<session>       OK, or ERR|<reason>
POST /dataservice/login.aspx?cmd=chgpwd    form: id, d=<old>|<new>
    ST<code>,<n>: STPS,0 changed; STIV,0 unknown user or wrong old password; STPI,0 the new one
    breaks the policy (6 or more characters with a letter and a digit); STPR,<n> the new one is
    one of the last n passwords
GET  /dataservice/bmservicemx.aspx?cmd=Getpwd&id=<user>
    where the password was sent, or ! for an unknown user
GET  /AutoUpdateIM/AUVersionFlag.aspx?x=<current version>
    <C compulsory, N not><version>,<switch>[,<host>,<maxgap>]  from versions.txt; the updates' host
    and the largest version gap allowed (the terminal's own is 8) only where a host is set
GET  /AUIMNonTradeTcp/AUVersionFlag.aspx?cmd=ver
    <version>,<switch>                                           from versions.txt
GET  /AutoUpdateIM/Updates/<file>, /AUIMNonTradeTcp/Updates/<file>
    the files of updates/common/ and updates/order/; Amendment.txt lists them, a line each:
    <version><TAB>-<TAB><file><TAB>-
A data file is read from stubs/run/ where one of that name is there, else from stubs/data/.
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

import market

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.join(HERE, 'data')
RUN = os.path.join(HERE, 'run')
STATE = os.path.join(RUN, 'state.json')
LOCK = threading.Lock()
SESSIONS = {}
PAST = 3


def data(name):
    run = os.path.join(RUN, name)
    return run if os.path.exists(run) else os.path.join(DATA, name)


def rows(name):
    """The tab-separated lines of a data file, comments left out."""
    with open(data(name), encoding='utf-8') as f:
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


def passwords(user):
    """The user's passwords, the current one first."""
    return state()['passwords'].get(user[0].lower(), [user[1]])


def password(user):
    return passwords(user)[0]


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
    lines.append('TOTALSYMBOL|' + user[7])
    lines.append('TOTALDETAILQUOTE|' + user[8])
    with open(data('risk.txt'), encoding='utf-8') as f:
        for i, text in enumerate(f.read().splitlines()[:4]):
            lines.append('RISK%d|%s' % (i + 1, text))
    lines.append('DATE|' + time.strftime('%Y%m%d'))
    lines += ['OMS|%s|%s' % (r[1], r[2]) for r in rows('holdings.txt') if r[0].lower() == user[0].lower()]
    return '\n'.join(lines)


def logout(query):
    user = SESSIONS.pop(query.get('s', ''), None)
    return 'OK' if user else 'ERR|Unknown session'


def change_password(form):
    user = users().get(form.get('id', '').lower())
    old, _, new = form.get('d', '').partition('|')
    if user is None or password(user) != old:
        return 'STIV,0'
    if len(new) < 6 or not any(c.isalpha() for c in new) or not any(c.isdigit() for c in new):
        return 'STPI,0'
    past = passwords(user)
    if new in past:
        return 'STPR,%d' % PAST
    s = state()
    s['passwords'][user[0].lower()] = [new] + past[:PAST - 1]
    save_state(s)
    return 'STPS,0'


def forgot_password(query):
    user = users().get(query.get('id', '').lower())
    if user is None:
        return '!'
    name, _, domain = user[3].partition('@')
    return 'Your password has been sent to %s***@%s' % (name[:1], domain)


def versions():
    return dict(rows('versions.txt'))


def update_file(kind, name):
    path = data(os.path.join('updates', kind, os.path.basename(name)))
    if not os.path.isfile(path):
        return None
    with open(path, 'rb') as f:
        return f.read()


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def setup(self):
        # The TLS handshake runs on the connection's own thread, so a client that stalls in it
        # holds up no other.
        self.request.settimeout(10)
        self.request.do_handshake()
        self.request.settimeout(None)
        super().setup()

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
            if cmd == 'chgpwd':
                return change_password(form)
        if page == '/dataservice/bmservicemx.aspx' and cmd == 'Getpwd':
            return forgot_password(query)
        if page == '/autoupdateim/auversionflag.aspx':
            v = versions()
            reply = '%s%s,%s' % ('C' if v['common_compulsory'] == 'yes' else 'N', v['common_version'], v['common_switch'])
            return reply + (',%s,%s' % (v['common_host'], v['common_maxgap']) if v['common_host'] else '')
        if page == '/auimnontradetcp/auversionflag.aspx' and cmd == 'ver':
            v = versions()
            return '%s,%s' % (v['order_version'], v['order_switch'])
        for prefix, kind in (('/autoupdateim/updates/', 'common'), ('/auimnontradetcp/updates/', 'order')):
            if page.startswith(prefix):
                return update_file(kind, path[len(prefix):])
        return market.route(page, dict(query, _host=self.headers.get('Host', '')))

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
    server.socket = context.wrap_socket(server.socket, server_side=True, do_handshake_on_connect=False)
    server.serve_forever()


if __name__ == '__main__':
    main()
