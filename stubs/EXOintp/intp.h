/* Stand-in for the maker's EXOintp.dll (the interpreter of EXOL text files): the object model
 * shared by the C files of this folder. intp.c holds the model, the list exports, the command
 * line and the EXOL data files (BPac, VPac, texts; formats at its top); other files of the folder
 * add profiles, control directories, registers, token lists, path translation and file watching.
 *
 * Every interpreter item is a node reached through a 32-bit id: the `uint hIntp` of the C#
 * wrappers (0 = none). Ids are never reused, so a stale id finds nothing. A node has
 *  - a kind (enum below);
 *  - attributes: nattr UTF-16 strings, NULL meaning undefined (C# shows "…", flgIntp.UndefinedAttr).
 *    Nodes used through their attributes are the "IntpObjects": command-line parameter
 *    [0 name, 1 argument], header parameter [0 name, 1 value], ruler column [0 name, 1 type letter],
 *    body row [0 RowNo, 1..k one value per ruler column, k+1 label, k+2 comment],
 *    variable [0 name, 1 value, 2 comment, 3 type letter, 4 cell number, 5 string length],
 *    control-directory entry [0 name, 1 PLA, 2 ELA, 3 comment, 4 title, 5 model],
 *    profile parameter [0 name, 1 value, 2 comment], register file [0 file name, 1 switches, 2 comment];
 *  - children: a doubly linked list of positions (the C# __POSITION*), each holding a child id.
 *    Nodes used through their children are the "IntpHandles" (lists): a command line holds its
 *    parameters; a BPac holds [header, ruler, body]; a VPac or texts file holds [header, variables];
 *    a header holds header parameters; a ruler columns; a body rows, where row 0 is the row template
 *    (as wide as the ruler, all undefined); a variable list variables. A node owns its children:
 *    deleting it deletes them; RemoveAt only detaches a child.
 *  - name and comment (a section's or file kind's name, e.g. "BPac", "Header");
 *  - a cursor for the GetNext calls made with a NULL position;
 *  - the text of its last WriteToString (UTF-16 and UTF-8), valid until the next one.
 * The shared functions below are hidden (not exported from the .so). The handle table is locked;
 * a node is changed by the one thread that uses its handle. */
#ifndef INTP_H
#define INTP_H
#include "stub.h"

enum intp_kind {
    K_OBJECT, K_LIST, K_CMDLINE, K_BPAC, K_VPAC, K_TEXT, K_HEADER, K_RULER, K_BODY, K_VARLIST,
    K_PROFILE, K_SECTION, K_CTRLDIR, K_REGISTER, K_REGSECTION, K_KINDS
};

typedef struct ipos { struct ipos *prev, *next; uint32_t child; } ipos;

typedef struct inode {
    uint32_t id, kind, parent;          /* parent: id of the list holding it, 0 if none */
    uint32_t nattr;
    wchar16 **attr;                     /* NULL entry = undefined */
    char **attr8;                       /* UTF-8 copies made by the narrow getter */
    ipos *head, *tail, *cursor;
    uint32_t count;
    wchar16 *name, *comment;
    wchar16 *text; char *text8;
} inode;

/* A growing UTF-8 text. */
typedef struct { char *s; size_t n, cap; } ibuf;

#define HIDDEN __attribute__((visibility("hidden")))
#define INTP_ERROR 0x8000u               /* flgIntp.IntpError, set in OutFlags on failure */
#define UNDEF8 "\xE2\x80\xA6"            /* "…" in UTF-8 */

HIDDEN void intp_lock(void);             /* recursive; guards the handle table */
HIDDEN void intp_unlock(void);
HIDDEN inode *intp_node(uint32_t id);    /* NULL for 0 or a deleted id */
HIDDEN inode *intp_new(uint32_t kind, uint32_t nattr);
HIDDEN void intp_delete(uint32_t id);    /* detaches from its parent, deletes children */
HIDDEN uint32_t intp_copy(uint32_t id);  /* deep copy, no parent */
/* Attribute i (i < nattr) from UTF-16 / UTF-8; NULL or "…" makes it undefined. 0 if i is out of range. */
HIDDEN int intp_set(inode *n, uint32_t i, const wchar16 *v);
HIDDEN int intp_set8(inode *n, uint32_t i, const char *v);
HIDDEN char *intp_get8(inode *n, uint32_t i);       /* UTF-8 view, NULL if undefined */
HIDDEN void intp_set_name8(inode *n, const char *name, const char *comment);
/* Insert child id into list: after pos (pos NULL: first) or before pos (pos NULL: last). */
HIDDEN ipos *intp_insert(inode *list, ipos *pos, int before, uint32_t child);
HIDDEN ipos *intp_append(inode *list, uint32_t child);
HIDDEN void intp_remove(inode *list, ipos *pos);    /* detach only */
HIDDEN ipos *intp_at(inode *list, uint32_t index);
/* The child whose name (a body row's label, attribute 0 of another object, name of a list) equals
 * name, ignoring case. */
