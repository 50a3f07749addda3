/* Stand-in for the wide-character C runtime calls of the image (MSVCRT.dll, routed to EXOlib by
 * SOLVEREN.dll.config): _wtoi on UTF-16 strings (C# char*). */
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
