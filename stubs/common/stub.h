/* Shared helpers of the C stand-ins for the maker's DLLs (see README.md): UTF-16 strings
 * (C# char*, never wchar_t) and UTF-8 strings (C# sbyte*). */
#ifndef STUB_H
#define STUB_H
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t wchar16;

static size_t w16len(const wchar16 *s) { size_t n = 0; if (s) while (s[n]) n++; return n; }

/* UTF-16 to a new UTF-8 string (free it). NULL stays NULL. */
static char *w16_to_utf8(const wchar16 *s)
{
    if (!s) return NULL;
    size_t n = w16len(s), o = 0;
    char *r = malloc(n * 3 + 1);
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) r[o++] = (char)c;
        else if (c < 0x800) { r[o++] = 0xC0 | (c >> 6); r[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { r[o++] = 0xE0 | (c >> 12); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
        else { r[o++] = 0xF0 | (c >> 18); r[o++] = 0x80 | ((c >> 12) & 0x3F); r[o++] = 0x80 | ((c >> 6) & 0x3F); r[o++] = 0x80 | (c & 0x3F); }
    }
    r[o] = 0;
    return r;
}

/* UTF-8 to a new UTF-16 string (free it). NULL stays NULL. */
static wchar16 *utf8_to_w16(const char *s)
{
    if (!s) return NULL;
    size_t n = strlen(s), o = 0;
    wchar16 *r = malloc((n + 1) * sizeof(wchar16));
    for (size_t i = 0; i < n;) {
        unsigned char c = (unsigned char)s[i];
        uint32_t u; int k;
        if (c < 0x80) { u = c; k = 1; }
        else if ((c & 0xE0) == 0xC0) { u = c & 0x1F; k = 2; }
        else if ((c & 0xF0) == 0xE0) { u = c & 0x0F; k = 3; }
        else { u = c & 0x07; k = 4; }
        for (int j = 1; j < k && i + j < n; j++) u = (u << 6) | ((unsigned char)s[i + j] & 0x3F);
        i += k;
        if (u >= 0x10000) { u -= 0x10000; r[o++] = 0xD800 + (u >> 10); r[o++] = 0xDC00 + (u & 0x3FF); }
        else r[o++] = (wchar16)u;
    }
    r[o] = 0;
    return r;
}
#endif
