#!/usr/bin/env python3
"""Stand-in for SQL Server: MariaDB behind a T-SQL rewriting proxy.

The application talks T-SQL through MySql.Data.  This proxy sits between the
client and a MariaDB server, relays the MySQL protocol byte for byte, and only
rewrites the SQL text of COM_QUERY / COM_STMT_PREPARE packets so that the T-SQL
shapes the project uses run on MariaDB (see /work/shared/tsql-catalogue.md).
Each rule is a general rewrite over the construct's shape; text inside string
literals and comments is never touched.

  proxy.py [--listen 127.0.0.1:11433] [--target 127.0.0.1:13306] [--string-columns FILE] [--pid-file FILE]
                                (FILE of string column names, one a line: their + becomes CONCAT)
  proxy.py --rewrite            rewrite SQL from stdin to stdout (for checks)
  proxy.py --ddl schema.sql     translate SQL Server DDL (GO batches) to MariaDB DDL on stdout

PROXY_LOG=file  appends every rewritten statement (before and after) to file.
Python 3 standard library only.
"""
import os
import re
import socket
import socketserver
import sys
import threading

# ---------------------------------------------------------------- masking
# String literals ('..' with backslash escapes or doubled quotes, optional N
# prefix) become \x01N\x02; comments and "quoted" identifiers become \x03N\x04.
MASK_RE = re.compile(r"""(?:(?<!\w)[Nn])?'(?:[^'\\]|\\.|'')*'|"(?:[^"\\]|\\.|"")*"|--[^\n]*|#(?=\s)[^\n]*|/\*.*?\*/""", re.S)
STR_RE = re.compile(r"\x01(\d+)\x02")


class Masked:
    def __init__(self, sql):
        self.items = []

        def sub(m):
            t = m.group(0)
            if t[0] in "Nn" and len(t) > 1 and t[1] == "'":
                t = t[1:]      # N'..' -> '..' (N would make it utf8mb3)
            self.items.append(t)
            i = len(self.items) - 1
            return ("\x01%d\x02" if t[0] == "'" else "\x03%d\x04") % i
        self.text = MASK_RE.sub(sub, sql)

    def lit(self, value):
        """A new string literal placeholder with this (plain) value."""
        self.items.append("'" + value.replace("\\", "\\\\").replace("'", "\\'") + "'")
        return "\x01%d\x02" % (len(self.items) - 1)

    def value(self, placeholder):
        m = STR_RE.fullmatch(placeholder.strip())
        if not m:
            return None
        raw = self.items[int(m.group(1))][1:-1]
        return re.sub(r"\\(.)|''", lambda x: x.group(1) or "'", raw)

    def unmask(self, text):
        return re.sub(r"[\x01\x03](\d+)[\x02\x04]", lambda m: self.items[int(m.group(1))], text)


# ---------------------------------------------------------------- helpers
def match_paren(s, i):
    """Index of the ')' matching the '(' at s[i]."""
    depth = 0
    for j in range(i, len(s)):
        if s[j] == "(":
            depth += 1
        elif s[j] == ")":
            depth -= 1
            if depth == 0:
                return j
    raise ValueError("unbalanced parentheses")


def split_args(s, open_i):
    """Arguments (stripped text) of the call whose '(' is at open_i, and the ')' index."""
    close = match_paren(s, open_i)
    args, depth, start = [], 0, open_i + 1
    for j in range(open_i + 1, close):
        c = s[j]
        if c == "(":
            depth += 1
        elif c == ")":
            depth -= 1
        elif c == "," and depth == 0:
            args.append(s[start:j].strip())
            start = j + 1
    args.append(s[start:close].strip())
    return args, close


def split_top(s, sep=";"):
    """Split at top-level (depth 0) separators."""
    parts, depth, start = [], 0, 0
    for j, c in enumerate(s):
        if c == "(":
            depth += 1
        elif c == ")":
            depth -= 1
        elif c == sep and depth == 0:
            parts.append(s[start:j])
            start = j + 1
    parts.append(s[start:])
    return parts


def rewrite_calls(s, name_re, fn):
    """Replace every call NAME(args) matching name_re (innermost last) by fn(m, args) or keep it."""
    pos = 0
    while True:
        m = re.compile(r"(?<![\w.`])(" + name_re + r")\s*\(", re.I).search(s, pos)
        if not m:
            return s
        args, close = split_args(s, m.end() - 1)
        new = fn(m, args)
        if new is None:
            pos = m.end()
            continue
        s = s[:m.start()] + new + s[close + 1:]
        pos = m.start()


CLAUSE_WORDS = {"select", "set", "where", "on", "having", "when", "then", "else", "from", "join",
                "by", "values", "and", "or", "case", "if", "update", "into"}


