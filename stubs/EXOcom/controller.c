/* Stand-in for EXOcom.dll: EXOline communication with controllers (values, partition and file
 * attributes, the comm block, error texts, ports, the comm-error predicates that Module1 declares
 * as IsCharLower/IsCharUpper/IsCharDigit/IsCharAlpha).
 *
 * The controllers live in the folder $EXOLINE_CONTROLLERS (read on every call):
 *   <PLA>.<ELA>/                   controller PLA.ELA (decimal) exists iff this folder exists
 *   <PLA>.<ELA>/vpac<Ln>.txt       VPac Ln, the text class Ln and the local class Ln: lines
 *   <PLA>.<ELA>/text<Ln>.txt         "<T><cell>=<value>", T the type letter (L X I R S H), so each
 *   <PLA>.<ELA>/local<Ln>.txt        type has its own cells; L is 0/1, X I H decimal, R as %.9g,
 *                                    S the text (UTF-8, no line break).
 *   <PLA>.<ELA>/bpac<Ln>.hex       BPac Ln: its bytes as hex digits (two per byte, any white space
 *                                  between); a cell is a byte offset; L and X take 1 byte, I 2,
 *                                  R and H 4 (little-endian, R an IEEE float), S its UTF-8 bytes and
 *                                  a 0. A write creates the file and extends it with zeros.
 *   <PLA>.<ELA>/part<N>/partition.attrs     partition N exists iff this file exists; "<attrno>=<text>"
 *   <PLA>.<ELA>/part<N>/file<M>.attrs       file M exists iff this file exists (103 = name, 6102 = Ln)
 *   <PLA>.<ELA>/part<N>/file<M>.bin         file M's bytes
 * Errors go to OutFlags (ORed in): a missing controller CERRM_NoAnsw; otherwise a module error
 * (CERRM_ModErr | code << 8): a missing Ln file SOLVEREN_WrongDLn, a cell never written
 * SOLVEREN_IllegalCell (SOLVEREN_WrongType when it holds another type), a missing partition, file
 * or attribute SOLVEREN_ParamIllegal.
 * Comm block messages (integers little-endian): [227 C_ActFileNo][part][name] -> the number (u32) of
 * the file named so (any case); [205][1 C_ReadFileData][part][file u32][offset u32] -> the file's
 * size (u32) and up to 128 of its bytes from offset. Others go to ctl_extra_msg (controller.h). */
#define _GNU_SOURCE
#include <stdio.h>
#include <strings.h>
#include <dirent.h>
#include <unistd.h>
#include <sys/stat.h>
#include "controller.h"

typedef struct { uint8_t pla, ela, cls, type, ln; int32_t cell; } binaddr2;           /* SOLVEREN_BinAddr2 */
typedef struct { int32_t h; float r; wchar16 s[256]; } binvalue2;                       /* SOLVEREN_BinValue2, EC_Value */
typedef struct { uint8_t pla, ela, header, sub, part; int32_t attrno, fileno; } ecaddr; /* EC_BinAddr */

static const char types[] = " LXIRSH"; /* EXOcom.DataType -> letter */

HIDDEN uint32_t ctl_dir(char *out, uint8_t pla, uint8_t ela, int part)
{
    const char *root = getenv("EXOLINE_CONTROLLERS");
    struct stat st;
    char attrs[PATH_MAX];
    snprintf(out, PATH_MAX, "%s/%u.%u", root ? root : "", pla, ela);
    if (!root || stat(out, &st) || !S_ISDIR(st.st_mode)) return CERRM_NoAnsw;
    if (part < 0) return 0;
    size_t n = strlen(out);
    snprintf(out + n, PATH_MAX - n, "/part%d", part);
    snprintf(attrs, sizeof attrs, "%s/partition.attrs", out);
    return access(attrs, F_OK) ? MODERR(SOLVEREN_ParamIllegal) : 0;
}

HIDDEN int kv_get(const char *path, const char *key, char *val, size_t cap)
{
    FILE *f = fopen(path, "r");
    char *line = NULL;
    size_t n = 0, k = strlen(key);
    int found = 0;
    if (!f) return 0;
    while (!found && getline(&line, &n, f) > 0)
        if (!strncmp(line, key, k) && line[k] == '=') {
            line[strcspn(line, "\r\n")] = 0;
            snprintf(val, cap, "%s", line + k + 1);
            found = 1;
        }
    free(line);
    fclose(f);
    return found;
}

