"""The pivot part of the stand-in server: support and resistance levels.

market.route hands it the pages below. Every answer is computed from the data files and the live
prices of market.py.

DATA (stubs/data/, tab-separated, '#' lines are comments)
  highlow.txt   DATE <yyyyMMdd>,...                     the days the pivots need: the history's last
                                                        date, the week before its week, the month
                                                        before its month
                <token> <high>:<low>,...                 one pair a date, for the cash symbols
  An index's last day is computed as indices.py computes its level: from its members' highs, lows
  and closes of the history's last date.

REQUESTS (GET; numbers invariant with 2 decimals)
  /dataservice/pivots.aspx?m=<market id>&s=<ticker+series, or an index name>
  /dataservice/pivots.aspx?t=<token>
      <D|W|M>|<C|F>|<pp>|<r1>|<r2>|<r3>|<s1>|<s2>|<s3>
      up to six lines: the levels of the previous day (D), week (W) and month (M), by the Classic (C)
      and the Fibonacci (F) method, from that period's high H, low L and last close C:
        Classic   PP = (H+L+C)/3, R1 = 2PP-L, S1 = 2PP-H, R2 = PP+(H-L), S2 = PP-(H-L),
                  R3 = H+2(PP-L), S3 = L-2(H-PP)
        Fibonacci PP as Classic, Rn/Sn = PP +/- 0.382, 0.618, 1.000 x (H-L)
      An index has its D lines only; a symbol without highs and lows, or unknown, has none (empty
      reply).
"""
from decimal import Decimal

import indices
import market

DATES, HIGHLOW = [], {}
for key, values in market.rows('highlow.txt'):
    if key == 'DATE':
        DATES = values.split(',')
    else:
        HIGHLOW[int(key)] = [tuple(Decimal(x) for x in p.split(':')) for p in values.split(',')]


def levels(h, l, c):
    pp, r = (h + l + c) / 3, h - l
    classic = [pp, 2 * pp - l, pp + r, h + 2 * (pp - l), 2 * pp - h, pp - r, l - 2 * (h - pp)]
    fibo = [pp] + [pp + f * r for f in (Decimal('0.382'), Decimal('0.618'), 1)] + \
           [pp - f * r for f in (Decimal('0.382'), Decimal('0.618'), 1)]
    return classic, fibo


def period(token, days):
    """The high, low and last close of the token over the days (dates of highlow.txt)."""
    pairs = [HIGHLOW[token][DATES.index(d)] for d in days]
    return max(p[0] for p in pairs), min(p[1] for p in pairs), market.CLOSES[token][market.DATES.index(days[-1])]


def lines(kind, hlc):
    return ['%s|%s|%s' % (kind, m, '|'.join(market.num(x) for x in v)) for m, v in zip('CF', levels(*hlc))]


def pivots(query):
    if 't' in query:
        token = int(query['t']) if query['t'].isdigit() else 0
    else:
        mid, s = query.get('m', ''), query.get('s', '')
        for r in indices.INDEX:
            if r[0] == mid and r[2] == s:
                day = [indices.level(r, {t: HIGHLOW[t][-1][i] for t in indices.members(r)}) for i in (0, 1)]
                return '\n'.join(lines('D', (day[0], day[1], indices.close_at(r, -1))))
        token = next((int(r[0]) for r in market.SYMBOLS if r[1] == mid and r[2] + r[4] == s), 0)
    if token not in HIGHLOW:
        return ''
    last = DATES[-1]
    week = [d for d in DATES[:-1] if d[:6] == last[:6]]
    month = [d for d in DATES if d[:6] < last[:6]]
    return '\n'.join(lines('D', period(token, [last])) + lines('W', period(token, week)) +
                     lines('M', period(token, month)))


PAGES = {
    '/dataservice/pivots.aspx': pivots,
}
