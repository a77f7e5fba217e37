"""The flash-data part of the stand-in server: FII/DII flows, delivery, world indices, RBI rates,
bulk/block deals, IPOs, end-of-day closes and board meetings.

market.route hands every page it does not know to route(page, query) here (query keys lower-cased;
'_host' is the Host the request was sent to). Answers are computed from the data files below and the
request; numbers are invariant with 2 decimals; lines are joined by \n unless said.

DATA (stubs/data/, tab-separated, '#' lines are comments)
  fiidii.txt        <yyyyMMdd> <FII equity buy> <sell> <FII debt buy> <sell> <DII equity buy> <sell>  (crore)
  delivery.txt      <yyyyMMdd> <market id> <total traded quantity> <gross delivery quantity>  (shares)
  world.txt         <name> <previous close> <last value>
  rbi.txt           <name> <rate %> <effective from yyyyMMdd>
  deals.txt         <yyyyMMdd> <BULK|BLOCK> <market id> <ticker> <client> <B|S> <quantity> <price>
  ipos.txt          <name> <issue price> <listing date yyyyMMdd> <listing price> <last price>
  boardmeetings.txt <market id> <seq no> <ticker> <headline> <link> <days after the server's day>
  bm/<name>.xml     a board meeting's XML document

REQUESTS (GET)
  /dataservice/flash.aspx           the flash cards, from each file's latest day:
      FII|<FIIEquity|FIIDebt|DIIEquity>|<yyyyMMdd>|<buy>|<sell>
      MKT|<NSE|BSE>|<yyyyMMdd>|<total traded quantity>|<gross delivery quantity>
      GI|<name>|<previous close>|<last>           the first six world indices
      RBI|<name>|<rate>|<yyyyMMdd>
  /dataservice/fiidii.aspx          <dd-MM-yyyy>|<FII Equity|FII Debt|DII Equity>|<buy>|<sell>|<net>, newest day first
  /dataservice/delivery.aspx        <dd-MM-yyyy>|<market>|<traded lakh>|<delivered lakh>|<delivery %>, newest first
  /dataservice/worldmarket.aspx     <name>|<last>|<change>|<% change>, every world index
  /dataservice/rbirates.aspx        <name>|<rate>|<effective dd-MM-yyyy>
  /dataservice/deals.aspx           <BULK|BLOCK>|<market>|<ticker>|<client>|<BUY|SELL>|<quantity>|<price>,
                                    the deals of the market's last trading day (history's last date)
  /dataservice/ipos.aspx            <name>|<issue price>|<listing dd-MM-yyyy>|<listing price>|<last>|<gain % on issue>
  /dataservice/eod.aspx?m=<market>  <token>|<last close>|<previous close>, each cash symbol of the market
  /dataservice/boardmeetings.aspx?m=<market>
      <seq>\t<ticker>\t<headline>\t<link>\t<yyyyMMdd> lines joined by \r\n; the date is the server's day
      plus the file's offset; a link bm/<name>.xml becomes https://<host>/dataservice/bm/<name>.xml
  /dataservice/bm/<name>.xml        that XML file
"""
import datetime
import os
from decimal import Decimal

import market

DATA = market.DATA
LAKH = Decimal(100000)


def rows(name):
    return market.rows(name)


def day(d):
    return '%s-%s-%s' % (d[6:8], d[4:6], d[:4])


def flash(query):
    fii = rows('fiidii.txt')[-1]
    lines = ['FII|%s|%s|%s|%s' % (n, fii[0], fii[i], fii[i + 1])
             for n, i in (('FIIEquity', 1), ('FIIDebt', 3), ('DIIEquity', 5))]
    deliv = rows('delivery.txt')
    for mid in ('1', '2'):
        r = [r for r in deliv if r[1] == mid][-1]
        lines.append('MKT|%s|%s|%s|%s' % (market.MARKETS[mid], r[0], r[2], r[3]))
    lines += ['GI|%s|%s|%s' % tuple(r) for r in rows('world.txt')[:6]]
    lines += ['RBI|%s|%s|%s' % tuple(r) for r in rows('rbi.txt')]
    return '\n'.join(lines)


def fiidii(query):
    lines = []
    for r in reversed(rows('fiidii.txt')):
        for n, i in (('FII Equity', 1), ('FII Debt', 3), ('DII Equity', 5)):
            buy, sell = Decimal(r[i]), Decimal(r[i + 1])
            lines.append('%s|%s|%s|%s|%s' % (day(r[0]), n, r[i], r[i + 1], market.num(buy - sell)))
    return '\n'.join(lines)


def delivery(query):
    return '\n'.join('%s|%s|%s|%s|%s' % (day(r[0]), market.MARKETS[r[1]], market.num(Decimal(r[2]) / LAKH),
                                         market.num(Decimal(r[3]) / LAKH), market.num(Decimal(r[3]) * 100 / Decimal(r[2])))
                     for r in reversed(rows('delivery.txt')))


def world(query):
    lines = []
    for name, close, last in rows('world.txt'):
        close, last = Decimal(close), Decimal(last)
        lines.append('%s|%s|%s|%s' % (name, market.num(last), market.num(last - close), market.num((last - close) * 100 / close)))
    return '\n'.join(lines)


def rbi(query):
    return '\n'.join('%s|%s|%s' % (n, rate, day(d)) for n, rate, d in rows('rbi.txt'))


def deals(query):
    return '\n'.join('%s|%s|%s|%s|%s|%s|%s' % (r[1], market.MARKETS[r[2]], r[3], r[4], 'BUY' if r[5] == 'B' else 'SELL', r[6], r[7])
                     for r in rows('deals.txt') if r[0] == market.DATES[-1])


def ipos(query):
    return '\n'.join('%s|%s|%s|%s|%s|%s' % (r[0], r[1], day(r[2]), r[3], r[4],
                                            market.num((Decimal(r[4]) - Decimal(r[1])) * 100 / Decimal(r[1])))
                     for r in rows('ipos.txt'))


def eod(query):
    return '\n'.join('%d|%s|%s' % (t, market.CLOSES[t][-1], market.CLOSES[t][-2])
                     for t in market.table(query.get('m', ''), 'c') if t in market.CLOSES)


def boardmeetings(query):
    today = datetime.date.today()
    lines = []
    for mid, seq, ticker, headline, link, offset in rows('boardmeetings.txt'):
        if mid != query.get('m', ''):
            continue
        if link.startswith('bm/'):
            link = 'https://%s/dataservice/%s' % (query.get('_host', ''), link)
        date = (today + datetime.timedelta(days=int(offset))).strftime('%Y%m%d')
        lines.append('\t'.join((seq, ticker, headline, link, date)))
    return '\r\n'.join(lines)


def bm_file(page):
    path = os.path.join(DATA, 'bm', os.path.basename(page))
    if not os.path.isfile(path):
        return None
    with open(path, encoding='utf-8') as f:
        return f.read()


PAGES = {
    '/dataservice/flash.aspx': flash,
    '/dataservice/fiidii.aspx': fiidii,
    '/dataservice/delivery.aspx': delivery,
    '/dataservice/worldmarket.aspx': world,
    '/dataservice/rbirates.aspx': rbi,
    '/dataservice/deals.aspx': deals,
    '/dataservice/ipos.aspx': ipos,
    '/dataservice/eod.aspx': eod,
    '/dataservice/boardmeetings.aspx': boardmeetings,
}


def route(page, query):
    if page.startswith('/dataservice/bm/') and page.endswith('.xml'):
        return bm_file(page)
    answer = PAGES.get(page)
    return answer(query) if answer else None