def clause_at(s, pos):
    """The nearest clause keyword before pos at the same parenthesis depth."""
    depth = 0
    for m in reversed(list(re.finditer(r"[()]|[A-Za-z_]\w*", s[:pos]))):
        t = m.group(0)
        if t == ")":
            depth += 1
        elif t == "(":
            if depth == 0:
                return "("
            depth -= 1
        elif depth == 0 and t.lower() in CLAUSE_WORDS:
            return t.lower()
    return None


# ---------------------------------------------------------------- string + -> CONCAT
TOKEN_RE = re.compile(r"\s+|\x01\d+\x02|\x03\d+\x04|`[^`]*`|[^\W\d][\w@#$]*(?:\.(?:[^\W\d][\w$]*|`[^`]*`))*|@{1,2}\w+"
                      r"|\d+(?:\.\d+)?(?:[eE][-+]?\d+)?|<>|!=|<=|>=|.", re.S)
KEYWORDS = {"select", "from", "where", "and", "or", "not", "on", "as", "when", "then", "else", "end", "case",
            "set", "by", "in", "is", "like", "between", "exists", "join", "inner", "outer", "cross", "order",
            "group", "having", "distinct", "top", "values", "union", "all", "limit", "offset", "rows", "fetch",
            "next", "only", "desc", "asc", "into", "update", "delete", "insert", "if", "begin", "collate",
            "escape", "any", "some", "with", "over", "partition", "return", "returns"}
STRING_FUNCS = {"left", "right", "lower", "upper", "ltrim", "rtrim", "trim", "substring", "substr", "replace",
                "concat", "char", "nchar", "date_format", "stuff", "newid", "space", "replicate", "reverse",
                "format", "group_concat", "concat_ws", "quotename"}
STRING_TYPES = re.compile(r"^\s*(n?varchar|n?char|n?text|sysname|uniqueidentifier)\b", re.I)

_string_columns = {"file": None, "mtime": None, "names": set()}


def string_columns():
    f = _string_columns["file"]
    if f:
        try:
            mt = os.stat(f).st_mtime
            if mt != _string_columns["mtime"]:
                with open(f, encoding="utf-8") as fh:
                    _string_columns["names"] = {l.strip().lower() for l in fh if l.strip()}
                _string_columns["mtime"] = mt
        except OSError:
            pass
    return _string_columns["names"]


def parse_tree(tokens, i=0):
    """Nest tokens into lists at parentheses: returns (items, next index)."""
    out = []
    while i < len(tokens):
        t = tokens[i]
        if t == "(":
            sub, i = parse_tree(tokens, i + 1)
            out.append(sub)
        elif t == ")":
            return out, i + 1
        else:
            out.append(t)
            i += 1
    return out, i


def flat(x):
    return "(" + "".join(flat(y) for y in x) + ")" if isinstance(x, list) else x


def is_word(t):
    return isinstance(t, str) and bool(re.match(r"[^\W\d]|`|\x03|@", t)) and t.lower() not in KEYWORDS


def is_stringy(op):
    """op: the non-blank items of one operand (a single item, or NAME followed by its argument group)."""
    if len(op) == 1:
        t = op[0]
        if isinstance(t, list):            # ( expr ): stringy when any top-level part is
            return any(is_stringy(a) for a in split_items(t))
        if t.startswith("\x01"):
            return True
        if is_word(t):
            return t.split(".")[-1].strip("`").lower() in string_columns()
        return False
    if len(op) != 2 or not is_word(op[0]) or not isinstance(op[1], list):
        return False
    name, args = op[0].split(".")[-1].lower(), op[1]
    inner = "".join(flat(x) for x in args)
    if name in STRING_FUNCS:
        return True
    if name == "convert":
        return bool(STRING_TYPES.match(inner))
    if name == "cast":
        return bool(re.search(r"\bas\s+(n?char|n?varchar|binary)\b", inner, re.I))
    if name in ("isnull", "ifnull", "coalesce", "nullif", "iif"):
        return any(is_stringy(a) for a in split_items(args))
    return False


def split_items(items):
    """Non-blank items of each top-level comma-separated part."""
    parts, cur = [], []
    for t in items:
        if t == ",":
            parts.append(cur)
            cur = []
        elif not (isinstance(t, str) and t.isspace()):
            cur.append(t)
    parts.append(cur)
    return parts


def is_primary(t):
    return isinstance(t, list) or t.startswith("\x01") or is_word(t) or bool(re.match(r"\d", t))


