/* Stand-in for EXOnam.dll (EXOname: the names of a project's controllers, packages and variables
 * to their EXOline addresses). EXOnameSupport reaches it by ordinal (#126 ... #148); the dllentry
 * lines of ReadSaveSettingsVPac.exe.config (the program's App.config) route them to the names below.
 *
 * A client (EXOnameRegClientW) is a 32-bit id for a project folder (backslashes read as '/'):
 *   <ProjectDir>/<controller>/controller.attrs    the controller's address: lines "PLA=<n>", "ELA=<n>"
 *   <ProjectDir>/<controller>/<file>              its packages: EXOL data files as the EXOintp
 *                                                 stand-in writes them (format at the top of
 *                                                 stubs/EXOintp/intp.c: [VPac], [Text] or [BPac])
 * Names compare without case. "controller.package" names a package by its file name, or by that name
 * without its extension; its Ln is the header's VLn. "controller.variable" names a
 * variable of one of the controller's VPac or texts files ([Variables]; Name(i) is element i of an
 * array Name[n], in cell + i): its Ln, cell, type (L X I R $ H -> EXOcom.DataType 1 2 3 4 5 6) and
 * class (VPac 1, texts 4; BPac 3). A failed lookup returns 0 and sets one bit in OutFlags: 0x02 no
 * such controller, 0x04 no such package, 0x20 no such variable. */
#define _GNU_SOURCE
#include <dirent.h>
#include <limits.h>
#include <pthread.h>
#include <stdio.h>
#include <strings.h>
#include "stub.h"

#define ModuleNotFound 0x02u
#define DPacNotFound 0x04u
#define VariableNotFound 0x20u

typedef struct { uint32_t id; char *dir; } client;
static client clients[64];
static uint32_t lastid;
static pthread_mutex_t mtx = PTHREAD_MUTEX_INITIALIZER;

/* The client's folder copied out (0 if the id is unknown). */
static int client_get(uint32_t id, char *dir)
{
    int ok = 0;
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < 64; i++)
        if (id && clients[i].id == id) {
            snprintf(dir, PATH_MAX, "%s", clients[i].dir);
            ok = 1;
        }
    pthread_mutex_unlock(&mtx);
    return ok;
}

/* The entry of folder dir named name (any case) into out; 1 when found. */
static int find_ci(const char *dir, const char *name, char *out)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    int found = 0;
    while (d && !found && (e = readdir(d)))
        if (!strcasecmp(e->d_name, name)) {
            snprintf(out, PATH_MAX, "%s/%s", dir, e->d_name);
            found = 1;
        }
    if (d) closedir(d);
    return found;
}

/* The address of controller folder cdir; 1 when both are given. */
static int ctrl_addr(const char *cdir, unsigned *pla, unsigned *ela)
{
    char path[PATH_MAX], line[256];
    int n = 0;
    snprintf(path, sizeof path, "%s/controller.attrs", cdir);
    FILE *f = fopen(path, "r");
    while (f && fgets(line, sizeof line, f))
        n += sscanf(line, " PLA = %u", pla) + sscanf(line, " ELA = %u", ela);
    if (f) fclose(f);
    return n == 2;
}

typedef struct { int cls; unsigned vln; int found, type; unsigned cell; } pkg;
static const char typeletters[] = " LXIR$H";

/* Reads package file path; with var set, looks for that variable in it. 0 if it is no package. */
static int pkg_read(const char *path, const char *var, pkg *p)
{
    FILE *f = fopen(path, "r");
    char line[1024], a[256], b[64], c[64], sect = 0;
    memset(p, 0, sizeof *p);
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        char *s = line + (strncmp(line, "\xEF\xBB\xBF", 3) ? 0 : 3);
        int n = sscanf(s, "%255s %63s %63s", a, b, c);
        if (n < 1 || a[0] == ';') continue;
        if (a[0] == '[') {
            if (!p->cls) p->cls = !strcasecmp(a, "[VPac]") ? 1 : !strcasecmp(a, "[BPac]") ? 3 : !strcasecmp(a, "[Text]") ? 4 : -1;
            if (p->cls < 0) break;
            sect = !strcasecmp(a, "[Ruler]") ? 'R' : !strcasecmp(a, "[Body]") ? 'B' : !strcasecmp(a, "[Variables]") ? 'V' : sect;
            continue;
        }
        if (!p->cls) break;
        if (!sect && n >= 2 && !strcasecmp(a, "VLn")) p->vln = strtoul(b, NULL, 10);
        else if (sect == 'V' && var && !p->found && n >= (p->cls == 4 ? 2 : 3)) {
            const char *cell = p->cls == 4 ? b : c, *br = strchr(a, '[');
            size_t k = br ? (size_t)(br - a) : strlen(a);
            unsigned idx = 0, cnt = br ? strtoul(br + 1, NULL, 10) : 0;
            int used = 0;
            if (strncasecmp(a, var, k)) continue;
            if (br ? !(sscanf(var + k, "(%u)%n", &idx, &used) == 1 && used && !var[k + used] && idx < cnt) : var[k] != 0)
                continue;
            const char *t = p->cls == 4 ? NULL : strchr(typeletters + 1, b[0]);
            p->type = p->cls == 4 ? 5 : t && b[1] == 0 ? (int)(t - typeletters) : 0;
            p->cell = strtoul(cell, NULL, 10) + idx;
            p->found = 1;
        }
    }
    fclose(f);
    return p->cls > 0;
}

