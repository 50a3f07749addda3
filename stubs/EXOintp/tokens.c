/* Stand-in for the maker's EXOintp.dll: the token readers behind SOLVEREN.EXOintp1.TokenLists,
 * EXOintpGetNextEXObasicExpressionW, EXOintpGetNextLBreakListCompW, EXOintpGetNextCompoundVarCompW.
 * Each call reads one token of the UTF-16 text at *cur and moves *cur on; *start is NULL before the
 * first call and then holds where the last token began. The token is returned in a per-thread
 * buffer, valid until the next call on the thread. At the end of the text a call returns NULL with
 * *cur on the terminating 0; on a syntax error it returns NULL and sets *cur to NULL.
 * - Basic expressions (TokenizeString): items separated by sep; a sep inside "..." or inside
 *   parentheses does not separate, so "f(1,2)" stays one item. Blanks around an item are dropped,
 *   and an item that is one quoted string loses its quotes ("" inside it stands for one quote).
 *   Empty items count: "a,,b" gives a, "", b and "a," gives a, "". Empty text gives no item.
 *   Unbalanced parentheses or quotes are an error.
 * - Line lists (TokenizeLines): the lines between CR LF, LF or CR; a line break at the end of the
 *   text opens no further line.
 * - Compound variables (TokenizeSOLVEREN4Variable): a name like Ctrl.Var(3) or A(1,2).B gives one
 *   component per '.'-separated part, and in *index the text in the part's parentheses (NULL for
 *   none). Blanks around the whole name are dropped; an empty part, a blank inside a part, an open
 *   parenthesis or anything but '.' after ')' is an error.
 * The flags are not used. */
#include "stub.h"

static __thread wchar16 *tok, *idx;

static int blank(wchar16 c) { return c == ' ' || c == '\t'; }

/* s[0..n) into buffer *b, as a new zero-terminated string. */
static wchar16 *keep(wchar16 **b, const wchar16 *s, size_t n)
{
    *b = realloc(*b, (n + 1) * sizeof(wchar16));
    memcpy(*b, s, n * sizeof(wchar16));
    (*b)[n] = 0;
    return *b;
}

static wchar16 *fail(wchar16 **cur) { *cur = NULL; return NULL; }

wchar16 *EXOintpGetNextEXObasicExpressionW(wchar16 **cur, wchar16 **start, wchar16 sep, uint32_t flags)
{
    (void)flags;
    wchar16 *p = *cur;
    if (!*p)
        return NULL;
    if (*start && *p++ != sep)
        return fail(cur);
    int depth = 0, quoted = 0;
    wchar16 *b = p;
    for (; *p && (quoted || depth || *p != sep); p++) {
        if (*p == '"') quoted = !quoted;
        else if (!quoted && *p == '(') depth++;
        else if (!quoted && *p == ')' && --depth < 0) return fail(cur);
    }
    if (quoted || depth)
        return fail(cur);
    *start = b;
    *cur = p;
    wchar16 *e = p;
    while (b < e && blank(*b)) b++;
    while (e > b && blank(e[-1])) e--;
    /* one quoted string: drop the quotes, "" stands for " */
    int whole = e - b >= 2 && *b == '"';
    for (wchar16 *q = b + 1; whole && q < e - 1; q++)
        if (*q == '"' && *++q != '"') whole = 0;
    if (!whole || e[-1] != '"')
        return keep(&tok, b, e - b);
    size_t n = 0;
    keep(&tok, b + 1, e - b - 2);
    for (wchar16 *q = tok; *q; q++, n++) {
        if (*q == '"') q++;
        tok[n] = *q;
    }
    tok[n] = 0;
    return tok;
}

wchar16 *EXOintpGetNextLBreakListCompW(wchar16 **cur, wchar16 **start, uint32_t flags)
{
    (void)flags;
    wchar16 *p = *cur;
    if (*start && *p == '\r') p++;
    if (*start && *p == '\n' && (p == *cur || p[-1] == '\r')) p++;
    if (!*p)
        return *cur = p, NULL;
    wchar16 *b = p;
    while (*p && *p != '\r' && *p != '\n') p++;
    *start = b;
    *cur = p;
    return keep(&tok, b, p - b);
}

wchar16 *EXOintpGetNextCompoundVarCompW(wchar16 **cur, wchar16 **index, wchar16 **start, uint32_t flags)
{
    (void)flags;
    wchar16 *p = *cur;
    if (!*start)
        while (blank(*p)) p++;
    else if (!*p)
        return NULL;
    else if (*p++ != '.')
        return fail(cur);
    wchar16 *b = p;
    while (*p && *p != '.' && *p != '(' && *p != ')' && !blank(*p)) p++;
    if (p == b)
        return fail(cur);
    keep(&tok, b, p - b);
    *index = NULL;
    if (*p == '(') {
        wchar16 *i = ++p;
        int depth = 1;
        for (; *p && (depth += (*p == '(') - (*p == ')')); p++)
            ;
        if (!*p)
            return fail(cur);
        wchar16 *e = p++;
        while (i < e && blank(*i)) i++;
        while (e > i && blank(e[-1])) e--;
        *index = keep(&idx, i, e - i);
    }
    wchar16 *q = p;
    while (blank(*q)) q++;
    if (!*q) p = q;
    else if (*p != '.') return fail(cur);
    *start = b;
    *cur = p;
    return tok;
}