def concat_tree(items):
    """Rewrite chains  a + b + ...  with a string operand into CONCAT(a, b, ...), depth first."""
    items = [concat_tree(x) if isinstance(x, list) else x for x in items]
    p = 0
    while True:
        nw = [k for k, t in enumerate(items) if not (isinstance(t, str) and t.isspace())]
        if p >= len(nw):
            return items
        if items[nw[p]] != "+" or p == 0 or not is_primary(items[nw[p - 1]]):
            p += 1
            continue
        start = p - 1                       # operand before: X, or NAME(...)
        if isinstance(items[nw[p - 1]], list) and p >= 2 and is_word(items[nw[p - 2]]):
            start = p - 2
        bounds, q = [(start, p - 1)], p
        while q + 1 < len(nw) and items[nw[q]] == "+" and is_primary(items[nw[q + 1]]):
            end = q + 1                     # operand after: X, or NAME(...)
            if is_word(items[nw[q + 1]]) and q + 2 < len(nw) and isinstance(items[nw[q + 2]], list):
                end = q + 2
            bounds.append((q + 1, end))
            q = end + 1
        ops = [[items[nw[k]] for k in range(a, b + 1)] for a, b in bounds]
        if len(bounds) < 2 or not any(is_stringy(o) for o in ops):
            p = q if q > p else p + 1
            continue
        parts = ["".join(flat(x) for x in items[nw[a]:nw[b] + 1]).strip() for a, b in bounds]
        lo, hi = nw[bounds[0][0]], nw[bounds[-1][1]]
        items = items[:lo] + ["CONCAT", [", ".join(parts)]] + items[hi + 1:]
        p = bounds[0][0] + 2


def rule_concat(s):
    if "+" not in s:
        return s
    tokens = TOKEN_RE.findall(s)
    tree, _ = parse_tree(tokens)
    return "".join(flat(x) for x in concat_tree(tree))


# ---------------------------------------------------------------- per-statement rules
DATE_UNITS = {"year": "YEAR", "yy": "YEAR", "yyyy": "YEAR", "quarter": "QUARTER", "qq": "QUARTER", "q": "QUARTER",
              "month": "MONTH", "mm": "MONTH", "m": "MONTH", "day": "DAY", "dd": "DAY", "d": "DAY",
              "dayofyear": "DAY", "dy": "DAY", "y": "DAY", "weekday": "DAY", "dw": "DAY", "w": "DAY",
              "week": "WEEK", "wk": "WEEK", "ww": "WEEK", "hour": "HOUR", "hh": "HOUR",
              "minute": "MINUTE", "mi": "MINUTE", "n": "MINUTE", "second": "SECOND", "ss": "SECOND", "s": "SECOND",
              "millisecond": "MILLISECOND", "ms": "MILLISECOND"}
CONVERT_STYLES = {0: "%b %e %Y %l:%i%p", 100: "%b %e %Y %l:%i%p", 20: "%Y-%m-%d %H:%i:%s", 120: "%Y-%m-%d %H:%i:%s",
                  21: "%Y-%m-%d %H:%i:%s.%f", 121: "%Y-%m-%d %H:%i:%s.%f", 23: "%Y-%m-%d", 102: "%Y.%m.%d",
                  111: "%Y/%m/%d", 112: "%Y%m%d", 108: "%H:%i:%s", 8: "%H:%i:%s", 126: "%Y-%m-%dT%H:%i:%s.%f"}


def rule_f_split(s, mk):
    # x in (select * from [dbo.]f_split(X, sep))  ->  FIND_IN_SET(x, X) > 0
    pat = re.compile(r"([\w.`]+)\s+in\s*\(\s*select\s+\*\s+from\s+(?:dbo\.)?f_split\s*\(", re.I)
    while True:
        m = pat.search(s)
        if not m:
            return s
        args, close = split_args(s, m.end() - 1)
        outer_close = match_paren(s, s.index("(", m.start(0) + len(m.group(1))))
        sep = mk.value(args[1]) if len(args) > 1 else ","
        lst = args[0] if sep == "," else "REPLACE(%s, %s, %s)" % (args[0], args[1], mk.lit(","))
        s = s[:m.start()] + "FIND_IN_SET(%s, %s) > 0" % (m.group(1), lst) + s[outer_close + 1:]


def rule_for_xml(s):
    # STUFF((SELECT sep + expr FROM ... FOR XML PATH('')), 1, n, '')  ->  (SELECT GROUP_CONCAT(expr SEPARATOR sep) FROM ...)
    def fn(m, args):
        if len(args) != 4 or not args[0].startswith("("):
            return None
        inner = args[0][1:-1] if args[0].endswith(")") else None
        if inner is None:
            return None
        x = re.match(r"(?is)\s*select\s+(\x01\d+\x02)\s*\+\s*(.+?)\s+(from\s.+?)\s*for\s+xml\s+path\s*\(\s*\x01\d+\x02\s*\)\s*$", inner)
        if not x:
            return None
        return "(SELECT GROUP_CONCAT(%s SEPARATOR %s) %s)" % (x.group(2), x.group(1), x.group(3))
    return rewrite_calls(s, "stuff", fn)


