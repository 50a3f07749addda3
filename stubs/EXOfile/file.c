/* Stand-in for the maker's EXOfile.dll: files opened for writing (EXOfile.OpenWrite, WriteBuffer,
 * WriteString, state, Seek, Close) and EXOfileFileExistsW.
 * A FileHandle is a block of this file holding the descriptor, the mode, the encoding chosen at
 * open and the name (UTF-8, returned by EXOfileGetFileName until Close).
 * Encoding of strings, chosen by the open flags: CreateFileUTF8 (0x20200000) gives UTF-8, else
 * CreateFileUnicode (0x00200000) gives UTF-16LE, else (OEM/ANSI) one byte per character
 * (ISO-8859-1, '?' above U+00FF). A string written into an empty UTF-8 or UTF-16 file is preceded
 * by the byte order mark. Buffers are written as they are.
 * Open flags: Append (0x02000000) appends, otherwise the file is emptied; ErrorFileExists
 * (FileExistsMask 0x00030000 == 0x00030000) fails on an existing file; a missing folder fails.
 * Errors: OutFlags gets ErrorOpeningFile (0x08000000) or WriteError (0x00800000) ORed with a
 * cause (EnumErrorCauses). */
#include <errno.h>
#include <fcntl.h>
#include <sys/stat.h>
#include <unistd.h>
#include "stub.h"

#define ErrorOpeningFile 0x08000000u
#define WriteError 0x00800000u
#define Append 0x02000000u
#define CreateFileUnicode 0x00200000u
#define CreateFileUTF8 0x20200000u
#define FileExistsMask 0x00030000u
#define ErrorFileExists 0x00030000u
enum { causeGeneric = 1, causeBadPath = 3, causeTooManyOpenFiles = 4, causeAccessDenied = 5, causeDiskFull = 13 };
enum { ENC_BYTE, ENC_UTF16, ENC_UTF8 };

typedef struct FileHandle { int fd, rd, wr, enc; char *name; } FileHandle;

static uint32_t cause(int e)
{
    switch (e) {
    case ENOENT: case ENOTDIR: case ENAMETOOLONG: return causeBadPath;
    case EACCES: case EPERM: case EROFS: case EISDIR: return causeAccessDenied;
    case EMFILE: case ENFILE: return causeTooManyOpenFiles;
    case ENOSPC: return causeDiskFull;
    default: return causeGeneric;
    }
}

int32_t EXOfileOpenWriteW(const wchar16 *path, FileHandle **out, uint32_t in, uint32_t *of, const wchar16 *objname)
{
    (void)objname;
    *out = NULL;
    *of = 0;
    char *name = w16_to_utf8(path);
    int fl = O_WRONLY | O_CREAT | ((in & Append) ? O_APPEND : O_TRUNC);
    if ((in & FileExistsMask) == ErrorFileExists) fl |= O_EXCL;
    int fd = name ? open(name, fl, 0666) : -1;
    if (fd < 0) {
        *of = ErrorOpeningFile | (name ? cause(errno) : causeBadPath);
        free(name);
        return 0;
    }
    FileHandle *h = calloc(1, sizeof *h);
    h->fd = fd;
    h->wr = 1;
    h->name = name;
    h->enc = (in & CreateFileUTF8) == CreateFileUTF8 ? ENC_UTF8 : (in & CreateFileUnicode) ? ENC_UTF16 : ENC_BYTE;
    *out = h;
    return 1;
}

void EXOfileClose(FileHandle **p)
{
    if (!p || !*p) return;
    close((*p)->fd);
    free((*p)->name);
    free(*p);
    *p = NULL;
}

static int put(FileHandle *h, const void *b, size_t n, uint32_t *of)
{
    const char *c = b;
    while (n) {
        ssize_t w = write(h->fd, c, n);
        if (w < 0 && errno == EINTR) continue;
        if (w < 0) { *of |= WriteError | cause(errno); return 0; }
        c += w;
        n -= (size_t)w;
    }
    return 1;
}

int32_t EXOfileWriteBuffer(FileHandle *h, const char *buf, uint32_t n, uint32_t flags, uint32_t *of)
{
    (void)flags;
    *of = 0;
    return put(h, buf, n, of);
}

int32_t EXOfileWriteStringW(FileHandle *h, const wchar16 *s, uint32_t flags, uint32_t *of)
{
    (void)flags;
    *of = 0;
    struct stat st;
    int empty = fstat(h->fd, &st) == 0 && st.st_size == 0;
    size_t n = w16len(s);
    int ok;
    if (h->enc == ENC_UTF8) {
        char *u = s ? w16_to_utf8(s) : NULL;
        ok = (!empty || put(h, "\xEF\xBB\xBF", 3, of)) && put(h, u ? u : "", u ? strlen(u) : 0, of);
        free(u);
    } else if (h->enc == ENC_UTF16) {
        ok = (!empty || put(h, "\xFF\xFE", 2, of)) && put(h, s, n * 2, of);
    } else {
        char *b = malloc(n + 1);
        for (size_t i = 0; i < n; i++) b[i] = s[i] < 0x100 ? (char)s[i] : '?';
        ok = put(h, b, n, of);
        free(b);
    }
    return ok;
}

int32_t EXOfileIsOpen(FileHandle *h) { return h && h->fd >= 0; }
int32_t EXOfileIsOpenRead(FileHandle *h) { return h && h->rd; }
int32_t EXOfileIsOpenWrite(FileHandle *h) { return h && h->wr; }

int32_t EXOfileIsDevice(FileHandle *h)
{
    struct stat st;
    return fstat(h->fd, &st) == 0 && (S_ISCHR(st.st_mode) || S_ISFIFO(st.st_mode) || S_ISSOCK(st.st_mode));
}

const char *EXOfileGetFileName(FileHandle *h) { return h->name; }

uint32_t EXOfileGetFileLength(FileHandle *h)
{
    struct stat st;
    return fstat(h->fd, &st) == 0 ? (uint32_t)st.st_size : 0;
}

int32_t EXOfileSetFileLength(FileHandle *h, uint32_t n) { return ftruncate(h->fd, n) == 0; }

/* from: 0 Begin, 1 Current, 2 End (the values of SEEK_SET, SEEK_CUR, SEEK_END). -1 on error. */
int32_t EXOfileSeek(FileHandle *h, int32_t off, uint32_t from)
{
    return (int32_t)lseek(h->fd, off, from == 2 ? SEEK_END : from == 1 ? SEEK_CUR : SEEK_SET);
}

int32_t EXOfileFlush(FileHandle *h) { return fsync(h->fd) == 0 || errno == EINVAL; }

/* Bit 0 (read-only) is the one attribute this system keeps. */
void EXOfileSetAttributes(FileHandle *h, uint32_t flags)
{
    struct stat st;
    if (fstat(h->fd, &st) == 0)
        fchmod(h->fd, (flags & 1) ? st.st_mode & ~0222 : st.st_mode | 0200);
}

/* True for an existing file or folder. */
int32_t EXOfileFileExistsW(const wchar16 *path)
{
    char *name = w16_to_utf8(path);
    struct stat st;
    int r = name && stat(name, &st) == 0;
    free(name);
    return r;
}
