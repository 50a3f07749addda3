/* Stand-in for the C runtime calls of the image (MSVCRT.dll, HELPLIB.DLL, routed here by
 * SOLVEREN.dll.config): `new` hands out memory below 2 GiB, since callers keep
 * such addresses in Int32/UInt32. */
#define _GNU_SOURCE
#include <stdint.h>
#include <string.h>
#include <sys/mman.h>
#include <pthread.h>

/* Each block carries its size in front; freed blocks go to a free list by size class. */
#define ARENA_SIZE (256u << 20)
static char *arena, *top;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static void *freelist[32];

static int sizeclass(uint32_t n) { int c = 4; while ((1u << c) < n + 16) c++; return c; }

static void *malloc_low(uint32_t n)
{
    if (n > ARENA_SIZE) return NULL;
    pthread_mutex_lock(&lock);
    if (!arena) {
        arena = mmap((void *)0x10000000, ARENA_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
        if (arena == MAP_FAILED) arena = mmap(NULL, ARENA_SIZE, PROT_READ | PROT_WRITE, MAP_PRIVATE | MAP_ANONYMOUS | MAP_32BIT, -1, 0);
        if (arena == MAP_FAILED) arena = NULL;
        top = arena;
    }
    if (!arena) { pthread_mutex_unlock(&lock); return NULL; }
    int c = sizeclass(n);
    char *b = freelist[c];
    if (b) freelist[c] = *(void **)(b + 16);
    else if (c < 31 && top + (1u << c) <= arena + ARENA_SIZE) { b = top; top += 1u << c; }
    pthread_mutex_unlock(&lock);
    if (!b) return NULL;
    *(int *)b = c;
    memset(b + 16, 0, n);
    return b + 16;
}

static void free_low(void *p)
{
    if (!p) return;
    char *b = (char *)p - 16;
    int c = *(int *)b;
    pthread_mutex_lock(&lock);
    *(void **)p = freelist[c];
    freelist[c] = b;
    pthread_mutex_unlock(&lock);
}

void *new(uint32_t n) { return malloc_low(n); }
void delete(void *p) { free_low(p); }
