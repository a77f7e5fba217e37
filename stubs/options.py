"""Options in the stand-in server: Black-Scholes quotes of the option symbols of symbols.txt.

market.quotes() answers an option token (series OPTSTK or OPTIDX) with quote(token) below, in the
same line format as every quote, with these fields:
  SYMBOL_TPRICE  the Black-Scholes price (on the tick, at least one tick) at the underlying's live
                 price (its last quoted price, else its last close; an index's level from its members'), VOLATILITY, RATE and the days
                 from the server's today to the expiry over 365
  SYMBOL_CLOSE   the same price at the underlying's last close one day longer before expiry;
                 SYMBOL_CHANGE / SYMBOL_CHANGEPC against it; SYMBOL_OPEN/HIGH/LOW the live extremes
  SYMBOL_BID / SYMBOL_ASK     one tick under / over the price (bid at least one tick)
  SYMBOL_BIDQTY / SYMBOL_ASKQTY  1-20 lots each; an option priced under 1 has asks only (bid qty 0)
  SYMBOL_BPF / BQF / APF / AQF   + or - as bid, bid qty, ask, ask qty moved against the last quote
                 (empty when unchanged); SYMBOL_TICK likewise for the price
  SYMBOL_TOTVOL  grows by 1-50 lots a quote
  SYMBOL_OI      starts at the previous day's open interest (OI_BASE lots, fewer the farther the
                 strike is from the underlying's close) and moves by -10..+30 lots a quote;
                 SYMBOL_CHANGEOI is SYMBOL_OI less the previous day's
  SYMBOL_TIME    the server's local time
The rate is the one the program uses by default (10%), so the program's implied volatility of an
option reads back about VOLATILITY.

/dataservice/pcrhistory.aspx?t=<underlying token>
    <yyyyMMdd>|<call OI>|<put OI>|<put OI / call OI, 2 decimals>    a line a day of oihistory.txt
    (data/oihistory.txt: <underlying token> <yyyyMMdd> <call OI> <put OI>, the options' daily open
    interest), ascending by date; nothing for an underlying it has no days of.
"""
import datetime
import math
import time
from decimal import Decimal

import market

VOLATILITY = 0.25
RATE = 0.10
OI_BASE = 400
STATE = {}           # token -> last quote's values, and 'oi0', 'vol'


def is_option(token):
    sym = market.BY_TOKEN.get(token)
    return sym is not None and sym[4] in ('OPTSTK', 'OPTIDX')


def n(x):
    return (1 + math.erf(x / math.sqrt(2))) / 2


def black_scholes(call, s, k, t, r=RATE, sigma=VOLATILITY):
    d1 = (math.log(s / k) + (r + sigma * sigma / 2) * t) / (sigma * math.sqrt(t))
    d2 = d1 - sigma * math.sqrt(t)
    if call:
        return s * n(d1) - k * math.exp(-r * t) * n(d2)
    return k * math.exp(-r * t) * n(-d2) - s * n(-d1)


def underlying_price(ul):
    import indices
    r = indices.BY_TOKEN.get(ul)
    if r is not None:        # an index: its level from its members' live prices, as indices.py answers it
        return indices.level(r, {t: underlying_price(t) for t in indices.members(r)})
    q = market.LIVE.get(ul)
    return q['ltp'] if q else market.CLOSES[ul][-1]


def on_tick(x, tick):
    return max(tick, (Decimal(str(x)) / tick).quantize(Decimal(1)) * tick)


def flag(new, old):
    return '' if old is None or new == old else '+' if new > old else '-'


def quote(token):
    sym = market.BY_TOKEN[token]
    ul, strike, call = int(sym[5]), float(sym[7]), sym[8] == 'CE'
    tick, lot = Decimal(sym[10]), int(sym[9])
    days = (datetime.datetime.strptime(sym[6], '%Y%m%d').date() - datetime.date.today()).days
    t = max(days, 0.01) / 365
    price = on_tick(black_scholes(call, float(underlying_price(ul)), strike, t), tick)
    close_ul = float(market.CLOSES[ul][-1])
    close = on_tick(black_scholes(call, close_ul, strike, t + 1 / 365), tick)
    q = STATE.get(token)
    if q is None:
        oi0 = max(lot, int(OI_BASE * math.exp(-abs(strike - close_ul) / close_ul * 20)) * lot)
        q = STATE[token] = {'open': price, 'high': price, 'low': price, 'vol': 0, 'oi0': oi0, 'oi': oi0}
    rnd = market.RANDOM
    bid = max(tick, price - tick)
    bidqty = 0 if price < 1 else rnd.randint(1, 20) * lot
    ask, askqty = price + tick, rnd.randint(1, 20) * lot
    q['vol'] += rnd.randint(1, 50) * lot
    q['oi'] = max(lot, q['oi'] + rnd.randint(-10, 30) * lot)
    q['high'], q['low'] = max(q['high'], price), min(q['low'], price)
    flags = [flag(v, q.get(k)) for k, v in (('bid', bid), ('bidqty', bidqty), ('ask', ask), ('askqty', askqty), ('ltp', price))]
    q.update(bid=bid, bidqty=bidqty, ask=ask, askqty=askqty, ltp=price)
    change = price - close
    num = market.num
    return ('%d|SYMBOL_TPRICE=%s|SYMBOL_CHANGE=%s|SYMBOL_CHANGEPC=%s|SYMBOL_OPEN=%s|SYMBOL_HIGH=%s|SYMBOL_LOW=%s'
            '|SYMBOL_CLOSE=%s|SYMBOL_TOTVOL=%d|SYMBOL_TIME=%s|SYMBOL_BID=%s|SYMBOL_BIDQTY=%d|SYMBOL_ASK=%s'
            '|SYMBOL_ASKQTY=%d|SYMBOL_BPF=%s|SYMBOL_BQF=%s|SYMBOL_APF=%s|SYMBOL_AQF=%s|SYMBOL_TICK=%s'
            '|SYMBOL_OI=%d|SYMBOL_CHANGEOI=%d') % (
        token, num(price), num(change), num(change * 100 / close), num(q['open']), num(q['high']), num(q['low']),
        num(close), q['vol'], time.strftime('%H:%M:%S'), num(bid), bidqty, num(ask), askqty,
        flags[0], flags[1], flags[2], flags[3], flags[4], q['oi'], q['oi'] - q['oi0'])


def pcrhistory(query):
    days = sorted((r[1], int(r[2]), int(r[3])) for r in market.rows('oihistory.txt') if r[0] == query.get('t', '').strip())
    return '\n'.join('%s|%d|%d|%s' % (d, c, p, market.num(Decimal(p) / Decimal(c))) for d, c, p in days)


market.PAGES['/dataservice/pcrhistory.aspx'] = pcrhistory
