/* Stand-in for the wide-character C runtime calls of the image (MSVCRT.dll, routed to EXOlib by
 * SOLVEREN.dll.config): _wtoi and _itow on UTF-16 strings (C# char*). */
#include "stub.h"

int _wtoi(const wchar16 *s)
{
    long v = 0;
    int neg = 0;
    if (!s) return 0;
    while (*s == ' ' || *s == '\t') s++;
    if (*s == '-' || *s == '+') neg = *s++ == '-';
    while (*s >= '0' && *s <= '9') v = v * 10 + (*s++ - '0');
    return (int)(neg ? -v : v);
}

wchar16 *_itow(int value, wchar16 *buf, int radix)
{
    char tmp[40];
    unsigned long u = value < 0 && radix == 10 ? -(long)value : (unsigned)value;
    int n = 0, i = 0;
    do { int d = u % radix; tmp[n++] = d < 10 ? '0' + d : 'a' + d - 10; u /= radix; } while (u);
    if (value < 0 && radix == 10) buf[i++] = '-';
    while (n) buf[i++] = tmp[--n];
    buf[i] = 0;
    return buf;
}
