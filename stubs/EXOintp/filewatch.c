/* Stand-in for the file watching of the maker's EXOintp.dll (FileWatch...). There are no window
 * messages here: FileWatchRegClient takes, in place of its window, the function to tell
 * (p2: void notify(uint32_t item, uint32_t tag)). A thread of this file polls the watched files
 * (existence, size, modification time) every 50 ms while any is watched, and calls the client's
 * function for each changed file, holding the watch list, so an item removed by
 * FileWatchRemoveItem is not reported afterwards. Clients and items are ids from tables. */
#define _GNU_SOURCE
#include "stub.h"
#include <pthread.h>
#include <sys/stat.h>
#include <time.h>

typedef void (*notify_fn)(uint32_t item, uint32_t tag);
typedef struct { uint32_t id, client, tag; char *name; struct stat st; int exists; } Item;

static pthread_mutex_t lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static notify_fn clients[64];
static uint32_t nclients;
static Item items[256];
static uint32_t lastid;
static int polling;

static Item *find(uint32_t id)
{
    for (int i = 0; i < 256; i++) if (id && items[i].id == id) return &items[i];
    return NULL;
}

/* Returns nonzero when the file differs from what was last seen, and remembers it. */
static int changed(Item *it)
{
    struct stat st;
    int exists = stat(it->name, &st) == 0;
    int diff = exists != it->exists || (exists && (st.st_size != it->st.st_size ||
        st.st_mtim.tv_sec != it->st.st_mtim.tv_sec || st.st_mtim.tv_nsec != it->st.st_mtim.tv_nsec));
    it->exists = exists;
    if (exists) it->st = st;
    return diff;
}

static void *poll_files(void *arg)
{
    (void)arg;
    struct timespec pause = { 0, 50 * 1000000L };
    for (;;) {
        nanosleep(&pause, NULL);
        pthread_mutex_lock(&lock);
        int any = 0;
        for (int i = 0; i < 256; i++) {
            if (!items[i].id) continue;
            any = 1;
            if (changed(&items[i])) clients[items[i].client - 1](items[i].id, items[i].tag);
        }
        if (!any) polling = 0;
        pthread_mutex_unlock(&lock);
        if (!any) return NULL;
    }
}

int32_t FileWatchRegClient(uint32_t *client, uint32_t flags, uint32_t *notify, uint32_t msg,
                           uint32_t p4, uint32_t *p5, const char *name)
{
    (void)flags; (void)msg; (void)p4; (void)p5; (void)name;
    pthread_mutex_lock(&lock);
    int ok = notify && nclients < 64;
    if (ok) { clients[nclients++] = (notify_fn)(void *)notify; *client = nclients; }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* p4 (flags), p6 and p7 are not used here; p5 is the tag handed to the client's function. */
int32_t FileWatchAddItemW(uint32_t client, uint32_t *item, const wchar16 *path, int32_t mode,
                          uint32_t p4, uint32_t tag, uint32_t *p6, const wchar16 *p7)
{
    (void)mode; (void)p4; (void)p6; (void)p7;
    pthread_mutex_lock(&lock);
    Item *it = NULL;
    for (int i = 0; !it && client >= 1 && client <= nclients && path && i < 256; i++)
        if (!items[i].id) it = &items[i];
    if (it) {
        it->client = client;
        it->tag = tag;
        it->name = w16_to_utf8(path);
        it->exists = 0;
        changed(it);
        it->id = ++lastid;
        *item = it->id;
        if (!polling) {
            pthread_t t;
            polling = pthread_create(&t, NULL, poll_files, NULL) == 0;
            if (polling) pthread_detach(t);
        }
    }
    pthread_mutex_unlock(&lock);
    return it != NULL;
}

int32_t FileWatchRemoveItem(uint32_t item)
{
    pthread_mutex_lock(&lock);
    Item *it = find(item);
    if (it) { free(it->name); it->name = NULL; it->id = 0; }
    pthread_mutex_unlock(&lock);
    return it != NULL;
}

/* The name stays valid until the item is removed. */
const char *FileWatchGetFileName(uint32_t item)
{
    pthread_mutex_lock(&lock);
    Item *it = find(item);
    const char *name = it ? it->name : NULL;
    pthread_mutex_unlock(&lock);
    return name;
}
