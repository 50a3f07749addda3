/* Stand-in for the maker's EXOintp.dll: control directories (SOLVEREN.EXOintp1.CtrlDir;
 * Create.OpenReadCtrlDirFile): EXOintpOpenReadModDirFileExW and the writer of control directories.
 *
 * A control directory is a list (K_CTRLDIR) of controllers [0 name, 1 PLA, 2 ELA, 3 comment,
 * 4 title, 5 model]. Its text holds one controller a line in the tokens of intp.c (blanks
 * separate, double quotes keep blanks, ... is undefined, ';' starts the comment):
 *     ; name    PLA ELA title            model
 *     Boiler1   1   2   "Boiler house"   EXO4   ; north wing
 * A line without exactly these five tokens, or whose PLA or ELA is neither a decimal number nor
 * undefined, is a parse error: the read fails with IntpError in OutFlags. A file that does not
 * exist: see readers.h. Writing gives the same lines. */
#include "readers.h"

/* A decimal number or undefined. */
static int number(const char *s)
{
    if (s && !*s) return 0;
    for (; s && *s; s++) if (*s < '0' || *s > '9') return 0;
    return 1;
}

static const int col[] = { 0, 1, 2, 4, 5 };            /* a line's tokens: name PLA ELA title model */

static inode *parse(char *text, intp_err *err)
{
    inode *dir = intp_new(K_CTRLDIR, 0);
    char *cur = text, *l, *t[6], *c;
    while ((l = intp_line(&cur))) {
        char *s = trim(l);
        if (!*s || *s == ';') continue;
        if (intp_tokens(s, t, 6, &c) != 5 || !number(t[1]) || !number(t[2])) {
            intp_error(err, 1, "not a controller line: name PLA ELA title model");
            intp_delete(dir->id);
            return NULL;
        }
        inode *o = intp_new(K_OBJECT, 6);
        for (int i = 0; i < 5; i++) intp_set8(o, col[i], t[i]);
        intp_set8(o, 3, c);
        intp_append(dir, o->id);
    }
    return dir;
}

int EXOintpOpenReadModDirFileExW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t *out, const wchar16 *name, intp_err *err)
{
    char *t = read_pathW(file, flags);
    inode *n = t ? parse(t, err) : NULL;
    if (!t) intp_error(err, 0, "the file can't be read");
    free(t);
    return intp_finish(n, ph, out);
}

static void write_ctrldir(inode *n, ibuf *b)
{
    for (ipos *p = n->head; p; p = p->next) {
        inode *o = intp_node(p->child);
        for (int i = 0; i < 5; i++) {
            if (i) ibuf_add(b, " ");
            ibuf_tok(b, intp_get8(o, col[i]));
        }
        intp_write_line(o, 0, 0, 3, b);
    }
}

__attribute__((constructor)) static void init_ctrldir(void) { intp_writers[K_CTRLDIR] = write_ctrldir; }