def rule_select_alias(s):
    # alias = (subquery) in a select list  ->  (subquery) AS alias
    pat = re.compile(r"(\bselect(?:\s+distinct)?(?:\s+top\s*\(?\s*\d+\s*\)?)?\s|,)(\s*)([^\W\d]\w*)\s*=\s*\(", re.I)
    pos = 0
    while True:
        m = pat.search(s, pos)
        if not m:
            return s
        if m.group(1) == "," and clause_at(s, m.start(1)) != "select":
            pos = m.end()
            continue
        close = match_paren(s, m.end() - 1)
        new = m.group(1) + m.group(2) + s[m.end() - 1:close + 1] + " AS " + m.group(3)
        s = s[:m.start()] + new + s[close + 1:]
        pos = m.start() + len(m.group(1))


def rule_dates(s, mk):
    def datediff(m, args):
        if len(args) != 3 or args[0].lower() not in DATE_UNITS:
            return None
        return "TSQL_DATEDIFF(%s, %s, %s)" % (mk.lit(args[0].lower()), args[1], args[2])

    def dateadd(m, args):
        if len(args) != 3 or args[0].lower() not in DATE_UNITS:
            return None
        unit = DATE_UNITS[args[0].lower()]
        if unit == "MILLISECOND":
            return "TIMESTAMPADD(MICROSECOND, (%s) * 1000, %s)" % (args[1], args[2])
        return "TIMESTAMPADD(%s, %s, %s)" % (unit, args[1], args[2])

    def datepart(m, args):
        if len(args) != 2 or args[0].lower() not in DATE_UNITS:
            return None
        u = args[0].lower()
        if u in ("dayofyear", "dy", "y"):
            return "DAYOFYEAR(%s)" % args[1]
        if u in ("weekday", "dw", "w"):
            return "DAYOFWEEK(%s)" % args[1]
        if DATE_UNITS[u] == "MILLISECOND":
            return "(EXTRACT(MICROSECOND FROM %s) DIV 1000)" % args[1]
        return "EXTRACT(%s FROM %s)" % (DATE_UNITS[u], args[1])

    s = rewrite_calls(s, "datediff", datediff)
    s = rewrite_calls(s, "dateadd", dateadd)
    return rewrite_calls(s, "datepart", datepart)


def rule_convert(s, mk):
    # CONVERT(type, x [, style])  ->  CAST(x AS type') / DATE_FORMAT(x, fmt)
    def fn(m, args):
        t = re.fullmatch(r"(\w+)\s*(?:\(\s*(\w+)\s*(?:,\s*(\d+)\s*)?\))?", args[0])
        if len(args) not in (2, 3) or not t:
            return None
        name, n, scale = t.group(1).lower(), t.group(2), t.group(3)
        x = args[1]
        if name in ("varchar", "nvarchar", "char", "nchar", "text", "ntext", "sysname"):
            if len(args) == 3 and re.fullmatch(r"\d+", args[2]) and int(args[2]) in CONVERT_STYLES:
                f = "DATE_FORMAT(%s, %s)" % (x, mk.lit(CONVERT_STYLES[int(args[2])]))
                return "LEFT(%s, %s)" % (f, n) if n and n.isdigit() else f
            return "CAST(%s AS CHAR%s)" % (x, "(%s)" % n if n and n.isdigit() else "")
        types = {"int": "SIGNED", "bigint": "SIGNED", "smallint": "SIGNED", "tinyint": "UNSIGNED", "bit": "UNSIGNED",
                 "float": "DOUBLE", "real": "DOUBLE", "money": "DECIMAL(19,4)", "date": "DATE", "time": "TIME",
                 "datetime": "DATETIME(3)", "datetime2": "DATETIME(6)", "smalldatetime": "DATETIME",
                 "uniqueidentifier": "CHAR(36)"}
        if name in ("decimal", "numeric"):
            return "CAST(%s AS DECIMAL(%s,%s))" % (x, n or 18, scale or 0)
        if name in types:
            return "CAST(%s AS %s)" % (x, types[name])
        return None
    return rewrite_calls(s, "convert", fn)


