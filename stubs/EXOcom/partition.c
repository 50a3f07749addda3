/* Stand-in for the partition operations of EXOcom.dll that REPSLoader.Load and Upgrade.Commit send
 * through the comm block (answered via ctl_extra_msg, controller.h; integers little-endian):
 *   [203][1][part][synt][sem][reserved u32][created u32][name UTF-8][0][extra header bytes]
 *        makes partition part anew (creates it, or empties and resizes it)
 *   [205][2][part][file u32][offset u32][bytes]
 *        writes a file's bytes at offset; offset 0 starts the file afresh, with no attributes
 *   [203][10 verify | 11 start | 12 check][part]
 *        upgrade from the partition: verify needs a file in it, start a verified partition,
 *        check a started one (reply [1])
 * Other messages are answered as SOLVEREN_IllegalCommand (controller.c).
 * The partition's metadata are lines of its partition.attrs (layout in controller.c):
 *   1 syntactic type, 2 semantic type, 3 reserved size, 4 created (EXOtime seconds),
 *   5 extra header (hex digits), 6 upgrade state (verified, started), 103 name. */
#define _GNU_SOURCE
#include <stdio.h>
#include <dirent.h>
#include <unistd.h>
#include <sys/stat.h>
#include "controller.h"

#define C_CreatePart 1
#define C_WriteFileData 2
#define SOLVEREN_WrongLoadOrder 11

/* Removes the partition's files (remove = 1) or tells whether it holds one. */
static int files(const char *d, int remove)
{
    DIR *dd = opendir(d);
    struct dirent *e;
    char p[PATH_MAX + 256];
    int n = 0;
    while (dd && (e = readdir(dd)))
        if (!strncmp(e->d_name, "file", 4)) {
            n = 1;
            snprintf(p, sizeof p, "%s/%s", d, e->d_name);
            if (remove) unlink(p);
        }
    if (dd) closedir(dd);
    return n;
}

static uint32_t create_part(const crtb *b, char *d, const char *attrs)
{
    const uint8_t *q = b->req;
    char v[2 * 256 + 1];
    size_t n = 0;
    if (b->reqlen < 13) return MODERR(SOLVEREN_ParamIllegal);
    mkdir(d, 0777);
    files(d, 1);
    unlink(attrs);
    snprintf(v, sizeof v, "%u", q[3]); kv_set(attrs, "1", v);
    snprintf(v, sizeof v, "%u", q[4]); kv_set(attrs, "2", v);
    snprintf(v, sizeof v, "%u", get32(q + 5)); kv_set(attrs, "3", v);
    snprintf(v, sizeof v, "%u", get32(q + 9)); kv_set(attrs, "4", v);
    const uint8_t *name = q + 13, *end = memchr(name, 0, b->reqlen - 13);
    if (!end) end = q + b->reqlen;
    for (const uint8_t *x = end + 1; x < q + b->reqlen; x++) n += sprintf(v + n, "%02X", *x);
    v[n] = 0;
    kv_set(attrs, "5", v);
    snprintf(v, sizeof v, "%.*s", (int)(end - name), (const char *)name);
    kv_set(attrs, "103", v);
    return 0;
}

static uint32_t write_file(const crtb *b, const char *d)
{
    const uint8_t *q = b->req;
    char p[PATH_MAX + 32];
    FILE *f;
    if (b->reqlen < 11) return MODERR(SOLVEREN_ParamIllegal);
    uint32_t m = get32(q + 3), off = get32(q + 7);
    if (!off) {
        snprintf(p, sizeof p, "%s/file%u.attrs", d, m);
        if ((f = fopen(p, "w"))) fclose(f);
    }
    snprintf(p, sizeof p, "%s/file%u.bin", d, m);
    if (!(f = fopen(p, off ? "r+b" : "wb"))) return MODERR(SOLVEREN_ParamIllegal);
    fseek(f, off, SEEK_SET);
    fwrite(q + 11, 1, b->reqlen - 11, f);
    fclose(f);
    return 0;
}

static uint32_t upgrade(crtb *b, const char *d, const char *attrs)
{
    static const char *need[] = { NULL, "verified", "started" }, *next[] = { "verified", "started", "started" };
    char v[32] = "";
    int step = b->req[1] - 10;
    kv_get(attrs, "6", v, sizeof v);
    if (step == 0 && !files(d, 0)) return MODERR(SOLVEREN_ParamIllegal);
    if (need[step] && strcmp(v, need[step])) return MODERR(SOLVEREN_WrongLoadOrder);
    kv_set(attrs, "6", next[step]);
    if (step == 2) { b->reply[0] = 1; b->replen = 1; }
    return 0;
}

HIDDEN int ctl_extra_msg(crtb *b, uint32_t *err)
{
    const uint8_t *q = b->req;
    char d[PATH_MAX], attrs[PATH_MAX + 32];
    uint32_t e;
    if (b->reqlen < 3 || !((q[0] == C_PartAttrHeader && (q[1] == C_CreatePart || (q[1] >= 10 && q[1] <= 12)))
            || (q[0] == C_FileAttrHeader && q[1] == C_WriteFileData)))
        return 0;
    e = ctl_dir(d, b->pla, b->ela, q[2]);
    snprintf(attrs, sizeof attrs, "%s/partition.attrs", d);
    if (q[1] == C_CreatePart) { if (!(e & CERRM_NoAnsw)) e = create_part(b, d, attrs); }
    else if (!e) e = q[1] == C_WriteFileData ? write_file(b, d) : upgrade(b, d, attrs);
    *err = e;
    return 1;
}
