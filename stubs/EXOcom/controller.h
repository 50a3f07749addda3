/* Shared by the sources of the EXOcom.dll stand-in (the .c files of stubs/EXOcom): the controllers' folder
 * (layout at the top of controller.c), key=value files, the comm block and the error codes.
 * The helpers are hidden: shared between the folder's files, not exported. */
#ifndef CONTROLLER_H
#define CONTROLLER_H
#include <limits.h>
#include "stub.h"

#define HIDDEN __attribute__((visibility("hidden")))

/* Comm errors (bits 0-7 of OutFlags) and module errors (bits 8-15), as in EXOcom.cs. */
#define CERRM_NoAnsw 1
#define CERRM_ModErr 32
#define SOLVEREN_WrongType 1
#define SOLVEREN_WrongDLn 3
#define SOLVEREN_ParamIllegal 25
#define SOLVEREN_IllegalCell 37
#define SOLVEREN_IllegalCommand 38
/* The OutFlags of a module error m. */
#define MODERR(m) (((uint32_t)(m) << 8) | CERRM_ModErr)

/* Command headers and sub-commands (EXOcom.cs) of the messages the stand-in answers. */
#define C_PartAttrHeader 203
#define C_FileAttrHeader 205
#define C_ActFileNo 227
#define C_ReadFileData 1   /* after C_FileAttrHeader: a block of a file's bytes (controller.c) */

/* Folder of controller PLA.ELA into out (PATH_MAX): 0, or CERRM_NoAnsw when it doesn't exist.
 * With part >= 0 the partition's folder (module error when the partition doesn't exist). */
HIDDEN uint32_t ctl_dir(char *out, uint8_t pla, uint8_t ela, int part);
/* Lines "<key>=<text>" of a file: kv_get copies the text of key (UTF-8) into val (cap bytes)
 * and returns 1 when found; kv_set replaces or appends the line (creates the file). */
HIDDEN int kv_get(const char *path, const char *key, char *val, size_t cap);
HIDDEN int kv_set(const char *path, const char *key, const char *val);
/* Number of the file in partition folder pdir whose attribute 103 equals name (any case), or -1. */
HIDDEN int32_t file_find(const char *pdir, const char *name);

/* The comm block: a request (message bytes to a controller), run by CloneCrtb, and its reply. */
typedef struct crtb {
    uint32_t port, inflags;
    uint8_t pla, ela;
    uint16_t reqlen, replen, ce, me;
    int32_t done;
    uint8_t req[256], reply[256];
} crtb;
/* Messages the other sources answer: returns 1 when it took the request, with its error in *e. */
HIDDEN int ctl_extra_msg(crtb *b, uint32_t *e);
/* A little-endian u32 of a message. */
static uint32_t get32(const uint8_t *p) { return p[0] | p[1] << 8 | p[2] << 16 | (uint32_t)p[3] << 24; }
#endif
