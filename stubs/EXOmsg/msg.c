/* Stand-in for the maker's EXOmsg.dll: user messages (EXOmsgPutW). There is no window to show
 * them in, so each message goes to standard error as one UTF-8 line. Returns 1 once written. */
#include <stdio.h>
#include "stub.h"

int32_t EXOmsgPutW(const wchar16 *msg, uint32_t flags)
{
    (void)flags;
    char *u = w16_to_utf8(msg);
    int ok = fprintf(stderr, "%s\n", u ? u : "") >= 0 && fflush(stderr) == 0;
    free(u);
    return ok;
}
