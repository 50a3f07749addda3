/* Stand-in for the version functions of the maker's EXOlib.dll. A version (CVersion) is four
 * ints: generation, version, branch, revision; they compare in that order. Two versions are
 * compatible when generation and version agree (branch and revision may differ). */
#include <stdint.h>
#include <stdio.h>

typedef struct { int32_t part[4]; } CVersion;

static int cmp(const CVersion *a, const CVersion *b)
{
    for (int i = 0; i < 4; i++)
        if (a->part[i] != b->part[i]) return a->part[i] < b->part[i] ? -1 : 1;
    return 0;
}

int32_t VersionIsLess(const CVersion *a, const CVersion *b) { return cmp(a, b) < 0; }
int32_t VersionIsGreater(const CVersion *a, const CVersion *b) { return cmp(a, b) > 0; }
int32_t VersionIsLessOrEqual(const CVersion *a, const CVersion *b) { return cmp(a, b) <= 0; }
uint8_t VersionsAreCompatible(const CVersion *a, const CVersion *b)
{
    return a->part[0] == b->part[0] && a->part[1] == b->part[1];
}

/* Writes "generation.version[.branch[.revision]]" (revision only with branch) into out, which
 * holds at least 48 bytes; returns the length. */
int32_t FormatVersion(const CVersion *v, uint8_t withBranch, uint8_t withRevision, char *out)
{
    int n = sprintf(out, "%d.%d", v->part[0], v->part[1]);
    if (withBranch) {
        n += sprintf(out + n, ".%d", v->part[2]);
        if (withRevision) n += sprintf(out + n, ".%d", v->part[3]);
    }
    return n;
}