def rule_update_from(s):
    # update A set ... from T A join U b on ... [where ...]  ->  update T A join U b on ... set A.col=... [where ...]
    m = re.match(r"(?is)(\s*)update\s+([\w`]+)\s+set\s", s)
    if not m:
        return s
    depth, kw = 0, {}
    for x in re.finditer(r"[()]|\b(from|where)\b", s[m.end():], re.I):
        if x.group(0) == "(":
            depth += 1
        elif x.group(0) == ")":
            depth -= 1
        elif depth == 0 and x.group(1).lower() not in kw:
            kw[x.group(1).lower()] = m.end() + x.start()
    if "from" not in kw or (kw.get("where", len(s)) < kw["from"]):
        return s
    target = m.group(2).strip("`")
    set_list = s[m.end():kw["from"]]
    src = s[kw["from"] + 4:kw.get("where", len(s))]
    rest = s[kw["where"]:] if "where" in kw else ""
    parts = []
    for a in split_top(set_list, ","):
        parts.append(re.sub(r"^(\s*)([^\W\d][\w]*|`[^`]+`)(\s*=)", r"\1%s.\2\3" % target, a))
    return "%supdate %s set %s %s" % (m.group(1), src.strip(), ",".join(parts).strip(), rest)


def rule_top(s):
    # update/delete top (n) ...  ->  ... LIMIT n
    limit = None
    m = re.match(r"(?is)(\s*(?:update|delete))\s+top\s*\(\s*(\d+)\s*\)", s)
    if m:
        s, limit = m.group(1) + s[m.end():], int(m.group(2))
    pat = re.compile(r"\b(select(?:\s+distinct)?)\s+top\s*(?:\(\s*(\d+)\s*\)|(\d+))(?:\s+|(?=\())", re.I)
    while True:
        m = pat.search(s)
        if not m:
            break
        n = int(m.group(2) or m.group(3))
        s = s[:m.start()] + m.group(1) + " " + s[m.end():]
        before = s[:m.start()].rstrip()
        if before.endswith("("):                          # (select top n ...)
            close = match_paren(s, len(before) - 1)
            s = s[:close].rstrip() + " LIMIT %d" % n + s[close:]
        elif limit is None:
            limit = n
    if limit is None:
        return s
    body = s.rstrip()
    tail = s[len(body):]
    off = re.search(r"(?is)\boffset\s+(\d+)\s+rows?\s+fetch\s+(?:next|first)\s+(\d+)\s+rows?\s+only\s*$", body)
    if off:
        return body[:off.start()] + "LIMIT %d OFFSET %s" % (min(limit, int(off.group(2))), off.group(1)) + tail
    return body + " LIMIT %d" % limit + tail


def rewrite_statement(s, mk):
    s = re.sub(r"(?i)\s+collate\s+[a-z0-9]+(?:_[a-z0-9]+)*_C[IS]_A[SI]\w*", "", s)  # COLLATE Latin1_General_CI_AS
    s = re.sub(r"\[([^\[\]\x01\x02\x03\x04]+)\]", r"`\1`", s)                        # [x] -> `x`
    s = re.sub(r"(?i)(?<![\w`$])(limit)(?![\w`$])(?!\s*\d)", r"`\1`", s)             # column Limit
    s = rule_f_split(s, mk)
    s = rule_for_xml(s)
    s = re.sub(r"(?i)(?<![\w.`])isnull(\s*\()", r"IFNULL\1", s)
    s = rule_concat(s)
    s = rule_select_alias(s)
    s = re.sub(r"\x02(\s+)(?=\x01)", "\x02\\1AS ", s)                              # '' 'alias'
    s = rule_dates(s, mk)
    s = rule_convert(s, mk)
    s = rule_update_from(s)
    s = rule_top(s)
    return s


# ---------------------------------------------------------------- batches
def match_block(s, i):
    """s[i:] starts with BEGIN; index just after its matching END (CASE..END nests too)."""
    depth = 0
    for m in re.finditer(r"(?i)\b(begin|case|end)\b", s[i:]):
        if m.group(1).lower() in ("begin", "case"):
            depth += 1
        else:
            depth -= 1
            if depth == 0:
                return i + m.end()
    raise ValueError("BEGIN without END")


def rewrite_if(s, mk):
    """IF cond BEGIN a END [ELSE BEGIN b END]  ->  BEGIN NOT ATOMIC IF cond THEN a; [ELSE b;] END IF; END"""
    m = re.match(r"(?is)\s*if\b", s)
    b1 = None
    depth = 0
    for x in re.finditer(r"[()]|\bbegin\b", s[m.end():], re.I):
        if x.group(0) == "(":
            depth += 1
        elif x.group(0) == ")":
            depth -= 1
        elif depth == 0:
            b1 = m.end() + x.start()
            break
    if b1 is None:
        return None, s
    cond = s[m.end():b1]
    e1 = match_block(s, b1)
    body1 = s[b1 + 5:e1 - 3]
    out = "BEGIN NOT ATOMIC IF %s THEN %s;" % (rewrite_statement(cond, mk).strip(), rewrite_batch(body1, mk).strip().rstrip(";"))
    rest = s[e1:]
    x = re.match(r"(?is)\s*else\s+(?=begin\b)", rest)
    if x:
        b2 = e1 + x.end()
        e2 = match_block(s, b2)
        out += " ELSE %s;" % rewrite_batch(s[b2 + 5:e2 - 3], mk).strip().rstrip(";")
        rest = s[e2:]
    return out + " END IF; END", rest


