/* Stand-in for the maker's EXOlib.dll: time values. EXOtime counts seconds from
 * 1980-01-01 00:00; a time length is a count of seconds, or of months when its size is
 * at least 1342177280 (stored as +-(1342177280 + n)); INT32_MIN is invalid. */
#include <stdint.h>
#include <time.h>

#define EXO_EPOCH 315532800L /* 1980-01-01 in Unix seconds */
#define MONTHMASK 1342177280

uint32_t EXOTIMENOWUTC(void) { return (uint32_t)(time(NULL) - EXO_EPOCH); }

uint32_t EXOTIMENOW(int32_t flags)
{
    (void)flags;
    time_t now = time(NULL);
    struct tm lt;
    localtime_r(&now, &lt);
    return (uint32_t)(now + lt.tm_gmtoff - EXO_EPOCH);
}

int32_t SOLVERENTimeLenValid(int32_t t) { return t != INT32_MIN; }
int32_t SOLVERENTimeLenZero(int32_t t) { return t == 0; }

/* 0 invalid, 1 seconds, 2 months */
int32_t SOLVERENTypeOfTimeLength(int32_t t)
{
    if (t == INT32_MIN) return 0;
    return (t >= MONTHMASK || t <= -MONTHMASK) ? 2 : 1;
}

static int64_t count(int32_t t)
{
    if (SOLVERENTypeOfTimeLength(t) == 2) return t > 0 ? (int64_t)t - MONTHMASK : (int64_t)t + MONTHMASK;
    return t;
}

/* Compares when both are valid and of one kind (zero goes with either); returns 0 otherwise. */
static int comparable(int32_t a, int32_t b)
{
    if (!SOLVERENTimeLenValid(a) || !SOLVERENTimeLenValid(b)) return 0;
    return a == 0 || b == 0 || SOLVERENTypeOfTimeLength(a) == SOLVERENTypeOfTimeLength(b);
}

int32_t SOLVERENTimeLenIsLess(int32_t a, int32_t b, int32_t *res)
{
    if (!comparable(a, b)) return 0;
    *res = count(a) < count(b);
    return 1;
}

int32_t SOLVERENTimeLenIsLessOrEq(int32_t a, int32_t b, int32_t *res)
{
    if (!comparable(a, b)) return 0;
    *res = count(a) <= count(b);
    return 1;
}
