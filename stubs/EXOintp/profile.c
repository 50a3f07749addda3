/* Stand-in for the maker's EXOintp.dll: profiles (SOLVEREN.EXOintp1.Profile; Create.OpenReadProfileFile,
 * ReadProfileString, ReadProfileFile): EXOintpOpenReadProfileFileW, EXOintpReadProfileStringExW,
 * EXOintpReadProfileFileEx, the section lists (EXOintpNewSectionList, EXOintpAddSectionInListW,
 * EXOintpDeleteSectionList), EXOintpGetProfileSectionNameW and the writer of profiles and sections.
 *
 * A profile is a list (K_PROFILE) of sections (K_SECTION, with name and comment), each a list of
 * parameters [0 name, 1 value, 2 comment]. Its text is the ordinary INI form:
 *     ; blank lines and lines that start with ';' are skipped
 *     [Network]          ; the section's comment
 *     Port=COM1          ; the parameter's comment
 *     Path="C:\a;b"      (double quotes keep ';', '"' (doubled) and blanks at the ends)
 *     Empty=
 *     Unset=...          (unquoted ... or …: the value is undefined)
 * Names, values and comments are trimmed. A line before the first section other than a comment, a
 * section line without ']', a parameter line without '=' and text after a quoted value other than
 * the comment are parse errors: the read fails with IntpError in OutFlags.
 * With a section list only the sections named in it are read (names ignore case); a listed section
 * the text lacks sets Profile_ErrorSectionNotExists (0x08000000) in OutFlags, and fails the read when
 * InFlags hold that bit too. A file that does not exist: see readers.h. Writing gives the lines
 * above, a blank line between sections. */
#include "readers.h"

#define ErrorSectionNotExists 0x08000000u

static int listed(inode *sl, const char *name)
{
    wchar16 *w = utf8_to_w16(name);
    int r = !sl || intp_find(sl, w);
    free(w);
    return r;
}

static inode *parse(char *text, uint32_t flags, uint32_t hsl, uint32_t *out, intp_err *err)
{
    inode *pr = intp_new(K_PROFILE, 0), *sec = NULL, *sl = intp_node(hsl);
    char *cur = text, *l, *name, *c;
    int seen = 0;
    while ((l = intp_line(&cur))) {
        char *s = trim(l), *v, *eq;
        if (!*s || *s == ';') continue;
        if (*s == '[') {
            if (!section_line(s, &name, &c)) goto bad;
            seen = 1;
            sec = NULL;
            if (listed(sl, name)) {
                sec = intp_new(K_SECTION, 0);
                intp_set_name8(sec, name, c);
                intp_append(pr, sec->id);
            }
            continue;
        }
        if (!seen || !(eq = strchr(s, '='))) goto bad;
        if (!sec) continue;
        *eq = 0;
        v = trim(eq + 1);
        c = NULL;
        if (*v == '"') {
            char *o = v, *p = v + 1;
            for (; *p && (*p != '"' || p[1] == '"'); p++) *o++ = *p == '"' ? *p++ : *p;
            if (!*p || !tail(p + 1, &c)) goto bad;
            *o = 0;
        } else {
            char *sc = strchr(v, ';');
            if (sc) { *sc = 0; c = trim(sc + 1); }
            v = undef(trim(v));
        }
        inode *prm = intp_new(K_OBJECT, 3);
        intp_set8(prm, 0, undef(trim(s)));
        intp_set8(prm, 1, v);
        intp_set8(prm, 2, c);
        intp_append(sec, prm->id);
    }
    for (ipos *p = sl ? sl->head : NULL; p; p = p->next)
        if (!intp_find(pr, intp_node(p->child)->attr[0])) {
            if (out) *out |= ErrorSectionNotExists;
            if (flags & ErrorSectionNotExists) goto bad;
        }
    return pr;
bad:
    intp_error(err, l != NULL, l ? "not a profile line: [section], name=value or ; comment" : "a listed section is missing");
    intp_delete(pr->id);
    return NULL;
}

static int read_text(char *t, uint32_t *ph, uint32_t flags, uint32_t sl, uint32_t *out, intp_err *err)
{
    inode *n = t ? parse(t, flags, sl, out, err) : NULL;
    if (!t) intp_error(err, 0, "the file can't be read");
    free(t);
    return intp_finish(n, ph, out);
}

int EXOintpOpenReadProfileFileW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t sl, uint32_t *out, const wchar16 *name, intp_err *err)
{
    return read_text(read_pathW(file, flags), ph, flags, sl, out, err);
}

int EXOintpReadProfileStringExW(const wchar16 *s, uint32_t *ph, uint32_t flags, uint32_t sl, uint32_t *out, const wchar16 *name, intp_err *err)
{
    return read_text(w16_to_utf8(s), ph, flags, sl, out, err);
}

int EXOintpReadProfileFileEx(void *fh, uint32_t *ph, uint32_t flags, uint32_t sl, uint32_t *out, const char *name, intp_err *err)
{
    return read_text(read_exofile(fh, flags), ph, flags, sl, out, err);
}

uint32_t EXOintpNewSectionList(void) { return intp_new(K_LIST, 0)->id; }

void EXOintpAddSectionInListW(uint32_t sl, const wchar16 *name)
{
    inode *o = intp_new(K_OBJECT, 1);
    intp_set(o, 0, name);
    intp_append(intp_node(sl), o->id);
}

void EXOintpDeleteSectionList(uint32_t *psl) { if (psl) { intp_delete(*psl); *psl = 0; } }

int EXOintpGetProfileSectionNameW(uint32_t h, wchar16 **name, wchar16 **comment)
{
    inode *n = intp_node(h);
    if (name) *name = n ? n->name : NULL;
    if (comment) *comment = n ? n->comment : NULL;
    return n != NULL;
}

/* ---- writer ---- */

/* A value as parse reads it back: plain where it can be, else a token of intp.c (quoted, or ...). */
static void add_value(ibuf *b, const char *v)
{
    size_t k = v ? strlen(v) : 0;
    if (!v || !undef((char *)v) || strpbrk(v, ";\"") || (k && strchr(" \t", *v)) || (k && strchr(" \t", v[k - 1])))
        ibuf_tok(b, v);
    else
        ibuf_add(b, v);
}

static void add_comment(ibuf *b, const char *c)
{
    if (c) { ibuf_add(b, " ; "); ibuf_add(b, c); }
    ibuf_add(b, "\n");
}

static void write_section(inode *n, ibuf *b)
{
    char *s = w16_to_utf8(n->name), *c = w16_to_utf8(n->comment);
    ibuf_add(b, "[");
    ibuf_add(b, s ? s : "...");
    ibuf_add(b, "]");
    add_comment(b, c);
    free(s); free(c);
    for (ipos *p = n->head; p; p = p->next) {
        inode *o = intp_node(p->child);
        char *name = intp_get8(o, 0);
        ibuf_add(b, name ? name : "...");
        ibuf_add(b, "=");
        add_value(b, intp_get8(o, 1));
        add_comment(b, intp_get8(o, 2));
    }
}

static void write_profile(inode *n, ibuf *b)
{
    for (ipos *p = n->head; p; p = p->next) {
        if (p != n->head) ibuf_add(b, "\n");
        write_section(intp_node(p->child), b);
    }
}

__attribute__((constructor)) static void init_profile(void)
{
    intp_writers[K_PROFILE] = write_profile;
    intp_writers[K_SECTION] = write_section;
}