def rewrite_batch(s, mk):
    # missing ';' between a statement and "select SCOPE_IDENTITY()"
    s = re.sub(r"(?i)([\w)\x02])(\s*)(select\s+scope_identity\s*\(\s*\))", r"\1;\2\3", s)
    out = []
    while s.strip():
        if re.match(r"(?is)\s*if\b", s):
            done, s = rewrite_if(s, mk)
            if done is not None:
                out.append(done)
                s = re.sub(r"^\s*;", "", s)
                continue
        parts = split_top(s, ";")
        out.append(rewrite_statement(parts[0], mk))
        s = ";".join(parts[1:])
    return ";".join(out) if out else s


def rewrite(sql):
    """T-SQL text -> MariaDB text."""
    if re.fullmatch(r"(?is)\s*show\s+collation\s*;?\s*", sql):
        return "SHOW COLLATION WHERE `Id` IS NOT NULL"
    mk = Masked(sql)
    try:
        new = rewrite_batch(mk.text, mk)
    except ValueError:
        return sql
    return mk.unmask(new) if new != mk.text else sql


# ---------------------------------------------------------------- DDL translator
TSQL_STR = r"(?:(?<!\w)[Nn])?'(?:[^']|'')*'"


def tsql_literal(t):
    v = re.match(r"[Nn]?'(.*)'$", t, re.S).group(1).replace("''", "'")
    return "'" + v.replace("\\", "\\\\").replace("'", "''") + "'"


def ddl_type(t):
    t = re.sub(r"\s+", "", t.lower())
    m = re.fullmatch(r"(\w+)(?:\((\w+)(?:,(\d+))?\))?", t)
    name, n, scale = m.group(1), m.group(2), m.group(3)
    if name in ("nvarchar", "varchar", "sysname"):
        return "longtext" if n in (None, "max") and name != "sysname" else "varchar(%s)" % (n if name != "sysname" else 128)
    if name in ("nchar", "char"):
        return "char(%s)" % (n or 1)
    if name in ("ntext", "text"):
        return "longtext"
    simple = {"int": "int", "bigint": "bigint", "smallint": "smallint", "tinyint": "tinyint unsigned",
              "bit": "tinyint(1)", "float": "double", "real": "float", "datetime": "datetime(3)",
              "datetime2": "datetime(6)", "smalldatetime": "datetime", "date": "date", "time": "time",
              "money": "decimal(19,4)", "uniqueidentifier": "char(36)", "image": "longblob",
              "varbinary": "longblob"}
    if name in ("decimal", "numeric"):
        return "decimal(%s,%s)" % (n or 18, scale or 0)
    if name in simple:
        return simple[name]
    raise ValueError("unknown type " + t)


def ddl_default(v):
    v = v.strip()
    while v.startswith("(") and v.endswith(")") and match_paren(v, 0) == len(v) - 1:
        v = v[1:-1].strip()
    low = v.lower().replace(" ", "")
    if low in ("getdate()", "sysdatetime()", "getutcdate()", "current_timestamp"):
        return "CURRENT_TIMESTAMP(3)"
    if low == "newid()":
        return "(UUID())"
    if re.fullmatch(TSQL_STR, v, re.S):
        return tsql_literal(v)
    return v


