/* Stand-in for the maker's EXOintp.dll, the interpreter of EXOL text files: the object model of
 * intp.h (handles, lists, attributes, positions), the command-line reader and the reader and
 * writer of EXOL data files (BPac, VPac, texts). Profiles, control directories, registers and
 * token lists live in other files of this folder.
 *
 * Text shared by the formats below (intp_tokens): a line splits into tokens at blanks and tabs;
 * a token in double quotes may hold blanks and ';' (a doubled quote stands for one quote); an
 * unquoted ';' starts the line's comment, which runs to the end of the line; an unquoted ... (or …)
 * is an undefined value. Blank lines and lines that start with ';' are skipped. Files are read as
 * UTF-8 (a BOM is skipped), UTF-16LE with BOM, or else ISO-8859-1; strings are written as UTF-8.
 *
 * Command line (EXOintpReadCmdLineStringExW): blanks separate the parameters, except inside
 * double quotes (which are dropped) and inside parentheses. A parameter [/ or -]NAME=VALUE, NAME of
 * letters, digits and '_', gives Name NAME (case kept) and Arg VALUE; any other one (the program's
 * path first) gives an empty Name and the whole text as Arg. E.g.
 *     "C:\Program Files\X\ReadSave.exe" /PLA=1 /ELA=2 /PORT=3 /PATH="C:\My Ctrl\A" /CNAME=A
 *         /DPAC=WriteSettInd(5,12),Setup.dpe,Alarm.dpe(Zone 1)
 *
 * EXOL data file (EXOintpOpenReadEXOLDataFileEx; EXOintpWriteToString of the file writes it):
 * the first line names the kind: [BPac], [VPac] or [Text]. Header parameters follow, one a line,
 * name and value:
 *     Name    SETTINGS01
 *     VLn     12
 *     BlkSize 1
 * A BPac goes on with [Ruler], one column a line, name and type letter (L X I R H $):
 *     C0 X
 * and [Body], one row a line: RowNo, one value per column, the label, then the comment:
 *     0 0x53 ... ; Signature 'S' (10 bytes)
 * A VPac goes on with [Variables], one variable a line: name, type letter, cell, string length,
 * value, then the comment; Name[n] declares an array read as Name(0) .. Name(n-1) in cells
 * cell .. cell+n-1, where only Name(0) gets the value and the comment (the flag DoNotExpandArrays
 * keeps Name[n] as one variable):
 *     Temp[3]  R 10 ...  21.5            ; Room temperatures
 *     Title    $ 13 20   "Hello world"   ; Title text
 * A texts file ([Text]) has the same [Variables] lines without the type letter; all are $ texts.
 */
#include <ctype.h>
#include <errno.h>
#include <iconv.h>
#include <pthread.h>
#include <stdio.h>
#include "intp.h"

#define DoNotExpandArrays 0x00800000u
#define NoSectionInfo 0x00020000u

/* ---- the model ---- */

static pthread_mutex_t mtx;
static pthread_once_t mtx_once = PTHREAD_ONCE_INIT;
static inode **tab;
static uint32_t ntab = 1, captab;
static uint32_t wflags;                 /* InFlags of the WriteToString running */
static const wchar16 undefW[] = { 0x2026, 0 };
HIDDEN intp_writer intp_writers[K_KINDS];

