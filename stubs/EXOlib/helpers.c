/* Stand-in for the maker's EXOlib.dll: the helpers of SOLVEREN.EXOlib (system queries, primes,
 * LCID codes, serial texts, random strings, screen positions) and the path parts used by
 * EXOfile.GetFilePart/GetDirPart; EXOGLibShowHeap (DBGHELP.dll, routed here) prints the heap
 * statistics to standard error. Strings returned as UTF-16 stay valid until the next such call
 * on the same thread. There is no screen to ask: it is taken as 1920 x 1080 pixels.
 * IsThisComputersID binds a licence to a machine and always answers no. */
#define _GNU_SOURCE
#include <langinfo.h>
#include <locale.h>
#include <malloc.h>
#include <sched.h>
#include <stdio.h>
#include <sys/random.h>
#include <sys/utsname.h>
#include "stub.h"

static __thread wchar16 *wret;

static wchar16 *keep(const wchar16 *s, size_t n)
{
    free(wret);
    wret = malloc((n + 1) * sizeof(wchar16));
    memcpy(wret, s, n * sizeof(wchar16));
    wret[n] = 0;
    return wret;
}

/* No message queue here: idling gives up the processor. */
void EXOlibIdleMsgQueue(void) { sched_yield(); }
void EXOlibWaitDoMsgQueue(void) { sched_yield(); }

/* The host is no Windows 9x system. */
int32_t EXOlibIsNT(void) { return 1; }

/* A 32-bit process on a 64-bit system. */
int32_t EXOlibIsWow64(void)
{
    struct utsname u;
    return sizeof(void *) == 4 && uname(&u) == 0 && strcmp(u.machine, "x86_64") == 0;
}

/* Started as a service (systemd sets INVOCATION_ID for the units it starts). */
int32_t EXOlibIsInServiceSTA(void) { return getenv("INVOCATION_ID") != NULL; }

/* A remote session. */
int32_t EXOlibCompIsTerminalService(void) { return getenv("SSH_CONNECTION") != NULL; }

/* The user's character set is a double-byte one (Japanese, Chinese, Korean). */
int32_t EXOlibIsCurrentDBCS(void)
{
    static const char *dbcs[] = { "SJIS", "SHIFT_JIS", "GBK", "GB2312", "BIG5", "EUC-JP", "EUC-KR", "EUC-CN", "EUC-TW", "CP949" };
    locale_t l = newlocale(LC_CTYPE_MASK, "", (locale_t)0);
    if (!l) return 0;
    const char *cs = nl_langinfo_l(CODESET, l);
    int r = 0;
    for (size_t i = 0; i < sizeof dbcs / sizeof *dbcs; i++) r |= strcasecmp(cs, dbcs[i]) == 0;
    freelocale(l);
    return r;
}

/* Replaces in place in the BSTR (its length is the byte count in front of it). */
void EXOlibReplaceCharacterBSTR(wchar16 **bstr, wchar16 from, wchar16 to)
{
    if (!bstr || !*bstr) return;
    uint32_t n = ((uint32_t *)*bstr)[-1] / 2;
    for (uint32_t i = 0; i < n; i++)
        if ((*bstr)[i] == from) (*bstr)[i] = to;
}

/* Windows' three-letter language names. */
const char *EXOlibLCIDToThreeLetterCode(uint32_t lcid)
{
    static const struct { uint32_t lcid; const char *code; } t[] = {
        { 1031, "DEU" }, { 2055, "DES" }, { 3079, "DEA" }, { 1033, "ENU" }, { 2057, "ENG" }, { 3081, "ENA" },
        { 4105, "ENC" }, { 1036, "FRA" }, { 2060, "FRB" }, { 3084, "FRC" }, { 4108, "FRS" }, { 1034, "ESP" },
        { 3082, "ESN" }, { 2058, "ESM" }, { 1053, "SVE" }, { 1030, "DAN" }, { 1044, "NOR" }, { 2068, "NON" },
        { 1035, "FIN" }, { 1043, "NLD" }, { 2067, "NLB" }, { 1040, "ITA" }, { 1045, "PLK" }, { 1029, "CSY" },
        { 1038, "HUN" }, { 1049, "RUS" }, { 1046, "PTB" }, { 2070, "PTG" }, { 1055, "TRK" }, { 1032, "ELL" },
        { 1041, "JPN" }, { 2052, "CHS" }, { 1028, "CHT" }, { 1042, "KOR" } };
    for (size_t i = 0; i < sizeof t / sizeof *t; i++)
        if (t[i].lcid == lcid) return t[i].code;
    return NULL;
}

