/* Stand-in for the maker's EXOintp.dll: the context-free translation of virtual paths
 * (SOLVERENTransVirtDriveW, SOLVERENUnTransVirtDriveW) against the process's domain, which
 * SOLVERENSetVirtDomainW sets, and its description; SOLVERENSyncThread.
 * A virtual path starts with the virtual drive "DOMAIN:" (any case). Translation puts the
 * domain's path in its place and writes the rest with '/'; untranslation turns a path inside the
 * domain's folder back into "DOMAIN:\..." with '\'. Any other path comes back as it is; so does
 * a virtual path while the domain has no path (the global context), with outflags 1.
 * Strings returned stay valid until the next such call on the same thread. */
#include <pthread.h>
#include <stdio.h>
#include "stub.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int domkind;
static wchar16 *dompath;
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

wchar16 *SOLVERENTransVirtDriveW(const wchar16 *p, uint32_t in, uint32_t *of)
{
    (void)in;
    *of = 0;
    if (!p) return NULL;
    size_t n = w16len(p);
    pthread_mutex_lock(&lock);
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

wchar16 *SOLVERENUnTransVirtDriveW(const wchar16 *p, uint32_t in, uint32_t *of)
{
    (void)in;
    *of = 0;
    if (!p) return NULL;
    size_t n = w16len(p);
    pthread_mutex_lock(&lock);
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

/* kind: VirtDomain (0 global ... 5 area). The path is kept without trailing separators. */
int32_t SOLVERENSetVirtDomainW(int32_t kind, const wchar16 *path, uint32_t flags, uint32_t *of)
{
    (void)flags;
    *of = 0;
    size_t n = w16len(path);
    while (n > 1 && issep(path[n - 1])) n--;
    pthread_mutex_lock(&lock);
    free(dompath);
    dompath = path ? copy(path, n) : NULL;
    domkind = kind;
    pthread_mutex_unlock(&lock);
    return 1;
}

/* This stand-in makes no contexts of its own, so cx is always the process's domain. */
wchar16 *SOLVERENGetContextDescriptionW(void *cx, uint32_t flags, uint32_t *of)
{
    static const char *kinds[] = { "global context", "project domain", "controller domain", "computer domain", "gateway domain", "area domain" };
    (void)cx; (void)flags;
    if (of) *of = 0;
    pthread_mutex_lock(&lock);
    char *path = w16_to_utf8(dompath);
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