def ddl_table(stmt, comments, warn):
    m = re.match(r"(?is)\s*create\s+table\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?\s*\(", stmt)
    table = m.group(1)
    body_close = match_paren(stmt, m.end() - 1)
    lits = []
    masked = re.sub(TSQL_STR, lambda x: "\x01%d\x02" % (len(lits) + (lits.append(x.group(0)) or 0)), stmt[m.end():body_close])
    cols, pk, keys = [], [], []
    for item in split_top(masked, ","):
        item = item.strip()
        if not item:
            continue
        c = re.match(r"(?is)(?:constraint\s+\[?\w+\]?\s+)?(primary\s+key|unique)(?:\s+(?:non)?clustered)?\s*\(([^)]*)\)", item)
        if c:
            names = [re.sub(r"(?i)[\[\]\s]|\b(asc|desc)\b", "", x) for x in c.group(2).split(",")]
            (pk if c.group(1).lower().startswith("primary") else keys).append(names)
            continue
        c = re.match(r"(?is)\[?(\w+)\]?\s+\[?(\w+)\]?\s*(\([\w\s,]*\))?(.*)$", item)
        if not c:
            warn("skipped column item in %s: %s" % (table, item))
            continue
        name, typ, rest = c.group(1), ddl_type(c.group(2) + (c.group(3) or "")), c.group(4)
        col = {"name": name, "type": typ, "null": "NULL", "default": None, "ai": False}
        rest = re.sub(r"(?i)\bcollate\s+\w+", "", rest)
        rest = re.sub(r"(?i)\bconstraint\s+\[?\w+\]?", "", rest)
        if re.search(r"(?i)\bidentity\b", rest):
            col["ai"] = True
            rest = re.sub(r"(?i)\bidentity\s*(\([^)]*\))?", "", rest)
        if re.search(r"(?i)\bnot\s+null\b", rest):
            col["null"] = "NOT NULL"
        if re.search(r"(?i)\bprimary\s+key\b", rest):
            pk.append([name])
        d = re.search(r"(?i)\bdefault\s*", rest)
        if d:
            r = rest[d.end():]
            val = r[:match_paren(r, 0) + 1] if r.startswith("(") else r.split()[0]
            col["default"] = ddl_default(re.sub(r"\x01(\d+)\x02", lambda x: lits[int(x.group(1))], val))
        cols.append(col)
    pkcols = {c.lower() for k in pk for c in k}
    for col in cols:                     # keep the row under MariaDB's 65535-byte limit
        if col["name"].lower() in pkcols and col["type"] in ("longtext",):
            col["type"] = "varchar(768)"
        if col["name"].lower() in pkcols and re.fullmatch(r"varchar\((\d+)\)", col["type"]) and int(col["type"][8:-1]) > 768:
            col["type"] = "varchar(768)"

    def row_bytes():
        return sum(int(c["type"][8:-1]) * 4 + 2 for c in cols if c["type"].startswith("varchar("))
    while row_bytes() > 60000:
        big = max((c for c in cols if c["type"].startswith("varchar(") and c["name"].lower() not in pkcols),
                  key=lambda c: int(c["type"][8:-1]))
        big["type"] = "text"
    lines = []
    for col in cols:
        line = "  `%s` %s %s" % (col["name"], col["type"], col["null"])
        if col["default"] is not None:
            line += " DEFAULT " + col["default"]
        if col["ai"]:
            line += " AUTO_INCREMENT"
        text = comments.pop((table.lower(), col["name"].lower()), None)
        if text is not None:
            line += " COMMENT " + text
        lines.append(line)
    for k in pk[:1]:
        lines.append("  PRIMARY KEY (%s)" % ", ".join("`%s`" % c for c in k))
    for k in keys:
        lines.append("  UNIQUE KEY (%s)" % ", ".join("`%s`" % c for c in k))
    for col in cols:
        if col["ai"] and col["name"].lower() not in pkcols:
            lines.append("  KEY (`%s`)" % col["name"])
    out = "CREATE TABLE `%s` (\n%s\n) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4" % (table, ",\n".join(lines))
    text = comments.pop((table.lower(), None), None)
    if text is not None:
        out += " COMMENT=" + text
    return out + ";\n"


def ddl_statements(sql):
    """Split GO batches into statements (new statement at ';' or a line starting with a statement keyword)."""
    for batch in re.split(r"(?im)^\s*go\s*;?\s*$", sql):
        masked_lits = []
        masked = re.sub(TSQL_STR + r"|--[^\n]*|/\*.*?\*/",
                        lambda m: "\x01%d\x02" % (len(masked_lits) + (masked_lits.append(m.group(0)) or 0)), batch, flags=re.S)
        for part in re.split(r";|\n(?=\s*(?:insert|create|exec|execute|set|use|alter|drop|print)\b)", masked, flags=re.I):
            lit = lambda m: "" if masked_lits[int(m.group(1))][0] in "-/" else masked_lits[int(m.group(1))]
            part = re.sub(r"\x01(\d+)\x02", lit, part).strip()   # comments dropped
            if part:
                yield part


