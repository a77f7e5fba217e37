"""The market part of the stand-in server: symbol master, indices, live quotes, MA crossovers.

server.py calls route(page, query) for every request it does not answer itself (page: the lower-cased
path; query: a dict of the query string, keys taken case-insensitively here) and serves the text
returned, or 404 for None; pages not listed here go to flash.py's route. Every answer is computed
from the data files below and the request.

DATA (stubs/data/, tab-separated, '#' lines are comments; read once when the server starts)
  markets.txt   <market id> <name>                       1 NSE, 2 BSE, 3 MCX
  symbols.txt   <token> <market id> <ticker> <name> <series> <underlying token> <expiry yyyyMMdd>
                <strike> <option type> <lot size> <tick size>
                series: EQ cash equity, FUTSTK stock future, COM commodity spot, FUTCOM commodity
                future. Underlying is 0 for EQ/COM, else the EQ/COM token; expiry is empty for
                EQ/COM; strike and option type are empty. Tokens are unique across markets. A
                future's ticker is its underlying's ticker: tell the contracts apart by expiry.
  indices.txt   <market id> <M or SR> <name> <token>,<token>,...
                M a market index (NIFTY 50, NIFTY 500, NIFTY BANK, SENSEX, BSE 500), SR a sector;
                members are cash tokens (EQ, or COM on MCX).
  history.txt   DATE <yyyyMMdd>,<yyyyMMdd>,...            the trading days, ascending
                <token> <close>,<close>,...               one close a date (2 decimals, on the tick)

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
      tenth of the way to the token's own target, a price within +-15% of the close drawn at its
      first quote, so within a minute the symbols drift apart across the %change bands; open is its
      first live price, high/low the extremes since, volume grows by 1-200 lots (of 100 units when
      the lot size is 1), time is the server's local time. Prices live as long as the server runs.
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
import os
import random
import re
import time
from decimal import Decimal, ROUND_HALF_UP

DATA = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data')
CENT = Decimal('0.01')
HALF_PERCENT = Decimal('0.005')
DRIFT = Decimal('0.1')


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
LIVE = {}            # token -> {'ltp', 'open', 'high', 'low', 'vol', 'target'}
RANDOM = random.Random()


def num(x):
    """x with 2 decimals, invariant ('-0.00' shown as '0.00')."""
    return str(x.quantize(CENT, ROUND_HALF_UP) + 0)


def symbols(query):
    return '\n'.join('|'.join(r) for r in SYMBOLS)


def simap(query):
    return '\n'.join('|'.join(r) for r in INDICES)


def quote(token):
    """Moves the token's live price one random step and answers its quote line."""
    sym, close = BY_TOKEN[token], CLOSES[token][-1]
    tick, lot = Decimal(sym[10]), int(sym[9])
    q = LIVE.get(token)
    price = q['ltp'] if q else close
    target = q['target'] if q else close * (1 + Decimal(RANDOM.randint(-1500, 1500)) / 10000)
    most = int(price * HALF_PERCENT / tick)
    price = max(tick, price + tick * (int((target - price) * DRIFT / tick) + RANDOM.randint(-most, most)))
    if q is None:
        q = LIVE[token] = {'open': price, 'high': price, 'low': price, 'vol': 0, 'target': target}
    q['ltp'], q['high'], q['low'] = price, max(q['high'], price), min(q['low'], price)
    q['vol'] += RANDOM.randint(1, 200) * (lot if lot > 1 else 100)
    change = price - close
    return '%d|SYMBOL_TPRICE=%s|SYMBOL_CHANGE=%s|SYMBOL_CHANGEPC=%s|SYMBOL_OPEN=%s|SYMBOL_HIGH=%s' \
           '|SYMBOL_LOW=%s|SYMBOL_CLOSE=%s|SYMBOL_TOTVOL=%d|SYMBOL_TIME=%s' % (
               token, num(price), num(change), num(change * 100 / close), num(q['open']),
               num(q['high']), num(q['low']), num(close), q['vol'], time.strftime('%H:%M:%S'))


def quotes(query):
    asked = [int(t) for t in query.get('t', '').split(',') if re.fullmatch(r'\s*[0-9]+\s*', t)]
    known = [t for t in dict.fromkeys(asked) if t in BY_TOKEN and t in CLOSES]
    return '\n'.join(quote(t) for t in known)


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
}


def route(page, query):
    answer = PAGES.get(page)
    query = {k.lower(): v for k, v in query.items()}
    if answer is None:
        import flash
        return flash.route(page, query)
    return answer(query)