int32_t EXOlibIsPrime(int32_t n)
{
    if (n < 2) return 0;
    for (int64_t d = 2; d * d <= n; d++)
        if (n % d == 0) return 0;
    return 1;
}

/* The smallest prime above n; 0 if none fits in an int. */
int32_t EXOlibFindFirstLargerPrime(int32_t n)
{
    for (int64_t c = n < 1 ? 2 : (int64_t)n + 1; c <= INT32_MAX; c++)
        if (EXOlibIsPrime((int32_t)c)) return (int32_t)c;
    return 0;
}

/* Letters and digits that can't be mistaken for one another (no 0/O, 1/I). */
const char *EXOlibGetRandomHumanWriteableString(uint32_t len)
{
    static const char abc[] = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
    static __thread char *buf;
    free(buf);
    buf = malloc(len + 1);
    if (getrandom(buf, len, 0) != (ssize_t)len) return NULL;
    for (uint32_t i = 0; i < len; i++) buf[i] = abc[(unsigned char)buf[i] % 32];
    buf[len] = 0;
    return buf;
}

int16_t EXOlibIsThisComputersID(const wchar16 *id) { (void)id; return 0; }

/* The shortest text (invariant, '.' as decimal point) that reads back as the same float. */
wchar16 *EXOlibFloatToSerialW(float f)
{
    char s[40];
    wchar16 w[40];
    locale_t c = newlocale(LC_NUMERIC_MASK, "C", (locale_t)0), old = uselocale(c);
    for (int p = 6; p <= 9; p++) {
        snprintf(s, sizeof s, "%.*g", p, f);
        if (strtof(s, NULL) == f) break;
    }
    uselocale(old);
    freelocale(c);
    size_t n = 0;
    for (; s[n]; n++) w[n] = (unsigned char)s[n];
    return keep(w, n);
}

const char *EXOlibBoolToString(int32_t b) { return b ? "True" : "False"; }

/* Moves the rectangle (pixels, or twips with flag 1) onto the screen, its top left corner
 * first; outflags 1 when it was moved. */
void EXOlibAdjustPositionRect(int32_t *r, uint32_t flags, uint32_t *of)
{
    int32_t w = 1920, h = 1080, dx = 0, dy = 0;
    if (flags & 1) w *= 15, h *= 15;
    if (r[2] > w) dx = w - r[2];
    if (r[0] + dx < 0) dx = -r[0];
    if (r[3] > h) dy = h - r[3];
    if (r[1] + dy < 0) dy = -r[1];
    r[0] += dx; r[2] += dx; r[1] += dy; r[3] += dy;
    *of = dx || dy;
}

/* No help windows are opened here. */
int32_t EXOlibThreadHelpWindowExists(void) { return 0; }

void EXOGLibShowHeap(void) { malloc_stats(); }

static const wchar16 *lastsep(const wchar16 *p)
{
    const wchar16 *r = NULL;
    for (; *p; p++)
        if (*p == '\\' || *p == '/' || *p == ':') r = p;
    return r;
}

/* The name after the last separator (\ / or :). */
wchar16 *EXOlibGetFilePartW(const wchar16 *p)
{
    if (!p) return NULL;
    const wchar16 *s = lastsep(p);
    s = s ? s + 1 : p;
    return keep(s, w16len(s));
}

/* The same for a name given by its 32-bit address (memory from `new`, below 2 GiB). */
wchar16 *EXOlibGetFilePart(uint32_t p) { return EXOlibGetFilePartW((const wchar16 *)(uintptr_t)p); }

/* Everything up to and including the last separator. */
wchar16 *EXOlibGetDirPartW(const wchar16 *p)
{
    if (!p) return NULL;
    const wchar16 *s = lastsep(p);
    return keep(p, s ? (size_t)(s - p + 1) : 0);
}
