/* Stand-in for the maker's EXOintp.dll: the translation of virtual paths against a domain and
 * its description; SOLVERENSyncThread. The context-free calls (SOLVERENTransVirtDriveW,
 * SOLVERENUnTransVirtDriveW) use the process's domain, which SOLVERENSetVirtDomainW sets; the
 * Context calls use a context of their own, made by SOLVERENSetVirtContextDomainW when the handle
 * it is given is null (else that context's domain is set anew) and freed by
 * SOLVERENReleaseVirtContextDomain. A null context is the process's domain.
 * A virtual path starts with the virtual drive "DOMAIN:" (any case). Translation puts the
 * domain's path in its place and writes the rest with '/'; untranslation turns a path inside the
 * domain's folder back into "DOMAIN:\..." with '\'. Any other path comes back as it is; so does
 * a virtual path while the domain has no path (the global context), with outflags 1.
 * Strings returned stay valid until the next such call on the same thread. */
#include <pthread.h>
#include <stdio.h>
#include "stub.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
typedef struct { int32_t kind; wchar16 *path; } context;
static context process;
static __thread wchar16 *ret;

static wchar16 *keep(wchar16 *s) { free(ret); return ret = s; }

static wchar16 *copy(const wchar16 *s, size_t n)
{
    wchar16 *r = malloc((n + 1) * sizeof(wchar16));
    memcpy(r, s, n * sizeof(wchar16));
    r[n] = 0;
    return r;
}

static int isvirt(const wchar16 *p)
{
    static const char d[] = "DOMAIN:";
    for (int i = 0; d[i]; i++)
        if (p[i] != d[i] && p[i] != d[i] + 32 * (d[i] >= 'A')) return 0;
    return 1;
}

static int issep(wchar16 c) { return c == '\\' || c == '/'; }

static context *at(context *cx) { return cx ? cx : &process; }

wchar16 *SOLVERENTransContextVirtDriveW(context *cx, const wchar16 *p, uint32_t in, uint32_t *of)
{
    (void)in;
    *of = 0;
    if (!p) return NULL;
    size_t n = w16len(p);
    pthread_mutex_lock(&lock);
    const wchar16 *dompath = at(cx)->path;
    size_t dn = w16len(dompath);
    wchar16 *r;
    if (!isvirt(p) || !dn) {
        *of = isvirt(p);
        r = copy(p, n);
    } else {
        r = malloc((dn + n + 2) * sizeof(wchar16));
        memcpy(r, dompath, dn * sizeof(wchar16));
        const wchar16 *rest = p + 7;
        if (*rest && !issep(*rest)) r[dn++] = '/';
        for (; *rest; rest++) r[dn++] = issep(*rest) ? '/' : *rest;
        r[dn] = 0;
    }
    pthread_mutex_unlock(&lock);
    return keep(r);
}

wchar16 *SOLVERENUnTransContextVirtDriveW(context *cx, const wchar16 *p, uint32_t in, uint32_t *of)
{
    (void)in;
    *of = 0;
    if (!p) return NULL;
    size_t n = w16len(p);
    pthread_mutex_lock(&lock);
    const wchar16 *dompath = at(cx)->path;
    size_t dn = w16len(dompath);
    wchar16 *r;
    if (dn && n >= dn && !memcmp(p, dompath, dn * sizeof(wchar16)) && (!p[dn] || issep(p[dn]))) {
        r = malloc((n - dn + 8) * sizeof(wchar16));
        size_t o = 0;
        for (const char *d = "DOMAIN:"; *d; d++) r[o++] = *d;
        for (const wchar16 *rest = p + dn; *rest; rest++) r[o++] = issep(*rest) ? '\\' : *rest;
        r[o] = 0;
    } else
        r = copy(p, n);
    pthread_mutex_unlock(&lock);
    return keep(r);
}

wchar16 *SOLVERENTransVirtDriveW(const wchar16 *p, uint32_t in, uint32_t *of) { return SOLVERENTransContextVirtDriveW(NULL, p, in, of); }
wchar16 *SOLVERENUnTransVirtDriveW(const wchar16 *p, uint32_t in, uint32_t *of) { return SOLVERENUnTransContextVirtDriveW(NULL, p, in, of); }

/* kind: VirtDomain (0 global ... 5 area). The path is kept without trailing separators. */
static void set(context *cx, int32_t kind, const wchar16 *path)
{
    size_t n = w16len(path);
    while (n > 1 && issep(path[n - 1])) n--;
    pthread_mutex_lock(&lock);
    free(cx->path);
    cx->path = path ? copy(path, n) : NULL;
    cx->kind = kind;
    pthread_mutex_unlock(&lock);
}

int32_t SOLVERENSetVirtDomainW(int32_t kind, const wchar16 *path, uint32_t flags, uint32_t *of)
{
    (void)flags;
    *of = 0;
    set(&process, kind, path);
    return 1;
}

int32_t SOLVERENSetVirtContextDomainW(int32_t kind, const wchar16 *path, context **cx, uint32_t flags, uint32_t *of)
{
    (void)flags;
    *of = 0;
    if (!*cx) *cx = calloc(1, sizeof(context));
    set(*cx, kind, path);
    return 1;
}

int32_t SOLVERENReleaseVirtContextDomain(context *cx)
{
    if (cx) free(cx->path);
    free(cx);
    return 1;
}

wchar16 *SOLVERENGetContextDescriptionW(context *cx, uint32_t flags, uint32_t *of)
{
    static const char *kinds[] = { "global context", "project domain", "controller domain", "computer domain", "gateway domain", "area domain" };
    (void)flags;
    if (of) *of = 0;
    pthread_mutex_lock(&lock);
    int32_t domkind = at(cx)->kind;
    char *path = w16_to_utf8(at(cx)->path);
    const char *k = domkind >= 0 && domkind < 6 ? kinds[domkind] : "domain";
    char *s = malloc(strlen(k) + (path ? strlen(path) : 0) + 3);
    sprintf(s, path && *path ? "%s: %s" : "%s", k, path);
    pthread_mutex_unlock(&lock);
    wchar16 *r = utf8_to_w16(s);
    free(s);
    free(path);
    return keep(r);
}

/* The stand-ins keep no per-thread state that a thread would have to catch up with. */
void SOLVERENSyncThread(void) { }
