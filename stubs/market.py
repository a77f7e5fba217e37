"""The market part of the stand-in server: symbol master, indices, live quotes, MA crossovers.

server.py calls route(page, query) for every request it does not answer itself (page: the lower-cased
path; query: a dict of the query string, keys taken case-insensitively here) and serves the text
returned, or 404 for None. Every answer is computed from the data files below and the request.
anns.py adds the announcement pages to PAGES (their formats are at its top); pages
none of market.py, pivots.py and indices.py knows go to flash.py's route.

DATA (stubs/data/, tab-separated, '#' lines are comments; read once when the server starts)
  markets.txt   <market id> <name>                       1 NSE, 2 BSE, 3 MCX
  symbols.txt   <token> <market id> <ticker> <name> <series> <underlying token> <expiry yyyyMMdd>
                <strike> <option type> <lot size> <tick size>
                series: EQ cash equity, FUTSTK stock future, COM commodity spot, FUTCOM commodity
                future, OPTSTK/OPTIDX stock/index option (strike and option type CE/PE set; quoted by
                options.py; underlying: its stock, or the index token of indices.txt), INDEX an index
                of indices.txt (quoted at its level, see indices.py; the option chain finds NIFTY 50). Underlying is 0 for EQ/COM/INDEX, else
                the EQ/COM/INDEX token; expiry is empty for EQ/COM/INDEX; strike and option type are
                empty but for options. Tokens are unique across markets. A
                future's ticker is its underlying's ticker: tell the contracts apart by expiry.
  indices.txt   <market id> <M or SR> <name> <token>,<token>,... (M rows: three more, see indices.py)
                M a market index (NIFTY 50, NIFTY 500, NIFTY BANK, SENSEX, BSE 500), SR a sector;
                members are cash tokens (EQ, or COM on MCX).
  pivots.py serves the pages and data files it describes at its top.
  history.txt   DATE <yyyyMMdd>,<yyyyMMdd>,...            the trading days, ascending
                <token> <close>,<close>,...               one close a date (2 decimals, on the tick)
  volumes.txt   <token> <volume>,<volume>,...             the last days' traded volumes, oldest first
  overview/<ticker lower-cased>.txt                        a company's overview text

REQUESTS (GET; UTF-8 text, lines joined by \n, numbers invariant with 2 decimals unless said)
  /dataservice/symbols.aspx
      <token>|<market id>|<ticker>|<name>|<series>|<underlying token>|<expiry>|<strike>|<option type>|<lot size>|<tick size>
      one line per symbol, in the order of symbols.txt.
  /dataservice/simap.aspx
      <market id>|<M or SR>|<name>|<token>,<token>,...      one line per index or sector.
  /dataservice/quotes.aspx?t=<token>,<token>,...
      <token>|SYMBOL_TPRICE=<ltp>|SYMBOL_CHANGE=<ltp-close>|SYMBOL_CHANGEPC=<percent>|SYMBOL_OPEN=<open>
      |SYMBOL_HIGH=<high>|SYMBOL_LOW=<low>|SYMBOL_CLOSE=<close>|SYMBOL_TOTVOL=<int>|SYMBOL_TIME=<HH:mm:ss>
      (one line, no break) per known asked token, in the order asked, each token once; unknown tokens
      are left out. close is the last close in history. Each time a token is quoted its price takes
      a random step of a whole number of ticks within +-0.5% (it starts from the close), plus a
      twentieth of its distance to a level close * (1 + sin(seconds since 1970 / 120 + token) / 20),
      so the symbols drift apart over the minutes, each within about +-5%; open is its
      first live price, high/low the extremes since, volume grows by 1-200 lots (of 100 units when
      the lot size is 1), time is the server's local time. Then |SYMBOL_DATE=<dd-MM-yyyy>
      |SYMBOL_VOLUME=<last trade qty>|SYMBOL_TOTVAL=<traded value>|SYMBOL_AVG=<value/volume>
      |SYMBOL_TICK=<+ or - against the previous price>|SYMBOL_BID|BIDQTY|ASK|ASKQTY (a book 1-3 ticks
      around the price)|SYMBOL_TOTBID|TOTASK|SYMBOL_BPF|BQF|APF|AQF (+/- against the previous book);
      a future or option adds |SYMBOL_OI|SYMBOL_CHANGEOI (against prev_oi: openint.txt's last day's
      OI, else fixed per token). Prices live as long as the server runs.
  /dataservice/dmacross.aspx?m=<market id>&t=<c|f1|f2|f3>&p1=<short period>&p2=<long period>&s=<b|s>
      <last date>|<previous date>                           the history's last two dates
      <token>|<short MA at last>|<long MA at last>|<short MA at previous>|<long MA at previous>
      one line per symbol of market m and contract table t, in symbols.txt order, whose simple
      moving average of the last p1 closes crossed that of the last p2 closes between the previous
      and the last date. s=b: short <= long at previous and short > long at last; s=s: short >= long
      at previous and short < long at last (compared exactly, shown rounded). t=c: the market's
      cash symbols (EQ or COM); f1/f2/f3: each underlying's near/next/far future (its futures not
      expired at the last date, by expiry). Answers ERR|<reason> when p1 or p2 is not a positive
      integer, p1 >= p2, p2 > (number of dates - 1), m is not a market, or t or s is not one above.
"""
import math
import os
import random
import re
import time
from decimal import Decimal, ROUND_HALF_UP

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')
CENT = Decimal('0.01')
HALF_PERCENT = Decimal('0.005')