HIDDEN int kv_set(const char *path, const char *key, const char *val)
{
    FILE *f = fopen(path, "r"), *m;
    char *line = NULL, *buf = NULL;
    size_t n = 0, len = 0, k = strlen(key);
    m = open_memstream(&buf, &len);
    if (f) {
        while (getline(&line, &n, f) > 0)
            if (strncmp(line, key, k) || line[k] != '=') fprintf(m, "%s%s", line, strchr(line, '\n') ? "" : "\n");
        fclose(f);
    }
    fprintf(m, "%s=%s\n", key, val);
    fclose(m);
    free(line);
    if ((f = fopen(path, "w"))) { fwrite(buf, 1, len, f); fclose(f); }
    free(buf);
    return f != NULL;
}

HIDDEN int32_t file_find(const char *pdir, const char *name)
{
    DIR *d = opendir(pdir);
    struct dirent *e;
    int32_t r = -1;
    char p[PATH_MAX], v[512];
    while (d && r < 0 && (e = readdir(d))) {
        int m, end = 0;
        sscanf(e->d_name, "file%d.attrs%n", &m, &end);
        snprintf(p, sizeof p, "%s/%s", pdir, e->d_name);
        if (end && !e->d_name[end] && kv_get(p, "103", v, sizeof v) && !strcasecmp(v, name)) r = m;
    }
    if (d) closedir(d);
    return r;
}

/* A value's text form (see the top) to the value and back. */
static void to_value(int type, const char *s, binvalue2 *v, int cap)
{
    if (type == 4) v->r = strtof(s, NULL);
    else if (type != 5) v->h = (int32_t)strtol(s, NULL, 10);
    else {
        wchar16 *w = utf8_to_w16(s);
        int n = (int)w16len(w);
        if (n >= cap) n = cap - 1;
        memcpy(v->s, w, n * sizeof(wchar16));
        v->s[n] = 0;
        free(w);
    }
}

static void from_value(int type, const binvalue2 *v, char *s, size_t cap)
{
    if (type == 4) snprintf(s, cap, "%.9g", v->r);
    else if (type != 5) snprintf(s, cap, "%d", type == 1 ? v->h != 0 : v->h);
    else { char *u = w16_to_utf8(v->s); snprintf(s, cap, "%s", u); free(u); }
}

/* BPac bytes: load returns the length (-1 when the file is missing). */
static int hex_load(const char *path, uint8_t **b)
{
    FILE *f = fopen(path, "r");
    unsigned x;
    int n = 0;
    *b = NULL;
    if (!f) return -1;
    while (fscanf(f, "%2x", &x) == 1) { *b = realloc(*b, n + 1); (*b)[n++] = (uint8_t)x; }
    fclose(f);
    return n;
}

static void hex_save(const char *path, const uint8_t *b, int n)
{
    FILE *f = fopen(path, "w");
    for (int i = 0; f && i < n; i++) fprintf(f, "%02x%s", b[i], i % 32 == 31 || i == n - 1 ? "\n" : "");
    if (f) fclose(f);
}

static uint32_t bpac(int set, const char *path, const binaddr2 *a, binvalue2 *v, int cap)
{
    static const int width[] = { 0, 1, 1, 2, 4, 0, 4 };
    uint8_t *b;
    char s[1024] = "";
    int n = hex_load(path, &b), c = a->cell, w = width[a->type];
    uint32_t u = 0, e = 0;
    if (a->type == 5) {
        if (set) from_value(5, v, s, sizeof s);
        else for (w = 0; c >= 0 && c + w < n && b[c + w]; w++) ;
        w++;
    }
    if (!set && n < 0) e = MODERR(SOLVEREN_WrongDLn);
    else if (c < 0 || (!set && c + w > n)) e = MODERR(SOLVEREN_IllegalCell);
    else if (set) {
        if (a->type == 5) w = (int)strlen(s) + 1;
        if (n < c + w) { b = realloc(b, c + w); memset(b + (n < 0 ? 0 : n), 0, c + w - (n < 0 ? 0 : n)); n = c + w; }
        if (a->type == 5) memcpy(b + c, s, w);
        else {
            if (a->type == 4) memcpy(&u, &v->r, 4); else u = (uint32_t)v->h;
            for (int i = 0; i < w; i++) b[c + i] = (uint8_t)(u >> 8 * i);
        }
        hex_save(path, b, n);
    } else if (a->type == 5) to_value(5, (char *)b + c, v, cap);
    else {
        for (int i = 0; i < w; i++) u |= (uint32_t)b[c + i] << 8 * i;
        if (a->type == 4) memcpy(&v->r, &u, 4);
        else v->h = w == 2 ? (int16_t)u : (int32_t)u;
    }
    free(b);
    return e;
}

