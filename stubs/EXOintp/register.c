/* Stand-in for the maker's EXOintp.dll: EXOL registers (SOLVEREN.EXOintp1.EXOLRegister;
 * Create.OpenReadEXOLRegisterFile, ReadEXOLRegisterString, ReadEXOLRegisterFile):
 * EXOintpOpenReadLoadMdlFileW, EXOintpReadLoadMdlStringW, EXOintpReadLoadMdlFileW and the writer of
 * registers and their sections.
 *
 * A register is a list (K_REGISTER) of sections (K_REGSECTION, with a name), each a list of files
 * [0 file name, 1 switches, 2 comment]. Its text, in the tokens of intp.c (blanks separate, double
 * quotes keep blanks, ... is undefined, ';' starts the comment; lines starting with ';' are skipped):
 *     [Controller]
 *     Setup.dpe   "/A /B"   ; settings
 *     Alarm.dpe
 * A section line is [name]; a file line holds the file name and its switches (missing: undefined)
 * and the comment. A file line before the first section, a file line of more than two tokens or a
 * section line without ']' is a parse error: the read fails with IntpError in OutFlags. A file that
 * does not exist: see readers.h. Writing gives the same lines, a blank line between sections. */
#include "readers.h"

static inode *parse(char *text, intp_err *err)
{
    inode *reg = intp_new(K_REGISTER, 0), *sec = NULL;
    char *cur = text, *l, *t[3], *c, *name;
    while ((l = intp_line(&cur))) {
        char *s = trim(l);
        int nt;
        if (!*s || *s == ';') continue;
        if (*s == '[') {
            if (!section_line(s, &name, &c)) goto bad;
            sec = intp_new(K_REGSECTION, 0);
            intp_set_name8(sec, name, NULL);
            intp_append(reg, sec->id);
            continue;
        }
        if (!sec || (nt = intp_tokens(s, t, 3, &c)) > 2 || !t[0]) goto bad;
        inode *f = intp_new(K_OBJECT, 3);
        intp_set8(f, 0, t[0]);
        intp_set8(f, 1, nt > 1 ? t[1] : NULL);
        intp_set8(f, 2, c);
        intp_append(sec, f->id);
    }
    return reg;
bad:
    intp_error(err, 1, "not a register line: [section] or file [switches]");
    intp_delete(reg->id);
    return NULL;
}

static int16_t read_text(char *t, uint32_t *ph, uint32_t *out, intp_err *err)
{
    inode *n = t ? parse(t, err) : NULL;
    if (!t) intp_error(err, 0, "the file can't be read");
    free(t);
    return intp_finish(n, ph, out);
}

int16_t EXOintpOpenReadLoadMdlFileW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t *out, const wchar16 *name, intp_err *err)
{
    return read_text(read_pathW(file, flags), ph, out, err);
}

int16_t EXOintpReadLoadMdlStringW(const wchar16 *s, uint32_t *ph, uint32_t flags, uint32_t *out, const wchar16 *name, intp_err *err)
{
    return read_text(w16_to_utf8(s), ph, out, err);
}

int16_t EXOintpReadLoadMdlFileW(void *fh, uint32_t *ph, uint32_t flags, uint32_t *out, const wchar16 *name, intp_err *err)
{
    return read_text(read_exofile(fh, flags), ph, out, err);
}

static void write_regsection(inode *n, ibuf *b)
{
    char *s = w16_to_utf8(n->name);
    ibuf_add(b, "[");
    ibuf_add(b, s ? s : "...");
    ibuf_add(b, "]\n");
    free(s);
    for (ipos *p = n->head; p; p = p->next) {
        intp_write_line(intp_node(p->child), 0, 2, 2, b);
    }
}

static void write_register(inode *n, ibuf *b)
{
    for (ipos *p = n->head; p; p = p->next) {
        if (p != n->head) ibuf_add(b, "\n");
        write_regsection(intp_node(p->child), b);
    }
}

__attribute__((constructor)) static void init_register(void)
{
    intp_writers[K_REGISTER] = write_register;
    intp_writers[K_REGSECTION] = write_regsection;
}
