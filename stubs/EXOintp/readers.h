/* Steps shared by the stand-in's readers of profiles, control directories and registers
 * (profile.c, ctrldir.c, register.c): where the text comes from, a missing file, section lines.
 * A read that fails tells its err why (intp_error): the broken line and a message, or that the
 * file can't be read. */
#ifndef READERS_H
#define READERS_H
#define _GNU_SOURCE                      /* dladdr */
#include <dlfcn.h>
#include <errno.h>
#include <stdio.h>
#include <sys/stat.h>
#include "intp.h"

#define FileNotExistsMask 0x00C00000u
#define PromptYesNoFileNotExists 0x00400000u

static char *trim(char *s)
{
    char *e;
    while (*s == ' ' || *s == '\t') s++;
    for (e = s + strlen(s); e > s && (e[-1] == ' ' || e[-1] == '\t'); ) *--e = 0;
    return s;
}

/* NULL for the undefined value (... or …). */
static char *undef(char *v) { return v && (!strcmp(v, "...") || !strcmp(v, UNDEF8)) ? NULL : v; }

/* After a section's ']' or a quoted value: nothing, or ';' and the comment (*c, else NULL).
 * 0 for anything else. */
static int tail(char *s, char **c)
{
    s = trim(s);
    *c = *s == ';' ? trim(s + 1) : NULL;
    return !*s || *s == ';';
}

/* A section line "[name] ; comment" (s trimmed, starting with '['): 0 if it is broken. */
static int section_line(char *s, char **name, char **comment)
{
    char *e = strchr(s, ']');
    if (!e || !tail(e + 1, comment)) return 0;
    *e = 0;
    *name = trim(s + 1);
    return 1;
}

/* The text of file path (UTF-8), NULL if it can't be read. A file that does not exist fails under
 * ErrorFileNotExists; under PromptYesNoFileNotExists no one can be asked here, so the read goes on
 * as after a Yes, with an empty text. */
static char *read_path(const char *path, uint32_t flags)
{
    struct stat st;
    char *t = intp_read_file(path);
    if (!t && path && stat(path, &st) != 0 && errno == ENOENT && (flags & FileNotExistsMask) == PromptYesNoFileNotExists)
        t = strdup("");
    return t;
}

static char *read_pathW(const wchar16 *path, uint32_t flags)
{
    char *p = w16_to_utf8(path), *t = read_path(p, flags);
    free(p);
    return t;
}

/* The text of a file EXOfile opened, read through its name (EXOfileGetFileName of the
 * libEXOfile.so beside this library). */
static char *read_exofile(void *fh, uint32_t flags)
{
    Dl_info d;
    char lib[4096];
    if (!fh || !dladdr((void *)read_exofile, &d)) return NULL;
    const char *slash = strrchr(d.dli_fname, '/');
    snprintf(lib, sizeof lib, "%.*slibEXOfile.so", slash ? (int)(slash - d.dli_fname + 1) : 0, d.dli_fname);
    void *h = dlopen(lib, RTLD_NOW);
    const char *(*name)(void *) = h ? (const char *(*)(void *))dlsym(h, "EXOfileGetFileName") : NULL;
    char *t = name ? read_path(name(fh), flags) : NULL;
    if (h) dlclose(h);
    return t;
}
#endif
