"""The indices part of the stand-in server: index list, live index values, index groups, month-end
closes, the previous day's futures open interest, and a symbol's close history. market.route hands it the pages it does not
know; every answer is computed from the data files below, market.py's live prices and the request.

DATA (stubs/data/, tab-separated)
  indices.txt    the rows of kind M carry three more columns: <group> <index token> <base>; an
                 index's level is base * (sum of its members' prices) / (sum of their closes at the
                 first history date).
  idxmonthly.txt <index token> <yyyyMM>:<close>,...       month-end closes, ascending, 16 years
  openint.txt    <future token> <open interest at the last history date>

REQUESTS (GET; lines joined by \n, numbers invariant with 2 decimals)
  /dataservice/indices.aspx
      <index token>|<market id>|<name>                      one line per index, in indices.txt order
  /dataservice/indexvalues.aspx?t=<index token>,...
      <token>|INDEX_CURRENTVALUE=<level>|INDEX_CHANGE=<level-close>|INDEX_CHANGE_PERCENT=<percent>
      |INDEX_INITIALVALUE=<open>|INDEX_HIGH=<high>|INDEX_LOW=<low>|INDEX_LASTCLOSE=<close>
      (one line) per known asked token: the index's own quote (market.py), whose price is the
      level taken from the members' live prices, which each ask moves one step; open is its first
      level, high and low the extremes since; close is the level at the members' last closes.
  /api/Masters/Groups/Index/<exchange name>?category=all
      JSON {"<group>": ["<index name>", ...], ...}: the exchange's indices by group, groups in order
      of first appearance; {} for an exchange without indices.
  /dataservice/idxmonthly.aspx?m=<market id>
      <name>|<last history date yyyyMMdd>|<close at that date>|<yyyyMM>:<close>,...
      one line per index of the market: its last close and its month-end closes.
  /dataservice/openint.aspx?t=<underlying token>
      the sum of openint.txt over the underlying's futures not expired at the last history date (0
      when it has none).
  /dataservice/closes.aspx?t=<token>
      <yyyyMMdd>|<close>                                    one line per history date, ascending;
      nothing for a token without history.
"""
import json
from decimal import Decimal

import market
from market import rows, num, CLOSES, LIVE, DATES, SYMBOLS, MARKETS

INDEX = [r for r in market.INDICES if r[1] == 'M' and len(r) > 6]
BY_TOKEN = {int(r[5]): r for r in INDEX}
MONTHLY = {int(k): v for k, v in rows('idxmonthly.txt')}
OPENINT = market.OPENINT


def members(r):
    return [int(t) for t in r[3].split(',')]


def level(r, prices):
    """The index level for its members' prices (a dict token -> price)."""
    m = members(r)
    return Decimal(r[6]) * sum(prices[t] for t in m) / sum(CLOSES[t][0] for t in m)


def close_at(r, day):
    """The index level at the history date of that position."""
    return level(r, {t: CLOSES[t][day] for t in members(r)})


def current(token):
    """The index's level (2 decimals) after each of its members' prices moves one step."""
    r = BY_TOKEN[token]
    for t in members(r):
        market.quote(t)
    return level(r, {t: LIVE[t]['ltp'] for t in members(r)}).quantize(market.CENT)


for token, r in BY_TOKEN.items():   # an index's closes, for its quote, where the history has none
    CLOSES.setdefault(token, [close_at(r, day).quantize(market.CENT) for day in range(len(DATES))])


def index_list(query):
    return '\n'.join('%s|%s|%s' % (r[5], r[0], r[2]) for r in INDEX)


def values(query):
    lines = []
    for token in dict.fromkeys(int(t) for t in query.get('t', '').split(',') if t.strip().isdigit()):
        r = BY_TOKEN.get(token)
        if r is None:
            continue
        market.quote(token)      # its members move one step and the index stands at their level
        q, close = LIVE[token], close_at(r, -1)
        now = q['ltp']
        lines.append('%d|INDEX_CURRENTVALUE=%s|INDEX_CHANGE=%s|INDEX_CHANGE_PERCENT=%s|INDEX_INITIALVALUE=%s'
                     '|INDEX_HIGH=%s|INDEX_LOW=%s|INDEX_LASTCLOSE=%s' % (
                         token, num(now), num(now - close), num((now - close) * 100 / close),
                         num(q['open']), num(q['high']), num(q['low']),
                         num(close)))
    return '\n'.join(lines)


def groups(exchange):
    mid = [k for k, v in MARKETS.items() if v.lower() == exchange]
    answer = {}
    for r in INDEX:
        if [r[0]] == mid:
            answer.setdefault(r[4], []).append(r[2])
    return json.dumps(answer)


def monthly(query):
    return '\n'.join('%s|%s|%s|%s' % (r[2], DATES[-1], num(close_at(r, -1)), MONTHLY.get(int(r[5]), ''))
                     for r in INDEX if r[0] == query.get('m'))


def openint(query):
    u = query.get('t', '')
    return str(sum(OPENINT.get(int(r[0]), 0) for r in SYMBOLS if r[5] == u and r[6] >= DATES[-1]))


def closes(query):
    t = query.get('t', '')
    return '\n'.join('%s|%s' % (d, num(c)) for d, c in zip(DATES, CLOSES.get(int(t) if t.isdigit() else 0, [])))


PAGES = {
    '/dataservice/closes.aspx': closes,
    '/dataservice/indices.aspx': index_list,
    '/dataservice/indexvalues.aspx': values,
    '/dataservice/idxmonthly.aspx': monthly,
    '/dataservice/openint.aspx': openint,
}
GROUPS = '/api/masters/groups/index/'


def route(page, query):
    if page.startswith(GROUPS):
        return groups(page[len(GROUPS):])
    answer = PAGES.get(page)
    return answer(query) if answer else None