def rows(name):
    """The tab-separated lines of a data file, comments left out."""
    with open(os.path.join(DATA, name), encoding='utf-8') as f:
        return [l.rstrip('\n').split('\t') for l in f if l.strip() and not l.startswith('#')]


MARKETS = {r[0]: r[1] for r in rows('markets.txt')}
SYMBOLS = rows('symbols.txt')
BY_TOKEN = {int(r[0]): r for r in SYMBOLS}
INDICES = rows('indices.txt')
DATES = []
CLOSES = {}          # token -> [Decimal close, one a date]
for key, values in rows('history.txt'):
    if key == 'DATE':
        DATES = values.split(',')
    else:
        CLOSES[int(key)] = [Decimal(v) for v in values.split(',')]
VOLUMES = {int(t): [int(v) for v in vols.split(',')] for t, vols in rows('volumes.txt')}
LIVE = {}            # token -> {'ltp', 'open', 'high', 'low', 'vol', 'oi', ...}
OPENINT = {int(k): int(v) for k, v in rows('openint.txt')}   # future token -> last day's OI
RANDOM = random.Random()


def num(x):
    """x with 2 decimals, invariant ('-0.00' shown as '0.00')."""
    return str(x.quantize(CENT, ROUND_HALF_UP) + 0)


def symbols(query):
    return '\n'.join('|'.join(r) for r in SYMBOLS)


def simap(query):
    return '\n'.join('|'.join(r[:4]) for r in INDICES)


def prev_oi(token):
    """The previous day's open interest of a future or option: openint.txt's, else 100-1000 lots fixed per token."""
    return OPENINT.get(token) or random.Random(token).randint(100, 1000) * int(BY_TOKEN[token][9])


def flag(new, old):
    return '+' if new > old else '-' if new < old else ''


def quote(token):
    """Moves the token's live price one random step, trades at it and answers its quote line."""
    sym, close = BY_TOKEN[token], CLOSES[token][-1]
    tick, lot = Decimal(sym[10]), int(sym[9])
    unit = lot if lot > 1 else 100
    q = LIVE.get(token)
    price = q['ltp'] if q else close
    most = int(price * HALF_PERCENT / tick)
    # The walk is pulled a twentieth of the way to a level that drifts within +-5% of the close.
    level = close * (1 + Decimal(math.sin(time.time() / 120 + token)) / 20)
    price = max(tick, price + tick * (RANDOM.randint(-most, most) + int((level - price) / tick / 20)))
    if sym[4] == 'INDEX':   # an index stands at its members' level (indices.py) as they move
        import indices
        price = indices.current(token)
    if q is None:
        q = LIVE[token] = {'open': price, 'high': price, 'low': price, 'vol': 0, 'val': 0, 'tick': '',
                           'book': (0, 0, 0, 0), 'oi': prev_oi(token) if sym[5] != '0' else None}
        q['ltp'] = close
    q['tick'] = flag(price, q['ltp']) or q['tick']
    q['ltp'], q['high'], q['low'] = price, max(q['high'], price), min(q['low'], price)
    qty = RANDOM.randint(1, 200) * unit
    q['vol'] += qty
    q['val'] += price * qty
    old = q['book']
    book = q['book'] = (max(tick, price - tick * RANDOM.randint(1, 3)), RANDOM.randint(1, 50) * unit,
                        price + tick * RANDOM.randint(1, 3), RANDOM.randint(1, 50) * unit)
    change = price - close
    line = '%d|SYMBOL_TPRICE=%s|SYMBOL_CHANGE=%s|SYMBOL_CHANGEPC=%s|SYMBOL_OPEN=%s|SYMBOL_HIGH=%s' \
           '|SYMBOL_LOW=%s|SYMBOL_CLOSE=%s|SYMBOL_TOTVOL=%d|SYMBOL_TIME=%s' % (
               token, num(price), num(change), num(change * 100 / close), num(q['open']),
               num(q['high']), num(q['low']), num(close), q['vol'], time.strftime('%H:%M:%S'))
    line += '|SYMBOL_DATE=%s|SYMBOL_VOLUME=%d|SYMBOL_TOTVAL=%s|SYMBOL_AVG=%s|SYMBOL_TICK=%s' % (
        time.strftime('%d-%m-%Y'), qty, num(q['val']), num(q['val'] / q['vol']), q['tick'])
    line += '|SYMBOL_BID=%s|SYMBOL_BIDQTY=%d|SYMBOL_ASK=%s|SYMBOL_ASKQTY=%d|SYMBOL_TOTBID=%d|SYMBOL_TOTASK=%d' % (
        num(book[0]), book[1], num(book[2]), book[3], book[1] * RANDOM.randint(5, 40), book[3] * RANDOM.randint(5, 40))
    line += '|SYMBOL_BPF=%s|SYMBOL_BQF=%s|SYMBOL_APF=%s|SYMBOL_AQF=%s' % tuple(
        flag(n, o) if o else '' for n, o in zip(book, old))
    if q['oi'] is not None:
        q['oi'] = max(0, q['oi'] + RANDOM.randint(-50, 50) * lot)
        line += '|SYMBOL_OI=%d|SYMBOL_CHANGEOI=%d' % (q['oi'], q['oi'] - prev_oi(token))
    return line