def translate_ddl(sql, warn=lambda msg: print("ddl: " + msg, file=sys.stderr)):
    stmts = list(ddl_statements(sql))
    comments = {}
    for st in stmts:
        if re.match(r"(?i)exec(ute)?\s+(sys\.)?sp_addextendedproperty\b", st):
            args = dict((k.lower(), v) for k, v in re.findall(r"@(\w+)\s*=\s*(" + TSQL_STR + r"|\w+)", st, re.S))
            val = lambda k: tsql_literal(args[k]) if args.get(k, "").endswith("'") else None
            if val("name") != "'MS_Description'" or "level1name" not in args:
                continue
            table = val("level1name").strip("'").lower()
            col = val("level2name").strip("'").lower() if "level2name" in args else None
            comments[(table, col)] = val("value")
    out = []
    for st in stmts:
        low = st.lower()
        if re.match(r"create\s+table\b", low):
            out.append(ddl_table(st, comments, warn))
        elif re.match(r"insert\s+(into\s+)?", low):
            lits = []
            t = re.sub(TSQL_STR, lambda m: "\x01%d\x02" % (len(lits) + (lits.append(tsql_literal(m.group(0))) or 0)), st, flags=re.S)
            t = re.sub(r"(?i)\[?dbo\]?\.", "", t)
            t = re.sub(r"\[([^\]]+)\]", r"`\1`", t)
            t = re.sub(r"\x01(\d+)\x02", lambda m: lits[int(m.group(1))], t)
            out.append(t + ";\n")
        elif re.match(r"exec(ute)?\s+(sys\.)?sp_addextendedproperty\b|set\s|use\s|print\s", low):
            continue
        else:
            warn("skipped: " + st[:80].replace("\n", " "))
    for (table, col), text in comments.items():
        if col is None:
            out.append("ALTER TABLE `%s` COMMENT=%s;\n" % (table, text))
        else:
            warn("comment for unknown column %s.%s skipped" % (table, col))
    return "".join(out)


# ---------------------------------------------------------------- proxy
LOG_LOCK = threading.Lock()


def log_rewrite(old, new):
    f = os.environ.get("PROXY_LOG")
    if f:
        with LOG_LOCK, open(f, "a", encoding="utf-8", errors="replace") as fh:
            fh.write("-- in:\n%s\n-- out:\n%s\n\n" % (old, new))


def recv_exact(sock, n):
    buf = b""
    while len(buf) < n:
        chunk = sock.recv(n - len(buf))
        if not chunk:
            raise EOFError
        buf += chunk
    return buf


def shutdown_both(client, server):
    for s in (client, server):
        try:
            s.shutdown(socket.SHUT_RDWR)
        except OSError:
            pass


def pump_server(server, client):
    try:
        while True:
            data = server.recv(65536)
            if not data:
                break
            client.sendall(data)
    except OSError:
        pass
    finally:
        shutdown_both(client, server)


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        client = self.request
        server = socket.create_connection(TARGET)
        for s in (client, server):
            s.setsockopt(socket.IPPROTO_TCP, socket.TCP_NODELAY, 1)
        threading.Thread(target=pump_server, args=(server, client), daemon=True).start()
        try:
            while True:
                head = recv_exact(client, 4)
                length = int.from_bytes(head[:3], "little")
                body = recv_exact(client, length)
                if head[3] == 0 and length < 0xFFFFFF and body[:1] in (b"\x03", b"\x16"):
                    sql = body[1:].decode("utf-8", "surrogateescape")
                    try:
                        new = rewrite(sql)
                    except Exception as e:          # never drop a query because of a rule bug
                        print("proxy: rewrite failed (%s) for: %s" % (e, sql[:200]), file=sys.stderr)
                        new = sql
                    if new != sql:
                        log_rewrite(sql, new)
                        body = body[:1] + new.encode("utf-8", "surrogateescape")
                        head = len(body).to_bytes(3, "little") + head[3:]
                server.sendall(head + body)
        except (EOFError, OSError):
            pass
        finally:
            shutdown_both(client, server)
            server.close()


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


def hostport(v):
    h, p = v.rsplit(":", 1)
    return h, int(p)


if __name__ == "__main__":
    argv = sys.argv[1:]
    if argv[:1] == ["--rewrite"]:
        if len(argv) > 1:
            _string_columns["file"] = argv[1]
        sys.stdout.write(rewrite(sys.stdin.read()))
        sys.exit(0)
    if argv[:1] == ["--ddl"]:
        with open(argv[1], encoding="utf-8-sig") as fh:
            sys.stdout.write(translate_ddl(fh.read()))
        sys.exit(0)
    opts = dict(zip(argv[::2], argv[1::2]))
    LISTEN = hostport(opts.get("--listen", "127.0.0.1:11433"))
    TARGET = hostport(opts.get("--target", "127.0.0.1:13306"))
    _string_columns["file"] = opts.get("--string-columns")
    with Server(LISTEN, Handler) as srv:
        if "--pid-file" in opts:
            with open(opts["--pid-file"], "w") as fh:
                fh.write("%d\n" % os.getpid())
        srv.serve_forever()