static uint32_t value(int set, const binaddr2 *a, binvalue2 *v, int cap)
{
    static const char *cls[] = { NULL, "local", "vpac", "bpac", "text" };
    char path[PATH_MAX], key[32], val[1024];
    uint32_t e = ctl_dir(path, a->pla, a->ela, -1);
    size_t n = strlen(path);
    if (e) return e;
    if (a->cls < 1 || a->cls > 4 || a->type < 1 || a->type > 6) return MODERR(SOLVEREN_ParamIllegal);
    snprintf(path + n, sizeof path - n, "/%s%u.%s", cls[a->cls], a->ln, a->cls == 3 ? "hex" : "txt");
    if (a->cls == 3) return bpac(set, path, a, v, cap);
    snprintf(key, sizeof key, "%c%d", types[a->type], a->cell);
    if (set) {
        from_value(a->type, v, val, sizeof val);
        return kv_set(path, key, val) ? 0 : MODERR(SOLVEREN_WrongDLn);
    }
    if (kv_get(path, key, val, sizeof val)) { to_value(a->type, val, v, cap); return 0; }
    if (access(path, F_OK)) return MODERR(SOLVEREN_WrongDLn);
    for (const char *t = types + 1; *t; t++)
        if ((key[0] = *t) != types[a->type] && kv_get(path, key, val, sizeof val)) return MODERR(SOLVEREN_WrongType);
    return MODERR(SOLVEREN_IllegalCell);
}

/* Partition (C_PartAttrHeader) and file (C_FileAttrHeader) attributes; sub 16..21 = get/set H, R, S. */
static uint32_t attr(int set, const ecaddr *a, binvalue2 *v)
{
    static const int type[] = { 6, 4, 5 };
    char path[PATH_MAX], key[16], val[1024];
    uint32_t e = ctl_dir(path, a->pla, a->ela, a->part);
    size_t n = strlen(path);
    if (e) return e;
    if (a->sub < 16 || a->sub > 21 || (a->header != C_PartAttrHeader && a->header != C_FileAttrHeader))
        return MODERR(SOLVEREN_IllegalCommand);
    if (a->header == C_PartAttrHeader) snprintf(path + n, sizeof path - n, "/partition.attrs");
    else snprintf(path + n, sizeof path - n, "/file%d.attrs", a->fileno);
    if (access(path, F_OK)) return MODERR(SOLVEREN_ParamIllegal);
    snprintf(key, sizeof key, "%d", a->attrno);
    if (set) {
        from_value(type[(a->sub - 16) / 2], v, val, sizeof val);
        return kv_set(path, key, val) ? 0 : MODERR(SOLVEREN_ParamIllegal);
    }
    if (!kv_get(path, key, val, sizeof val)) return MODERR(SOLVEREN_ParamIllegal);
    to_value(type[(a->sub - 16) / 2], val, v, 256);
    return 0;
}

static int16_t done(uint32_t *out, uint32_t e)
{
    if (out) *out |= e;
    return e == 0;
}

int16_t EXOcomGetValueW(uint32_t port, const binaddr2 *a, binvalue2 *v, uint32_t codepage, int32_t cap, uint32_t in, uint32_t *out, const wchar16 *obj)
{ return done(out, value(0, a, v, cap)); }
int16_t EXOcomSetValueW(uint32_t port, const binaddr2 *a, binvalue2 *v, uint32_t codepage, int32_t cap, uint32_t in, uint32_t *out, const wchar16 *obj)
{ return done(out, value(1, a, v, cap)); }
int32_t EXOcomGetValueOnPort(uint32_t port, const ecaddr *a, binvalue2 *v, uint32_t in, uint32_t *out, const char *obj)
{ return done(out, attr(0, a, v)); }
int32_t EXOcomSetValueOnPort(uint32_t port, const ecaddr *a, binvalue2 *v, uint32_t in, uint32_t *out, const char *obj)
{ return done(out, attr(1, a, v)); }

