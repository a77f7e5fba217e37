"""The announcements part of the stand-in server: the day's announcements and each symbol's latest.

market.route passes it the pages below. Every answer is computed from data/anns.txt, the symbol
master and the time: a row is posted <minutes> before the server started (a negative number posts
it that many minutes after), and is not answered before it is posted.

DATA  anns.txt  <seq> <minutes before start> <market id> <ticker> <category> <headline> <x or e>
                x: its link is the stand-in's XML page of it; e: the exchange's page of the symbol.

REQUESTS (GET; UTF-8; lines joined by CRLF; fields by TAB)
  /dataservice/imservice.aspx?cmd=annday
      the day's announcements: those posted in the 24 hours before the server started or since,
      oldest first, one line each:
      <seq> <yyyyMMdd> <HH:mm> <market id> <ticker> <headline> <link> <category> <company name>
  /dataservice/imservice.aspx?cmd=anntk&m=<market id>&l=e&t=<ticker, & sent as ^>&n=<count>
      the symbol's n latest announcements, newest first, in the same line format; ! when it has
      none (n is 10 when it is not a positive number).
  /anns/<seq>.xml
      the announcement as XML: <announcement seq= exchange= ticker= company= date= time=>
      <category/><headline/></announcement>; 404 for a seq not yet posted.
"""
import sys
from datetime import datetime, timedelta
from xml.sax.saxutils import escape, quoteattr

import market

START = datetime.now()
ROWS = market.rows('anns.txt')
HOST = 'localhost:' + (sys.argv[1] if len(sys.argv) > 1 else '8443')   # as server.py listens


def posted():
    """The rows posted by now, oldest first, each with its time."""
    now = datetime.now()
    out = [(START - timedelta(minutes=int(r[1])), r) for r in ROWS]
    return sorted((p for p in out if p[0] <= now), key=lambda p: p[0])


def company(r):
    return next((s[3] for s in market.SYMBOLS if s[1] == r[2] and s[2] == r[3]), r[3])


def link(r):
    if r[6] == 'x':
        return 'https://%s/anns/%s.xml' % (HOST, r[0])
    if r[2] == '2':
        code = next((s[0] for s in market.SYMBOLS if s[1] == '2' and s[2] == r[3] and s[4] == 'EQ'), '')
        return 'https://www.bseindia.com/corporates/ann.aspx?scrip=' + code
    return 'https://www.nseindia.com/get-quotes/equity?symbol=' + r[3].replace('&', '%26')


def line(at, r):
    return '\t'.join([r[0], at.strftime('%Y%m%d'), at.strftime('%H:%M'), r[2], r[3], r[5], link(r), r[4],
                      company(r)])


def service(query):
    cmd = query.get('cmd', '')
    if cmd == 'annday':
        return '\r\n'.join(line(at, r) for at, r in posted() if int(r[1]) < 24 * 60)
    if cmd == 'anntk':
        ticker = query.get('t', '').replace('^', '&')
        n = int(query['n']) if query.get('n', '').isdigit() and int(query['n']) > 0 else 10
        mine = [(at, r) for at, r in posted() if r[2] == query.get('m') and r[3] == ticker][::-1][:n]
        return '\r\n'.join(line(at, r) for at, r in mine) or '!'
    return None


def xml(seq):
    for at, r in posted():
        if r[0] == seq:
            return '<?xml version="1.0" encoding="utf-8"?>\n<announcement seq=%s exchange=%s ticker=%s company=%s ' \
                   'date=%s time=%s>\n  <category>%s</category>\n  <headline>%s</headline>\n</announcement>\n' % (
                       quoteattr(r[0]), quoteattr(market.MARKETS[r[2]]), quoteattr(r[3]), quoteattr(company(r)),
                       quoteattr(at.strftime('%d-%m-%Y')), quoteattr(at.strftime('%H:%M')), escape(r[4]),
                       escape(r[5]))
    return None


PAGES = {'/dataservice/imservice.aspx': service}
PAGES.update({'/anns/%s.xml' % r[0]: (lambda query, seq=r[0]: xml(seq)) for r in ROWS})