def quotes(query):
    asked = [int(t) for t in query.get('t', '').split(',') if re.fullmatch(r'\s*[0-9]+\s*', t)]
    known = [t for t in dict.fromkeys(asked) if t in BY_TOKEN and (t in CLOSES or options.is_option(t))]
    # Options are priced after the other symbols move, so off their underlying's new price.
    lines = {t: quote(t) for t in known if not options.is_option(t)}
    lines.update((t, options.quote(t)) for t in known if options.is_option(t))
    return '\n'.join(lines[t] for t in known)


def avgvol(query):
    asked = [int(t) for t in query.get('t', '').split(',') if re.fullmatch(r'\s*[0-9]+\s*', t)]
    return '\n'.join('%d|%d' % (t, round(sum(VOLUMES[t][-5:]) / len(VOLUMES[t][-5:])))
                     for t in dict.fromkeys(asked) if t in VOLUMES)


def overview(ticker):
    path = os.path.join(DATA, 'overview', os.path.basename(ticker).lower())
    if not os.path.isfile(path):
        return None
    with open(path, encoding='utf-8') as f:
        return f.read()


def table(market, kind):
    """The tokens of a market's contract table: c cash, f1/f2/f3 near/next/far futures."""
    mine = [r for r in SYMBOLS if r[1] == market]
    if kind == 'c':
        return [int(r[0]) for r in mine if r[4] in ('EQ', 'COM')]
    futures = {}
    for r in sorted((r for r in mine if r[4] in ('FUTSTK', 'FUTCOM') and r[6] >= DATES[-1]),
                    key=lambda r: r[6]):
        futures.setdefault(r[5], []).append(int(r[0]))
    n = int(kind[1]) - 1
    chosen = {f[n] for f in futures.values() if len(f) > n}
    return [int(r[0]) for r in mine if int(r[0]) in chosen]


def dmacross(query):
    market, kind, side = query.get('m', ''), query.get('t', '').lower(), query.get('s', '').lower()
    p1, p2 = query.get('p1', ''), query.get('p2', '')
    if not (re.fullmatch('[0-9]+', p1) and re.fullmatch('[0-9]+', p2)) or int(p1) < 1 or int(p2) < 1:
        return 'ERR|p1 and p2 must be positive integers'
    p1, p2 = int(p1), int(p2)
    if p1 >= p2:
        return 'ERR|p1 must be less than p2'
    if p2 > len(DATES) - 1:
        return 'ERR|p2 must be at most %d: the history has %d dates' % (len(DATES) - 1, len(DATES))
    if market not in MARKETS:
        return 'ERR|Unknown market %s' % market
    if kind not in ('c', 'f1', 'f2', 'f3'):
        return 'ERR|t must be c, f1, f2 or f3'
    if side not in ('b', 's'):
        return 'ERR|s must be b or s'
    lines = ['%s|%s' % (DATES[-1], DATES[-2])]
    for token in table(market, kind):
        c = CLOSES.get(token, [])
        if len(c) < p2 + 1:
            continue
        short = [sum(c[-p1:]), sum(c[-p1 - 1:-1])]        # sums at the last and previous date
        long = [sum(c[-p2:]), sum(c[-p2 - 1:-1])]
        diff = [s * p2 - l * p1 for s, l in zip(short, long)]  # sign of short MA - long MA, exact
        if (side == 'b' and diff[1] <= 0 < diff[0]) or (side == 's' and diff[1] >= 0 > diff[0]):
            lines.append('%d|%s|%s|%s|%s' % (token, num(short[0] / p1), num(long[0] / p2),
                                             num(short[1] / p1), num(long[1] / p2)))
    return '\n'.join(lines)


PAGES = {
    '/dataservice/symbols.aspx': symbols,
    '/dataservice/simap.aspx': simap,
    '/dataservice/quotes.aspx': quotes,
    '/dataservice/dmacross.aspx': dmacross,
    '/dataservice/avgvol.aspx': avgvol,
}


def route(page, query):
    import indices
    if page.startswith('/im/company overview/'):
        return overview(page[len('/im/company overview/'):])
    import pivots
    answer = PAGES.get(page) or pivots.PAGES.get(page)
    query = {k.lower(): v for k, v in query.items()}
    if answer:
        return answer(query)
    import flash
    answer = indices.route(page, query)
    return answer if answer is not None else flash.route(page, query)


import options  # noqa: E402  (options.py reads this module's data)
import anns  # noqa: E402  the announcements pages (it reads this module's data)
PAGES.update(anns.PAGES)