/* Error texts, in a per-thread buffer that the next call replaces. */
static __thread wchar16 errbuf[64];

static const char *comtext(uint16_t ce, char *b)
{
    static const char *t[16] = { "No error", "No answer", "Send timeout or internal error", "No channel",
        "Checksum or length error", "No COM port", "Error opening the COM port", "COM port sharing",
        "Offline", "TCP/IP timeout", "TCP/IP connection refused or reset", "No TCP/IP network",
        "Null channel", "Modem not connected", "No end of message", "Message too long" };
    if (ce < 16) return t[ce];
    if (ce & CERRM_ModErr) return "Module error";
    if (ce & 16) return "Parity or line error";
    if (ce & 64) return "No end of message";
    if (ce & 128) return "Message too long";
    sprintf(b, "Communication error %u", ce);
    return b;
}

static const char *modtext(uint16_t me, char *b)
{
    static const char *t[39] = { "No error", "Wrong type", NULL, "Wrong data Ln", "Wrong task Ln",
        "Data package not present", "Data package exists", "Data package not prepared", "VPac in use",
        "Task not present", "Task exists", "Wrong load order", "INST not allowed", "KILLT not allowed",
        "Task is running", "Task not running", "Task not installed", "STEPT not allowed", "Text exists",
        "Text not prepared", "Memory full", "Text empty", "Text truncated", "Access too low",
        "Access too high", "Illegal parameter", "Wrong key", NULL, "No access", "Max length too big",
        NULL, NULL, "Procedure used by a task", "Out of text space", "Not in step mode",
        "Data package empty", NULL, "Illegal cell", "Illegal command" };
    if (me < 39 && t[me]) return t[me];
    sprintf(b, "Module error %u", me);
    return b;
}

static wchar16 *errtext(const char *s)
{
    size_t i = 0;
    for (; s[i] && i < 63; i++) errbuf[i] = (uint8_t)s[i];
    errbuf[i] = 0;
    return errbuf;
}

wchar16 *EXOcomGetComErrTextW(uint16_t ce) { char b[32]; return errtext(comtext(ce, b)); }
wchar16 *EXOcomGetModErrTextW(uint16_t me) { char b[32]; return errtext(modtext(me, b)); }
wchar16 *EXOcomGetErrTextW(uint16_t ce, uint16_t me) { char b[32]; return errtext(me ? modtext(me, b) : comtext(ce, b)); }

/* Service state: nothing in the stand-in locks the service. */
static int started;
int32_t EXOcomStartIfNotStarted(void) { started = 1; return 1; }
int32_t EXOcomIsStarted(void) { return started; }
int32_t EXOcomIsLocked(void) { return 0; }

/* Ports: reference counts by port number; AddRef gives the port, Release the port while
 * references remain and 0 after the last. */
static struct { uint32_t port, refs; } ports[64];

uint32_t EXOcomAddRefPort(uint32_t p)
{
    int i, f = -1;
    for (i = 0; i < 64 && !(ports[i].refs && ports[i].port == p); i++)
        if (!ports[i].refs && f < 0) f = i;
    if (i == 64) { if (f < 0) return 0; i = f; ports[i].port = p; }
    ports[i].refs++;
    return p;
}

uint32_t EXOcomReleasePort(uint32_t p)
{
    for (int i = 0; i < 64; i++)
        if (ports[i].refs && ports[i].port == p) return --ports[i].refs ? p : 0;
    return 0;
}

/* The comm-error predicates, under the names Module1 gives them. The codes from NoChannel (3) to
 * 15 that are not a single bit are plain numbers, decided by value before any bit is tested.
 * Configuration errors are the plain codes NoChannel, NoComPort, ErrOpenCom, ComSharing and
 * NullChannel; of the plain codes only NoEoM2 and TooLong2 come from a controller that answered. */