HIDDEN ipos *intp_find(inode *list, const wchar16 *name);
HIDDEN int w16ieq(const wchar16 *a, const wchar16 *b);

/* Plain text files: the whole file as UTF-8 (UTF-8 with or without BOM, or UTF-16LE with BOM),
 * NULL if it can't be read. Lines are split in place by intp_line. */
HIDDEN char *intp_read_file(const char *path);
HIDDEN char *intp_line(char **cur);               /* next line without CR/LF, NULL at the end */
/* Splits a line into tokens in place: blanks and tabs separate; "..." quotes (a doubled quote is
 * one quote); an unquoted ';' starts the comment (*comment, trimmed, NULL if none); a lone "…"
 * token stands for an undefined value and comes back as NULL. Returns the token count (<= max). */
HIDDEN int intp_tokens(char *line, char **tok, int max, char **comment);
HIDDEN void ibuf_add(ibuf *b, const char *s);
HIDDEN void ibuf_tok(ibuf *b, const char *v);     /* a token as intp_tokens reads it back ("…" for NULL) */
/* A line: attributes from .. to-1 of o as tokens, then " ; " and attribute comment if it is defined. */
HIDDEN void intp_write_line(inode *o, uint32_t from, uint32_t to, uint32_t comment, ibuf *b);
/* Hands a reader's result back: the item's id in *ph, or 0 with IntpError in *out; 1 for an item. */
HIDDEN int intp_finish(inode *n, uint32_t *ph, uint32_t *out);
/* The native side of IEXOintpError a reader gets (NULL: none): its two methods, UTF-16 strings. */
typedef struct {
    int32_t (*PutError)(const wchar16 *msg, uint32_t attrs);
    void (*SetCurrentLine)(const wchar16 *line);
} intp_err;
/* A failed read tells err (if any): SetCurrentLine with the line intp_line gave last on this
 * thread when at_line is set, then PutError(msg, IntpError). */
HIDDEN void intp_error(intp_err *err, int at_line, const char *msg);

/* WriteToString: each kind's writer appends the node's text; other files set their kinds' entries
 * (e.g. from a constructor function). */
typedef void (*intp_writer)(inode *n, ibuf *b);
extern HIDDEN intp_writer intp_writers[K_KINDS];

/* Exports the C# wrappers already call and intp.c leaves to the other files of this folder (a
 * reader gives 1 and the new handle in *ph; on failure 0, *ph = 0 and INTP_ERROR in *out, and
 * err is told why (intp_error); names and values are found through intp_find and attribute 1):
 *  profiles - a K_PROFILE list of K_SECTION lists (name, comment) of profile parameters:
 *    int EXOintpOpenReadProfileFileW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t seclist,
 *        uint32_t *out, const wchar16 *objname, intp_err *err);
 *    int EXOintpReadProfileStringExW(const wchar16 *text, <the same>);
 *    int EXOintpReadProfileFileEx(FileHandle *f (EXOfile.dll's), <the same, objname UTF-8>);
 *    seclist 0 reads every section, else only those of a list made by
 *    uint32_t EXOintpNewSectionList(void); void EXOintpAddSectionInListW(uint32_t list, const wchar16 *name);
 *    void EXOintpDeleteSectionList(uint32_t *list);
 *    int EXOintpGetProfileSectionNameW(uint32_t section, wchar16 **name, wchar16 **comment);
 *  control directories - a K_CTRLDIR list of entries:
 *    int EXOintpOpenReadModDirFileExW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t *out,
 *        const wchar16 *objname, intp_err *err);
 *  registers - a K_REGISTER list of K_REGSECTION lists (name; EXOintpGetEXOLSectionNameW, intp.c)
 *    of register files:
 *    int16_t EXOintpOpenReadLoadMdlFileW(const wchar16 *file, uint32_t *ph, uint32_t flags, uint32_t *out,
 *        const wchar16 *objname, intp_err *err); EXOintpReadLoadMdlStringW(const wchar16 *text, <the same>);
 *    EXOintpReadLoadMdlFileW(FileHandle *f, <the same>);
 *  token lists (TokenLists.cs): each call gives the next token of the text at *cur (a UTF-16 string
 *    kept until the next call of the same thread), moves *cur past it and its separator, sets *start
 *    to where the token begins in the text; NULL at the end:
 *    wchar16 *EXOintpGetNextEXObasicExpressionW(wchar16 **cur, wchar16 **start, wchar16 sep, uint32_t flags);
 *    wchar16 *EXOintpGetNextLBreakListCompW(wchar16 **cur, wchar16 **start, uint32_t flags);   (lines)
 *    wchar16 *EXOintpGetNextCompoundVarCompW(wchar16 **cur, wchar16 **index, wchar16 **start, uint32_t flags);
 *        (A.B(3).C gives A, B with *index "3", C; *index NULL where there is none; TokenizeSOLVEREN4Variable
 *        is true when *cur ends on the terminating zero) */
#endif