static void mtx_init(void)
{
    pthread_mutexattr_t a;
    pthread_mutexattr_init(&a);
    pthread_mutexattr_settype(&a, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(&mtx, &a);
}
HIDDEN void intp_lock(void) { pthread_once(&mtx_once, mtx_init); pthread_mutex_lock(&mtx); }
HIDDEN void intp_unlock(void) { pthread_mutex_unlock(&mtx); }

HIDDEN inode *intp_node(uint32_t id)
{
    intp_lock();
    inode *n = id && id < ntab ? tab[id] : NULL;
    intp_unlock();
    return n;
}

HIDDEN inode *intp_new(uint32_t kind, uint32_t nattr)
{
    inode *n = calloc(1, sizeof *n);
    n->kind = kind;
    n->nattr = nattr;
    n->attr = calloc(nattr + 1, sizeof *n->attr);
    n->attr8 = calloc(nattr + 1, sizeof *n->attr8);
    intp_lock();
    if (ntab >= captab) { captab = captab ? captab * 2 : 256; tab = realloc(tab, captab * sizeof *tab); }
    n->id = ntab++;
    tab[n->id] = n;
    intp_unlock();
    return n;
}

static void free_tree(inode *n)
{
    for (ipos *p = n->head, *q; p; p = q) {
        q = p->next;
        inode *c = intp_node(p->child);
        if (c) free_tree(c);
        free(p);
    }
    for (uint32_t i = 0; i < n->nattr; i++) { free(n->attr[i]); free(n->attr8[i]); }
    free(n->attr); free(n->attr8); free(n->name); free(n->comment); free(n->text); free(n->text8);
    intp_lock();
    tab[n->id] = NULL;
    intp_unlock();
    free(n);
}

HIDDEN void intp_delete(uint32_t id)
{
    inode *n = intp_node(id), *par;
    if (!n) return;
    if ((par = intp_node(n->parent)))
        for (ipos *p = par->head; p; p = p->next)
            if (p->child == id) { intp_remove(par, p); break; }
    free_tree(n);
}

static wchar16 *w16dup(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = (w16len(s) + 1) * sizeof *s;
    return memcpy(malloc(n), s, n);
}

HIDDEN uint32_t intp_copy(uint32_t id)
{
    inode *n = intp_node(id);
    if (!n) return 0;
    inode *c = intp_new(n->kind, n->nattr);
    for (uint32_t i = 0; i < n->nattr; i++) c->attr[i] = w16dup(n->attr[i]);
    c->name = w16dup(n->name);
    c->comment = w16dup(n->comment);
    for (ipos *p = n->head; p; p = p->next) intp_append(c, intp_copy(p->child));
    return c->id;
}

HIDDEN int intp_set(inode *n, uint32_t i, const wchar16 *v)
{
    if (!n || i >= n->nattr) return 0;
    free(n->attr[i]); free(n->attr8[i]);
    n->attr8[i] = NULL;
    n->attr[i] = v && !(v[0] == 0x2026 && !v[1]) ? w16dup(v) : NULL;
    return 1;
}

HIDDEN int intp_set8(inode *n, uint32_t i, const char *v)
{
    wchar16 *w = utf8_to_w16(v);
    int r = intp_set(n, i, w);
    free(w);
    return r;
}

HIDDEN char *intp_get8(inode *n, uint32_t i)
{
    if (!n || i >= n->nattr || !n->attr[i]) return NULL;
    if (!n->attr8[i]) n->attr8[i] = w16_to_utf8(n->attr[i]);
    return n->attr8[i];
}

HIDDEN void intp_set_name8(inode *n, const char *name, const char *comment)
{
    free(n->name); free(n->comment);
    n->name = utf8_to_w16(name);
    n->comment = utf8_to_w16(comment);
}

/* After a change of ruler: the row template (item 0 of the body of the BPac holding it) made anew,
 * as wide as the ruler. */
static void fit_template(inode *ruler)
{
    inode *f = intp_node(ruler->parent), *body = f && f->kind == K_BPAC ? intp_node(f->tail->child) : NULL;
    if (!body || body->kind != K_BODY) return;
    if (body->head) intp_delete(body->head->child);
    intp_insert(body, NULL, 0, intp_new(K_OBJECT, ruler->count + 3)->id);
}

HIDDEN ipos *intp_insert(inode *list, ipos *pos, int before, uint32_t child)
{
    inode *c = intp_node(child);
    if (!list || !c) return NULL;
    inode *par = intp_node(c->parent);
    for (ipos *p = par ? par->head : NULL; p; p = p->next)  /* leaves its old list first */
        if (p->child == child) { intp_remove(par, p); break; }
    ipos *q = calloc(1, sizeof *q);
    q->child = child;
    c->parent = list->id;
    if (before) { q->next = pos; q->prev = pos ? pos->prev : list->tail; }
    else { q->prev = pos; q->next = pos ? pos->next : list->head; }
    if (q->prev) q->prev->next = q; else list->head = q;
    if (q->next) q->next->prev = q; else list->tail = q;
    list->count++;
    if (list->kind == K_RULER) fit_template(list);
    return q;
}

HIDDEN ipos *intp_append(inode *list, uint32_t child) { return intp_insert(list, NULL, 1, child); }

HIDDEN void intp_remove(inode *list, ipos *pos)
{
    if (!list || !pos) return;
    if (pos->prev) pos->prev->next = pos->next; else list->head = pos->next;
    if (pos->next) pos->next->prev = pos->prev; else list->tail = pos->prev;
    if (list->cursor == pos) list->cursor = pos->next;
    inode *c = intp_node(pos->child);
    if (c) c->parent = 0;
    list->count--;
    free(pos);
    if (list->kind == K_RULER) fit_template(list);
}

HIDDEN ipos *intp_at(inode *list, uint32_t index)
{
    ipos *p = list ? list->head : NULL;
    while (p && index--) p = p->next;
    return p;
}

HIDDEN int w16ieq(const wchar16 *a, const wchar16 *b)
{
    if (!a || !b) return a == b;
    for (; *a && *b; a++, b++)
        if (*a != *b && !(*a < 128 && *b < 128 && tolower(*a) == tolower(*b))) return 0;
    return *a == *b;
}

HIDDEN ipos *intp_find(inode *list, const wchar16 *name)
{
    for (ipos *p = list ? list->head : NULL; p; p = p->next) {
        inode *c = intp_node(p->child);
        if (c && w16ieq(list->kind == K_BODY && c->nattr >= 2 ? c->attr[c->nattr - 2] : c->nattr && !c->head ? c->attr[0] : c->name, name))
            return p;
    }
    return NULL;
}

/* ---- text ---- */

HIDDEN char *intp_read_file(const char *path)
{
    FILE *f = path ? fopen(path, "rb") : NULL;
    if (!f) return NULL;
    size_t n = 0, cap = 4096, r;
    unsigned char *b = malloc(cap);
    while ((r = fread(b + n, 1, cap - n - 2, f)) > 0) { n += r; if (cap - n < 4096) b = realloc(b, cap *= 2); }
    fclose(f);
    b[n] = b[n + 1] = 0;
    char *out;
    if (n >= 2 && b[0] == 0xFF && b[1] == 0xFE) {
        wchar16 *w = malloc(n);
        memcpy(w, b + 2, n - 2);
        w[(n - 2) / 2] = 0;
        out = w16_to_utf8(w);
        free(w);
    } else {
        size_t s = n >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0, i = s;
        while (i < n) {                              /* valid UTF-8? */
            int k = b[i] < 0x80 ? 1 : (b[i] & 0xE0) == 0xC0 ? 2 : (b[i] & 0xF0) == 0xE0 ? 3 : (b[i] & 0xF8) == 0xF0 ? 4 : 0;
            if (!k || i + k > n) break;
            for (int j = 1; j < k; j++) if ((b[i + j] & 0xC0) != 0x80) k = 0;
            if (!k) break;
            i += k;
        }
        if (i >= n) out = strdup((char *)b + s);
        else {                                       /* ISO-8859-1 */
            out = malloc(n * 2 + 1);
            size_t o = 0;
            for (i = 0; i < n; i++)
                if (b[i] < 0x80) out[o++] = b[i];
                else { out[o++] = 0xC0 | (b[i] >> 6); out[o++] = 0x80 | (b[i] & 0x3F); }
            out[o] = 0;
        }
    }
    free(b);
    return out;
}

static __thread char *last_line;        /* a copy of the line intp_line gave last on the thread */

HIDDEN char *intp_line(char **cur)
{
    char *s = *cur, *e;
    if (!s || !*s) return NULL;
    e = s + strcspn(s, "\r\n");
    *cur = *e == '\r' && e[1] == '\n' ? e + 2 : *e ? e + 1 : e;
    *e = 0;
    free(last_line);
    last_line = strdup(s);
    return s;
}

HIDDEN void intp_error(intp_err *err, int at_line, const char *msg)
{
    if (!err) return;
    wchar16 *l = utf8_to_w16(at_line ? last_line : NULL), *m = utf8_to_w16(msg);
    if (l) err->SetCurrentLine(l);
    err->PutError(m, INTP_ERROR);
    free(l); free(m);
}

HIDDEN int intp_tokens(char *line, char **tok, int max, char **comment)
{
    int n = 0;
    char *p = line;
    *comment = NULL;
    for (;;) {
        while (*p == ' ' || *p == '\t') p++;
        if (!*p) break;
        if (*p == ';') { *comment = p + 1; break; }
        char *t = p, *o = p, stop = 0;
        int quoted = *p == '"';
        if (quoted) {
            for (p++; *p; p++) {
                if (*p == '"') { if (p[1] == '"') p++; else { p++; break; } }
                *o++ = *p;
            }
        } else {
            while (*p && *p != ' ' && *p != '\t' && *p != ';') p++;
            o = p;
        }
        stop = *p;
        if (*p) p++;
        *o = 0;
        if (!quoted && (!strcmp(t, "...") || !strcmp(t, UNDEF8))) t = NULL;
        if (n < max) tok[n++] = t;
        if (stop == ';') { *comment = p; break; }
    }
    if (*comment) {
        char *c = *comment, *e;
        while (*c == ' ' || *c == '\t') c++;
        for (e = c + strlen(c); e > c && (e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
        *comment = c;
    }
    return n;
}

HIDDEN void ibuf_add(ibuf *b, const char *s)
{
    size_t k = strlen(s);
    if (b->n + k + 1 > b->cap) { b->cap = (b->n + k + 1) * 2; b->s = realloc(b->s, b->cap); }
    memcpy(b->s + b->n, s, k + 1);
    b->n += k;
}

HIDDEN void ibuf_tok(ibuf *b, const char *v)
{
    if (!v) { ibuf_add(b, "..."); return; }
    if (*v && !strpbrk(v, " \t\";\r\n") && *v != '[' && strcmp(v, "...") && strcmp(v, UNDEF8)) { ibuf_add(b, v); return; }
    ibuf_add(b, "\"");
    for (const char *p = v; *p; p++) {
        char c[3] = { *p, *p == '"' ? '"' : 0, 0 };
        ibuf_add(b, c);
    }
    ibuf_add(b, "\"");
}

/* ---- writers ---- */

HIDDEN void intp_write_line(inode *o, uint32_t from, uint32_t to, uint32_t comment, ibuf *b)
{
    for (uint32_t i = from; i < to; i++) { if (i > from) ibuf_add(b, " "); ibuf_tok(b, intp_get8(o, i)); }
    char *c = intp_get8(o, comment);
    if (c) { ibuf_add(b, " ; "); ibuf_add(b, c); }
    ibuf_add(b, "\n");
}

static void write_object(inode *n, ibuf *b) { intp_write_line(n, 0, n->nattr, n->nattr, b); }

static void write_list(inode *n, ibuf *b)
{
    for (ipos *p = n->head; p; p = p->next) {
        inode *c = intp_node(p->child);
        if (c && intp_writers[c->kind]) intp_writers[c->kind](c, b);
    }
}

static void write_section(inode *n, ibuf *b)
{
    if (!(wflags & NoSectionInfo)) {
        char *s = w16_to_utf8(n->name);
        ibuf_add(b, "["); ibuf_add(b, s); ibuf_add(b, "]\n");
        free(s);
    }
}

static void write_file(inode *n, ibuf *b) { wflags &= ~NoSectionInfo; write_section(n, b); write_list(n, b); }
static void write_header(inode *n, ibuf *b) { for (ipos *p = n->head; p; p = p->next) intp_write_line(intp_node(p->child), 0, 2, 2, b); }
static void write_ruler(inode *n, ibuf *b) { write_section(n, b); write_header(n, b); }

static void write_body(inode *n, ibuf *b)
{
    write_section(n, b);
    for (ipos *p = n->head ? n->head->next : NULL; p; p = p->next) {   /* item 0: the row template */
        inode *r = intp_node(p->child);
        if (r && r->nattr >= 2) intp_write_line(r, 0, r->nattr - 1, r->nattr - 1, b);
    }
}

static void write_vars(inode *n, ibuf *b)
{
    inode *f = intp_node(n->parent);
    int text = f && f->kind == K_TEXT;
    write_section(n, b);
    for (ipos *p = n->head; p; p = p->next) {
        inode *v = intp_node(p->child);
        if (!v || v->nattr < 6) continue;
        static const uint32_t cols[] = { 0, 3, 4, 5, 1 };   /* name, type, cell, length, value */
        for (int i = 0; i < 5; i++) {
            if (text && i == 1) continue;
            if (i) ibuf_add(b, " ");
            ibuf_tok(b, intp_get8(v, cols[i]));
        }
        intp_write_line(v, 0, 0, 2, b);
    }
}

static void write_cmdline(inode *n, ibuf *b)
{
    for (ipos *p = n->head; p; p = p->next) {
        inode *o = intp_node(p->child);
        char *name = intp_get8(o, 0), *arg = intp_get8(o, 1);
        if (p != n->head) ibuf_add(b, " ");
        if (name && *name) { ibuf_add(b, "/"); ibuf_add(b, name); ibuf_add(b, "="); }
        if (arg && strpbrk(arg, " \t")) { ibuf_add(b, "\""); ibuf_add(b, arg); ibuf_add(b, "\""); }
        else ibuf_add(b, arg ? arg : "");
    }
}

__attribute__((constructor)) static void init_writers(void)
{
    intp_writers[K_OBJECT] = write_object;
    intp_writers[K_LIST] = write_list;
    intp_writers[K_BPAC] = intp_writers[K_VPAC] = intp_writers[K_TEXT] = write_file;
    intp_writers[K_HEADER] = write_header;
    intp_writers[K_RULER] = write_ruler;
    intp_writers[K_BODY] = write_body;
    intp_writers[K_VARLIST] = write_vars;
    intp_writers[K_CMDLINE] = write_cmdline;
}

/* The text the node writes (UTF-8, to be freed), NULL if it has none. */
static char *written(inode *n, uint32_t flags)
{
    if (!n || !intp_writers[n->kind]) return NULL;
    ibuf b = { 0 };
    ibuf_add(&b, "");
    intp_lock();
    wflags = flags;
    intp_writers[n->kind](n, &b);
    intp_unlock();
    return b.s;
}

/* The node's text (UTF-8 in text8, UTF-16 in text); 0 if it has none. */
static int write_node(uint32_t h, uint32_t flags)
{
    inode *n = intp_node(h);
    char *s = written(n, flags);
    if (!s) return 0;
    free(n->text8); free(n->text);
    n->text8 = s;
    n->text = utf8_to_w16(s);
    return 1;
}

/* ---- list and object exports ---- */

static uint32_t get_next(uint32_t h, ipos **pp)
{
    inode *n = intp_node(h);
    ipos *p = !n ? NULL : pp ? *pp : n->cursor;
    if (!p) return 0;
    if (pp) *pp = p->next; else n->cursor = p->next;
    return p->child;
}
uint32_t EXOintpGetNextIntpHandle(uint32_t h, ipos **pp) { return get_next(h, pp); }
uint32_t EXOintpGetNextIntpObject(uint32_t h, ipos **pp) { return get_next(h, pp); }

ipos *EXOintpSetIntpHandlePos(uint32_t h, uint16_t index)
{
    inode *n = intp_node(h);
    return n ? n->cursor = intp_at(n, index) : NULL;
}

int EXOintpResetIntpHandlePos(uint32_t h, uint32_t flags, uint32_t *out)
{
    inode *n = intp_node(h);
    if (!n) return 0;
    n->cursor = n->head;
    return 1;
}

static uint32_t at(uint32_t h, ipos *pos) { return intp_node(h) && pos ? pos->child : 0; }
uint32_t EXOintpGetIntpHandleAt(uint32_t h, ipos *pos) { return at(h, pos); }
uint32_t EXOintpGetIntpObjectAt(uint32_t h, ipos *pos) { return at(h, pos); }

uint32_t EXOintpGetIntpObjectByNum(uint32_t h, uint16_t index, ipos **pp)
{
    ipos *p = intp_at(intp_node(h), index);
    if (pp) *pp = p;
    return p ? p->child : 0;
}

static uint32_t by_name(uint32_t h, const wchar16 *name, ipos **pp)
{
    ipos *p = intp_find(intp_node(h), name);
    if (pp) *pp = p;
    return p ? p->child : 0;
}
uint32_t EXOintpGetIntpObjectByNameW(uint32_t h, const wchar16 *name, ipos **pp) { return by_name(h, name, pp); }

ipos *EXOintpInsertIntpHandleAfter(uint32_t h, ipos *pos, uint32_t c) { return intp_insert(intp_node(h), pos, 0, c); }
ipos *EXOintpInsertIntpHandleBefore(uint32_t h, ipos *pos, uint32_t c) { return intp_insert(intp_node(h), pos, 1, c); }
ipos *EXOintpInsertIntpHandleLast(uint32_t h, uint32_t c) { return intp_insert(intp_node(h), NULL, 1, c); }
ipos *EXOintpInsertIntpHandleFirst(uint32_t h, uint32_t c) { return intp_insert(intp_node(h), NULL, 0, c); }
ipos *EXOintpInsertIntpObjectAfter(uint32_t h, ipos *pos, uint32_t c) { return intp_insert(intp_node(h), pos, 0, c); }
ipos *EXOintpInsertIntpObjectBefore(uint32_t h, ipos *pos, uint32_t c) { return intp_insert(intp_node(h), pos, 1, c); }
ipos *EXOintpInsertIntpObjectLast(uint32_t h, uint32_t c) { return intp_insert(intp_node(h), NULL, 1, c); }
ipos *EXOintpInsertIntpObjectFirst(uint32_t h, uint32_t c) { return intp_insert(intp_node(h), NULL, 0, c); }

int EXOintpRemoveAt(uint32_t h, ipos *pos)
{
    inode *n = intp_node(h);
    if (!n || !pos) return 0;
    intp_remove(n, pos);
    return 1;
}

uint32_t EXOintpCopyIntpHandle(uint32_t h, uint32_t flags, uint32_t *out, char *name) { return intp_copy(h); }
uint32_t EXOintpCopyIntpObject(uint32_t h, uint32_t flags, uint32_t *out, char *name) { return intp_copy(h); }
void EXOintpDeleteIntpHandle(uint32_t *ph) { if (ph) { intp_delete(*ph); *ph = 0; } }
void EXOintpDeleteIntpObject(uint32_t *ph) { if (ph) { intp_delete(*ph); *ph = 0; } }

int EXOintpGetIntpHandleSize(uint32_t h) { inode *n = intp_node(h); return n ? (int)n->count : 0; }
int EXOintpGetIntpObjectSize(uint32_t h) { inode *n = intp_node(h); return n ? (int)n->nattr : 0; }
uint32_t EXOintpNewIntpObject(uint16_t nattr) { return intp_new(K_OBJECT, nattr)->id; }

wchar16 *EXOintpGetAttributeByNumW(uint32_t h, uint16_t i)
{
    inode *n = intp_node(h);
    return n && i < n->nattr ? n->attr[i] : NULL;
}
char *EXOintpGetAttributeByNum(uint32_t h, uint16_t i) { return intp_get8(intp_node(h), i); }
int EXOintpSetAttributeAtW(uint32_t h, uint16_t i, const wchar16 *v) { return intp_set(intp_node(h), i, v); }

/* WriteToString: the text, or "…" (NULL for the UTF-8 one) when the item can't be written. */
wchar16 *EXOintpWriteToStringExW(uint32_t h, uint32_t flags, uint32_t *out, wchar16 *name)
{
    if (write_node(h, flags)) return intp_node(h)->text;
    if (out) *out |= INTP_ERROR;
    return (wchar16 *)undefW;
}
wchar16 *EXOintpWriteToStringW(uint32_t h) { return EXOintpWriteToStringExW(h, 0, NULL, NULL); }
char *EXOintpWriteToString(uint32_t h) { return write_node(h, 0) ? intp_node(h)->text8 : NULL; }

/* The checks look at all the text the item writes, comments included. */
int16_t EXOintpIs7bitAscii(uint32_t h, uint32_t flags, uint32_t *out)
{
    char *s = written(intp_node(h), 0), *p = s;
    while (p && *p && !(*p & 0x80)) p++;
    int r = !p || !*p;
    free(s);
    return r;
}

/* Converted by iconv: 65001 as UTF-8, 1200 and 1201 as UTF-16LE and BE, code page n as CPn; one
 * iconv does not know is IntpError. */
int16_t EXOintpIsConvertableToCodepage(uint32_t h, uint32_t cp, uint32_t flags, uint32_t *out)
{
    char to[16], buf[1024], *s = written(intp_node(h), 0), *in = s, *o;
    size_t inl = s ? strlen(s) : 0, ol, r = 0;
    snprintf(to, sizeof to, cp == 65001 ? "UTF-8" : cp == 1200 ? "UTF-16LE" : cp == 1201 ? "UTF-16BE" : "CP%u", cp);
    iconv_t cd = iconv_open(to, "UTF-8");
    if (cd == (iconv_t)-1 && out) *out |= INTP_ERROR;
    if (cd != (iconv_t)-1) {
        do { o = buf; ol = sizeof buf; r = iconv(cd, &in, &inl, &o, &ol); } while (r == (size_t)-1 && errno == E2BIG);
        iconv_close(cd);
    }
    free(s);
    return cd != (iconv_t)-1 && r != (size_t)-1;
}

uint8_t eistrcmpeq(const wchar16 *a, const wchar16 *b) { return (uint8_t)w16ieq(a, b); }

/* ---- command line ---- */

int EXOintpReadCmdLineStringExW(const wchar16 *line, uint32_t *ph, uint32_t flags, uint32_t *out, wchar16 *name, intp_err *err)
{
    char *s = w16_to_utf8(line), *p = s, *buf = malloc(s ? strlen(s) + 1 : 1);
    if (!s) { free(buf); if (out) *out |= INTP_ERROR; intp_error(err, 0, "no command line"); return 0; }
    inode *cl = intp_new(K_CMDLINE, 0);
    for (;;) {
        while (*p == ' ' || *p == '\t') p++;
        if (!*p) break;
        int inq = 0, depth = 0;
        size_t o = 0;
        for (; *p && (inq || depth || (*p != ' ' && *p != '\t')); p++) {
            if (*p == '"') { inq = !inq; continue; }
            if (!inq && *p == '(') depth++;
            if (!inq && *p == ')' && depth) depth--;
            buf[o++] = *p;
        }
        buf[o] = 0;
        char *t = buf + (*buf == '/' || *buf == '-'), *e = t;
        while (isalnum((unsigned char)*e) || *e == '_') e++;
        inode *prm = intp_new(K_OBJECT, 2);
        if (e > t && *e == '=') { *e = 0; intp_set8(prm, 0, t); intp_set8(prm, 1, e + 1); }
        else { intp_set8(prm, 0, ""); intp_set8(prm, 1, buf); }
        intp_append(cl, prm->id);
    }
    free(s); free(buf);
    *ph = cl->id;
    return 1;
}

/* ---- EXOL data files ---- */

static inode *new_list(uint32_t kind, const char *name)
{
    inode *n = intp_new(kind, 0);
    intp_set_name8(n, name, NULL);
    return n;
}

/* A new EXOL file of the given kind with its empty sections; a BPac body holds the row template. */
static inode *new_exol(const char *kind)
{
    uint32_t k = !strcmp(kind, "BPac") ? K_BPAC : !strcmp(kind, "VPac") ? K_VPAC : !strcmp(kind, "Text") ? K_TEXT : K_KINDS;
    if (k == K_KINDS) return NULL;
    inode *f = new_list(k, kind);
    intp_append(f, new_list(K_HEADER, "Header")->id);
    if (k == K_BPAC) {
        intp_append(f, new_list(K_RULER, "Ruler")->id);
        inode *body = new_list(K_BODY, "Body");
        intp_append(body, intp_new(K_OBJECT, 3)->id);
        intp_append(f, body->id);
    } else
        intp_append(f, new_list(K_VARLIST, "Variables")->id);
    return f;
}

uint32_t EXOintpNewEXOLIntpHandle(const char *kind, uint32_t flags, uint32_t *out, const char *name)
{
    inode *f = kind ? new_exol(kind) : NULL;
    if (!f && out) *out |= INTP_ERROR;
    return f ? f->id : 0;
}

uint32_t EXOintpNewEXOLHeadParam(const char *name, const char *value)
{
    inode *o = intp_new(K_OBJECT, 2);
    intp_set8(o, 0, name);
    intp_set8(o, 1, value);
    return o->id;
}

/* A variable [name, value, comment, type, cell, string length]; strlen below 0 is undefined. */
uint32_t EXOintpNewEXOLVarDef(const char *name, const char *value, const char *comment, const char *type, int strlen_)
{
    char len[16];
    inode *o = intp_new(K_OBJECT, 6);
    intp_set8(o, 0, name); intp_set8(o, 1, value); intp_set8(o, 2, comment); intp_set8(o, 3, type);
    snprintf(len, sizeof len, "%d", strlen_);
    intp_set8(o, 5, strlen_ >= 0 ? len : NULL);
    return o->id;
}

int EXOintpGetEXOLSectionNameW(uint32_t h, wchar16 **name)
{
    inode *n = intp_node(h);
    if (name) *name = n ? n->name : NULL;
    return n && n->name;
}

/* One [Variables] line: name [type] cell strlen value ; comment. */
static int read_var(inode *vars, int text, char **t, int nt, char *comment, uint32_t flags)
{
    if (nt < 4 - text) return 0;
    char *name = t[0], *type = text ? "$" : t[1], *cell = t[2 - text], *len = t[3 - text], *value = nt > 4 - text ? t[4 - text] : NULL;
    char *br = name ? strchr(name, '[') : NULL, elem[512];
    long count = 1, c0 = cell ? strtol(cell, NULL, 10) : -1;
    if (!name || !type) return 0;
    if (br && !(flags & DoNotExpandArrays)) {
        count = strtol(br + 1, NULL, 10);
        *br = 0;
        if (count < 1) return 0;
    }
    for (long i = 0; i < count; i++) {
        char cs[24];
        snprintf(elem, sizeof elem, br && !(flags & DoNotExpandArrays) ? "%s(%ld)" : "%s", name, i);
        snprintf(cs, sizeof cs, "%ld", c0 + i);
        inode *v = intp_new(K_OBJECT, 6);
        intp_set8(v, 0, elem); intp_set8(v, 3, type); intp_set8(v, 4, cell ? cs : NULL); intp_set8(v, 5, len);
        if (i == 0) { intp_set8(v, 1, value); intp_set8(v, 2, comment); }
        intp_append(vars, v->id);
    }
    return 1;
}

static inode *read_exol(char *text, uint32_t flags, intp_err *err)
{
    char *cur = text, *l, *t[64], *comment;
    inode *f = NULL, *sec = NULL, *ruler = NULL;
    while ((l = intp_line(&cur))) {
        char *s = l + strspn(l, " \t");
        if (!*s || *s == ';') continue;
        if (*s == '[') {
            char *e = strchr(s, ']');
            if (!e) goto bad;
            *e = 0;
            if (!f) { if (!(f = new_exol(s + 1))) goto bad; sec = intp_node(f->head->child); continue; }
            wchar16 *w = utf8_to_w16(s + 1);
            ipos *p = f->head->next ? intp_find(f, w) : NULL;
            free(w);
            if (!p) goto bad;
            sec = intp_node(p->child);
            if (sec->kind == K_RULER) ruler = sec;
            continue;
        }
        if (!f) goto bad;
        int nt = intp_tokens(s, t, 64, &comment);
        if (sec->kind == K_HEADER || sec->kind == K_RULER) {
            if (nt < 1 || !t[0]) goto bad;
            inode *o = intp_new(K_OBJECT, 2);
            intp_set8(o, 0, t[0]);
            intp_set8(o, 1, nt > 1 ? t[1] : NULL);
            intp_append(sec, o->id);
        } else if (sec->kind == K_BODY) {
            uint32_t k = ruler ? ruler->count : 0;
            inode *r = intp_new(K_OBJECT, k + 3);
            for (int i = 0; i < nt && i < (int)k + 2; i++) intp_set8(r, i, t[i]);
            intp_set8(r, k + 2, comment);
            intp_append(sec, r->id);
        } else if (!read_var(sec, f->kind == K_TEXT, t, nt, comment, flags))
            goto bad;
    }
    if (f) return f;
bad:
    if (f) intp_delete(f->id);
    intp_error(err, l != NULL, l ? "not a line of this EXOL data file" : "no [BPac], [VPac] or [Text] line");
    return NULL;
}

HIDDEN int intp_finish(inode *n, uint32_t *ph, uint32_t *out)
{
    if (ph) *ph = n ? n->id : 0;
    if (!n && out) *out |= INTP_ERROR;
    return n != NULL;
}

int EXOintpOpenReadEXOLDataFileEx(const char *file, uint32_t *ph, uint32_t flags, uint32_t *out, const char *name, intp_err *err)
{
    char *text = intp_read_file(file);
    inode *f = text ? read_exol(text, flags, err) : NULL;
    if (!text) intp_error(err, 0, "the file can't be read");
    free(text);
    return intp_finish(f, ph, out);
}