static int plain(uint16_t ce) { return ce >= 3 && ce < 16 && (ce & (ce - 1)); }
static int config_err(uint16_t ce) { return ce == 3 || ce == 5 || ce == 6 || ce == 7 || ce == 12; }
uint8_t IsCharLower(uint16_t ce) { return ce == 0; }                                                       /* CEIsOK */
uint8_t IsCharUpper(uint16_t ce) { return plain(ce) ? !config_err(ce) : ce && !(ce & CERRM_ModErr); }      /* IsPointInRetry */
uint8_t IsCharDigit(uint16_t ce) { return plain(ce) ? ce == 14 || ce == 15 : !(ce & (CERRM_NoAnsw | 8)); } /* CtrlExists */
uint8_t IsCharAlpha(uint16_t ce) { return config_err(ce); }                                                /* ConfigError */

/* The comm block. CloneCrtb runs the request at once, so ReleaseCrtb finds it done. */
static void put32(uint8_t *p, uint32_t u) { for (int i = 0; i < 4; i++) p[i] = (uint8_t)(u >> 8 * i); }

static void run(crtb *b)
{
    const uint8_t *q = b->req;
    char d[PATH_MAX], name[256];
    uint32_t e = 0;
    b->replen = b->ce = b->me = 0;
    if (!b->reqlen) return;
    if (q[0] == C_ActFileNo && b->reqlen >= 2) {
        int32_t m = -1;
        snprintf(name, sizeof name, "%.*s", b->reqlen - 2, (const char *)q + 2);
        if (!(e = ctl_dir(d, b->pla, b->ela, q[1])) && (m = file_find(d, name)) < 0) e = MODERR(SOLVEREN_ParamIllegal);
        if (!e) { put32(b->reply, (uint32_t)m); b->replen = 4; }
    } else if (q[0] == C_FileAttrHeader && q[1] == C_ReadFileData && b->reqlen >= 11) {
        char p[PATH_MAX + 32];
        FILE *f;
        long size;
        if (!(e = ctl_dir(d, b->pla, b->ela, q[2]))) {
            snprintf(p, sizeof p, "%s/file%u.attrs", d, get32(q + 3));
            if (access(p, F_OK)) e = MODERR(SOLVEREN_ParamIllegal);
        }
        if (!e) {
            snprintf(p, sizeof p, "%s/file%u.bin", d, get32(q + 3));
            f = fopen(p, "rb");
            size = f && !fseek(f, 0, SEEK_END) ? ftell(f) : 0;
            put32(b->reply, (uint32_t)size);
            b->replen = 4;
            if (f && (long)get32(q + 7) < size && !fseek(f, get32(q + 7), SEEK_SET))
                b->replen += (uint16_t)fread(b->reply + 4, 1, 128, f);
            if (f) fclose(f);
        }
    } else if (!ctl_extra_msg(b, &e)) e = MODERR(SOLVEREN_IllegalCommand);
    b->ce = (uint16_t)((e & 0xff) | (e >> 8 & 0xff00));
    b->me = (uint16_t)(e >> 8 & 0xff);
}

crtb *EXOcomAllocateCrtb(uint32_t size) { return calloc(1, size > sizeof(crtb) ? size : sizeof(crtb)); }
void EXOcomDeallocCrtb(crtb *b, uint32_t size) { free(b); }
int32_t SetCrtbFlags(crtb *b, uint32_t port) { b->port = port; return 1; }
crtb *CloneCrtb(crtb *b) { run(b); b->done = 1; return b; }
int32_t ReleaseCrtb(crtb *b) { return b->done; }

/* The request: message bytes, the address PLA << 8 | ELA, InFlags, object name. A request too
 * long for the block leaves none (the block then answers nothing). */
int32_t SetCrtbInfo(crtb *b, const uint8_t *msg, uint16_t len, uint16_t addr, uint32_t in, const char *obj)
{
    b->reqlen = 0;
    if (len > sizeof b->req) return 0;
    memcpy(b->req, msg, len);
    b->reqlen = len;
    b->pla = (uint8_t)(addr >> 8);
    b->ela = (uint8_t)addr;
    b->inflags = in;
    b->done = 0;
    return 1;
}

/* The reply: up to *len bytes into reply, *len = the reply's length; nonzero when no error. */
int32_t QueryCrtbInfo(crtb *b, uint8_t *reply, uint16_t *len, uint16_t *ce, uint16_t *me)
{
    if (reply) memcpy(reply, b->reply, *len < b->replen ? *len : b->replen);
    *len = b->replen;
    *ce = b->ce;
    *me = b->me;
    return !b->ce && !b->me;
}
