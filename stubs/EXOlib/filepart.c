/* Stand-in for EXOlib's EXOlibGetFilePart: the name is given by its 32-bit address (UTF-16,
 * memory from `new`, below 2 GiB); the answer is EXOlibGetFilePartW's (helpers.c). */
#include "stub.h"

wchar16 *EXOlibGetFilePartW(const wchar16 *p);

wchar16 *EXOlibGetFilePart(uint32_t p) { return EXOlibGetFilePartW((const wchar16 *)(uintptr_t)p); }