/* Resolves "controller.rest" of client h: the controller's folder into cdir and rest into *rest.
 * Returns 0, or the OutFlags bit of the failure. */
static uint32_t resolve(uint32_t h, const char *name, char *cdir, char *rest)
{
    char dir[PATH_MAX], ctrl[256];
    const char *dot = name ? strchr(name, '.') : NULL;
    if (!name || !client_get(h, dir)) return ModuleNotFound;
    snprintf(ctrl, sizeof ctrl, "%.*s", dot ? (int)(dot - name) : 0, name);
    snprintf(rest, 256, "%s", dot ? dot + 1 : name);
    return find_ci(dir, ctrl, cdir) ? 0 : ModuleNotFound;
}

/* The package pkgname of controller folder cdir; 0 or DPacNotFound. */
static uint32_t find_pkg(const char *cdir, const char *pkgname, pkg *p)
{
    char path[PATH_MAX];
    DIR *d;
    struct dirent *e;
    if (find_ci(cdir, pkgname, path) && pkg_read(path, NULL, p)) return 0;
    if (!(d = opendir(cdir))) return DPacNotFound;
    uint32_t r = DPacNotFound;
    while (r && (e = readdir(d))) {
        const char *ext = strrchr(e->d_name, '.');
        snprintf(path, sizeof path, "%s/%s", cdir, e->d_name);
        if (ext && strlen(pkgname) == (size_t)(ext - e->d_name) && !strncasecmp(e->d_name, pkgname, ext - e->d_name) && pkg_read(path, NULL, p))
            r = 0;
    }
    closedir(d);
    return r;
}

int32_t EXOnameRegClientW(const wchar16 *dir, uint32_t *hClient, uintptr_t msgEntry, uintptr_t *msgNo,
                          uint32_t attrs, uintptr_t inFlags, uint32_t *outFlags, const wchar16 *objName)
{
    int32_t ok = 0;
    *hClient = 0; *msgNo = 0; *outFlags = 0;
    if (!dir) return 0;
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < 64 && !ok; i++)
        if (!clients[i].id) {
            clients[i].id = *hClient = ++lastid;
            clients[i].dir = w16_to_utf8(dir);
            for (char *s = clients[i].dir; *s; s++) if (*s == '\\') *s = '/';
            ok = 1;
        }
    pthread_mutex_unlock(&mtx);
    return ok;
}

void EXOnameUnRegClient(uint32_t *hClient)
{
    pthread_mutex_lock(&mtx);
    for (int i = 0; i < 64; i++)
        if (*hClient && clients[i].id == *hClient) {
            free(clients[i].dir);
            memset(&clients[i], 0, sizeof clients[i]);
        }
    pthread_mutex_unlock(&mtx);
    *hClient = 0;
}

int32_t EXOnameObjNameToVarAddrWL(uint32_t h, const wchar16 *objName, uint8_t *pla, uint8_t *ela, uint32_t *ln,
                                  uint32_t *addr, int32_t *type, int32_t *cls, uint32_t inFlags, uint32_t *outFlags)
{
    char cdir[PATH_MAX], var[256], path[PATH_MAX + 256], *name = w16_to_utf8(objName);
    unsigned p = 0, e = 0;
    pkg k = { 0 };
    DIR *d = NULL;
    struct dirent *en;
    *pla = *ela = 0; *ln = *addr = 0; *type = *cls = 0;
    *outFlags = resolve(h, name, cdir, var);
    free(name);
    if (!*outFlags && !ctrl_addr(cdir, &p, &e)) *outFlags = ModuleNotFound;
    if (!*outFlags && (d = opendir(cdir)))
        while (!k.found && (en = readdir(d))) {
            snprintf(path, sizeof path, "%s/%s", cdir, en->d_name);
            pkg_read(path, var, &k);
        }
    if (d) closedir(d);
    if (*outFlags || !k.found) { *outFlags = *outFlags ? *outFlags : VariableNotFound; return 0; }
    *pla = (uint8_t)p; *ela = (uint8_t)e; *ln = k.vln; *addr = k.cell; *type = k.type; *cls = k.cls;
    return 1;
}

int32_t EXOnameObjNameToDPacAddr(uint32_t h, const wchar16 *dpacName, uint16_t *pla, uint16_t *ela, uint16_t *ln,
                                 uint32_t inFlags, uint32_t *outFlags)
{
    char cdir[PATH_MAX], rest[256], *name = w16_to_utf8(dpacName);
    unsigned p = 0, e = 0;
    pkg k;
    *pla = *ela = *ln = 0;
    *outFlags = resolve(h, name, cdir, rest);
    free(name);
    if (!*outFlags && !ctrl_addr(cdir, &p, &e)) *outFlags = ModuleNotFound;
    if (!*outFlags) *outFlags = find_pkg(cdir, rest, &k);
    if (*outFlags) return 0;
    *pla = p; *ela = e; *ln = k.vln;
    return 1;
}
