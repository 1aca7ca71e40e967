/*
 * Stand-in for the Windows system libraries kernel32.dll, user32.dll and shell32.dll under Mono on Linux.
 * It is not Windows code: it exports the functions the suite P/Invokes, with the signatures, character sets
 * and structure layouts of its [DllImport] declarations, and does their work with Linux calls.
 * Mono reaches it through the dllmap entries in Win32.config, which the build copies beside every assembly.
 * Strings: CharSet.Ansi and CharSet.Auto arrive as UTF-8 ("A" entry points), CharSet.Unicode as UTF-16 ("W").
 * Paths: a backslash is a separator and a leading \\?\ is dropped, as Windows does.
 * Windows: FindWindow finds a top-level window of any program on the X display by its title (libX11, loaded at
 * run time); the other window calls deliver no message and change nothing, and ReleaseCapture reports the
 * capture released.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <fnmatch.h>
#include <ftw.h>
#include <langinfo.h>
#include <locale.h>
#include <mntent.h>
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/inotify.h>
#include <sys/stat.h>
#include <sys/utsname.h>
#include <unistd.h>

typedef int BOOL;
typedef uint16_t WCHAR;

#define INVALID_HANDLE_VALUE ((void *)(intptr_t)-1)
#define PATH_BYTES 4096

/* ---------- strings and paths ---------- */

/* UTF-16 to UTF-8, at most n bytes with the terminator. */
static void from_wide(const WCHAR *w, char *out, size_t n)
{
    size_t o = 0;
    for (; w && *w && o + 4 < n; w++)
    {
        uint32_t c = *w;
        if (c >= 0xD800 && c < 0xDC00 && w[1] >= 0xDC00 && w[1] < 0xE000)
        {
            c = 0x10000 + ((c - 0xD800) << 10) + (*++w - 0xDC00);
        }
        if (c < 0x80) out[o++] = (char)c;
        else if (c < 0x800) { out[o++] = 0xC0 | (c >> 6); out[o++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[o++] = 0xE0 | (c >> 12); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
        else { out[o++] = 0xF0 | (c >> 18); out[o++] = 0x80 | ((c >> 12) & 0x3F); out[o++] = 0x80 | ((c >> 6) & 0x3F); out[o++] = 0x80 | (c & 0x3F); }
    }
    out[o] = 0;
}

/* UTF-8 to UTF-16 into n units with the terminator; returns the units written. */
static size_t to_wide(const char *s, WCHAR *out, size_t n)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t o = 0;
    while (*p && o + 2 < n)
    {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        c &= more == 3 ? 0x07 : more == 2 ? 0x0F : more == 1 ? 0x1F : 0x7F;
        while (more-- > 0 && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) { c -= 0x10000; out[o++] = 0xD800 + (c >> 10); out[o++] = 0xDC00 + (c & 0x3FF); }
        else out[o++] = (WCHAR)c;
    }
    out[o] = 0;
    return o;
}

/* A Windows-style path as this machine's path: \\?\ dropped, backslashes made slashes. */
static void unix_path(const char *in, char *out)
{
    if (!strncmp(in, "\\\\?\\", 4)) in += 4;
    snprintf(out, PATH_BYTES, "%s", in);
    for (char *c = out; *c; c++) if (*c == '\\') *c = '/';
}

/* Copies s into a caller's buffer of n chars: the length on success, else the size needed with the terminator. */
static uint32_t put_string(const char *s, char *buf, uint32_t n)
{
    size_t len = strlen(s);
    if (!buf || len + 1 > n) return (uint32_t)len + 1;
    memcpy(buf, s, len + 1);
    return (uint32_t)len;
}

/* ---------- files ---------- */

typedef struct { uint32_t dwLowDateTime, dwHighDateTime; } FILETIME;

/* WIN32_FIND_DATA as the callers declare it: Unicode, MAX_PATH = 3072, MAX_ALTERNATE = 14. */
typedef struct
{
    uint32_t dwFileAttributes;
    FILETIME ftCreationTime, ftLastAccessTime, ftLastWriteTime;
    uint32_t nFileSizeHigh, nFileSizeLow, dwReserved0, dwReserved1;
    WCHAR cFileName[3072];
    WCHAR cAlternate[14];
} WIN32_FIND_DATAW;

static FILETIME file_time(struct timespec t)
{
    uint64_t v = (uint64_t)t.tv_sec * 10000000ULL + t.tv_nsec / 100 + 116444736000000000ULL;
    FILETIME f = { (uint32_t)v, (uint32_t)(v >> 32) };
    return f;
}

/* Directory, read-only (no owner write bit), hidden (a dot name), else normal. */
static uint32_t attributes(const struct stat *st, const char *name)
{
    uint32_t a = S_ISDIR(st->st_mode) ? 0x10 : 0;
    if (!(st->st_mode & S_IWUSR)) a |= 0x01;
    if (name[0] == '.' && strcmp(name, ".") && strcmp(name, "..")) a |= 0x02;
    return a ? a : 0x80;
}

static int stat_any(const char *path, struct stat *st)
{
    return stat(path, st) == 0 || lstat(path, st) == 0 ? 0 : -1;
}

static const char *base_name(const char *path)
{
    const char *b = strrchr(path, '/');
    return b && b[1] ? b + 1 : path;
}

uint32_t GetFileAttributesA(const char *name)
{
    char path[PATH_BYTES];
    struct stat st;
    unix_path(name, path);
    return stat_any(path, &st) ? 0xFFFFFFFF : attributes(&st, base_name(path));
}

uint32_t GetFileAttributesW(const WCHAR *name)
{
    char path[PATH_BYTES];
    from_wide(name, path, sizeof path);
    return GetFileAttributesA(path);
}

typedef struct
{
    DIR *dir;                 /* NULL for a search that named one entry */
    char folder[PATH_BYTES];
    char pattern[PATH_BYTES];
} FIND;

static BOOL fill_find(const char *folder, const char *name, WIN32_FIND_DATAW *fd)
{
    char full[PATH_BYTES * 2];
    struct stat st;
    snprintf(full, sizeof full, "%s/%s", folder, name);
    if (stat_any(full, &st)) return 0;
    memset(fd, 0, sizeof *fd);
    fd->dwFileAttributes = attributes(&st, name);
    fd->ftCreationTime = file_time(st.st_ctim.tv_sec < st.st_mtim.tv_sec ? st.st_ctim : st.st_mtim);
    fd->ftLastAccessTime = file_time(st.st_atim);
    fd->ftLastWriteTime = file_time(st.st_mtim);
    if (!S_ISDIR(st.st_mode))
    {
        fd->nFileSizeHigh = (uint32_t)((uint64_t)st.st_size >> 32);
        fd->nFileSizeLow = (uint32_t)st.st_size;
    }
    to_wide(name, fd->cFileName, 3072);
    return 1;
}

/* Windows wildcards: * and ? without case; "*.*" takes every name. */
static int matches(const char *pattern, const char *name)
{
    return !strcmp(pattern, "*.*") || !fnmatch(pattern, name, FNM_CASEFOLD | FNM_NOESCAPE);
}

BOOL FindNextFileW(void *h, WIN32_FIND_DATAW *fd)
{
    FIND *f = h;
    struct dirent *e;
    while (f->dir && (e = readdir(f->dir)))
    {
        if (matches(f->pattern, e->d_name) && fill_find(f->folder, e->d_name, fd)) return 1;
    }
    errno = 18; /* ERROR_NO_MORE_FILES */
    return 0;
}

void *FindFirstFileW(const WCHAR *name, WIN32_FIND_DATAW *fd)
{
    char given[PATH_BYTES], path[PATH_BYTES];
    FIND *f = calloc(1, sizeof *f);
    from_wide(name, given, sizeof given);
    unix_path(given, path);
    char *slash = strrchr(path, '/');
    if (slash)
    {
        *slash = 0;
        snprintf(f->folder, sizeof f->folder, "%s", slash == path ? "/" : path);
        snprintf(f->pattern, sizeof f->pattern, "%s", slash + 1);
    }
    else
    {
        strcpy(f->folder, ".");
        snprintf(f->pattern, sizeof f->pattern, "%s", path);
    }
    if (strpbrk(f->pattern, "*?"))
    {
        f->dir = opendir(f->folder);
        if (f->dir && FindNextFileW(f, fd)) return f;
    }
    else if (fill_find(f->folder, f->pattern, fd))
    {
        return f;
    }
    if (f->dir) closedir(f->dir);
    free(f);
    return INVALID_HANDLE_VALUE;
}

BOOL FindClose(void *h)
{
    FIND *f = h;
    if (!f || h == INVALID_HANDLE_VALUE) return 0;
    if (f->dir) closedir(f->dir);
    free(f);
    return 1;
}

/*
 * A file handle keeps the path it was opened for and, once ReadDirectoryChangesW has run on it, the inotify
 * watch of that tree. CreateFile opens the file to check it can be had, then closes it again: no caller reads
 * or writes through the handle, and Mono's SafeFileHandle does not hand it back to CloseHandle.
 */
typedef struct
{
    char path[PATH_BYTES];
    int notify;               /* inotify descriptor, -1 before the first ReadDirectoryChangesW */
    uint32_t mask;
    char **folders;           /* watch descriptor -> folder relative to path */
    int count;
    char events[65536];
    ssize_t length, offset;   /* events read but not yet handed out */
} FILEHANDLE;

void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security, uint32_t disposition,
                  uint32_t flags, void *model)
{
    static const int create[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
    char path[PATH_BYTES];
    struct stat st;
    int fd;
    unix_path(name, path);
    int write = (access & (0x40000000 | 0x10000000 | 0x2 | 0x4)) != 0;
    if (stat(path, &st) == 0 && S_ISDIR(st.st_mode))
    {
        if (!(flags & 0x02000000)) { errno = 5; return INVALID_HANDLE_VALUE; } /* FILE_FLAG_BACKUP_SEMANTICS */
        fd = open(path, O_RDONLY | O_DIRECTORY);
    }
    else
    {
        fd = open(path, (write ? O_RDWR : O_RDONLY) | (disposition <= 5 ? create[disposition] : 0), 0666);
    }
    if (fd < 0) return INVALID_HANDLE_VALUE;
    close(fd);
    FILEHANDLE *h = calloc(1, sizeof *h);
    snprintf(h->path, sizeof h->path, "%s", path);
    h->notify = -1;
    return h;
}

BOOL CloseHandle(void *handle)
{
    FILEHANDLE *h = handle;
    if (!h || handle == INVALID_HANDLE_VALUE) return 0;
    if (h->notify >= 0) close(h->notify);
    for (int i = 0; i < h->count; i++) free(h->folders[i]);
    free(h->folders);
    free(h);
    return 1;
}

static __thread FILEHANDLE *walking;

static void watch(FILEHANDLE *h, const char *full)
{
    int wd = inotify_add_watch(h->notify, full, h->mask | IN_ONLYDIR);
    if (wd < 0) return;
    if (wd >= h->count)
    {
        h->folders = realloc(h->folders, (wd + 1) * sizeof *h->folders);
        memset(h->folders + h->count, 0, (wd + 1 - h->count) * sizeof *h->folders);
        h->count = wd + 1;
    }
    const char *rel = full + strlen(h->path);
    while (*rel == '/') rel++;
    free(h->folders[wd]);
    h->folders[wd] = strdup(rel);
}

static int watch_one(const char *full, const struct stat *st, int type, struct FTW *ftw)
{
    if (type == FTW_D) watch(walking, full);
    return 0;
}

/* Watches a folder, and with subtree every folder below it on the same file system. */
static void watch_tree(FILEHANDLE *h, const char *full, BOOL subtree)
{
    if (!subtree) { watch(h, full); return; }
    walking = h;
    nftw(full, watch_one, 64, FTW_PHYS | FTW_MOUNT);
}

/*
 * Synchronous form (no OVERLAPPED, no completion routine): waits for changes below the handle's folder and
 * fills FILE_NOTIFY_INFORMATION records (NextEntryOffset, Action, FileNameLength, UTF-16 name relative to
 * the folder). The watch starts on the first call and lives with the handle.
 */
BOOL ReadDirectoryChangesW(void *handle, void *buffer, uint32_t length, BOOL subtree, uint32_t filter,
                           uint32_t *returned, void *overlapped, void *routine)
{
    FILEHANDLE *h = handle;
    uint32_t used = 0, last = 0;
    *returned = 0;
    if (!h || handle == INVALID_HANDLE_VALUE) { errno = 6; return 0; }
    if (h->notify < 0)
    {
        h->notify = inotify_init1(IN_CLOEXEC);
        if (h->notify < 0) return 0;
        h->mask = IN_CREATE | IN_MOVED_TO;
        if (filter & 0x03) h->mask |= IN_DELETE | IN_MOVED_FROM;
        if (filter & 0x18) h->mask |= IN_MODIFY;
        if (filter & 0x1E4) h->mask |= IN_ATTRIB;
        watch_tree(h, h->path, subtree);
    }
    while (used == 0)
    {
        if (h->offset >= h->length)
        {
            h->length = read(h->notify, h->events, sizeof h->events);
            h->offset = 0;
            if (h->length <= 0) return 0;
        }
        while (h->offset < h->length)
        {
            struct inotify_event *e = (struct inotify_event *)(h->events + h->offset);
            if (e->mask & IN_Q_OVERFLOW) { h->offset = h->length; return 1; }
            const char *folder = e->wd < h->count ? h->folders[e->wd] : NULL;
            int action = e->mask & IN_CREATE ? 1 : e->mask & IN_DELETE ? 2 : e->mask & IN_MOVED_FROM ? 4
                       : e->mask & IN_MOVED_TO ? 5 : e->mask & (IN_MODIFY | IN_ATTRIB) ? 3 : 0;
            if (folder && action && e->len)
            {
                char rel[PATH_BYTES * 2];
                WCHAR wide[PATH_BYTES];
                snprintf(rel, sizeof rel, "%s%s%s", folder, *folder ? "/" : "", e->name);
                size_t units = to_wide(rel, wide, PATH_BYTES);
                uint32_t size = (uint32_t)((12 + units * 2 + 3) & ~3u);
                if (used + size > length && used) break;
                if (used + size > length)
                {
                    h->offset += sizeof *e + e->len; /* a name longer than the caller's buffer: an overflow */
                    return 1;
                }
                uint32_t *rec = (uint32_t *)((char *)buffer + used);
                if (used) *(uint32_t *)((char *)buffer + last) = used - last;
                rec[0] = 0;
                rec[1] = action;
                rec[2] = (uint32_t)(units * 2);
                memcpy(rec + 3, wide, units * 2);
                last = used;
                used += size;
                if ((e->mask & IN_ISDIR) && (action == 1 || action == 5))
                {
                    char full[PATH_BYTES * 3];
                    snprintf(full, sizeof full, "%s/%s", h->path, rel);
                    watch_tree(h, full, subtree);
                }
            }
            if (e->mask & IN_IGNORED && e->wd < h->count) { free(h->folders[e->wd]); h->folders[e->wd] = NULL; }
            h->offset += sizeof *e + e->len;
        }
    }
    *returned = used;
    return 1;
}

/* ---------- drives and folders ---------- */

/* The mount points that hold files: "/" and every other file system on a block device or a network share. */
uint32_t GetLogicalDriveStringsA(uint32_t n, char *buf)
{
    char list[PATH_BYTES] = "/";
    size_t len = 2;
    FILE *m = setmntent("/proc/mounts", "r");
    struct mntent *e;
    while (m && (e = getmntent(m)))
    {
        int network = !strncmp(e->mnt_type, "nfs", 3) || !strcmp(e->mnt_type, "cifs") || !strcmp(e->mnt_type, "smb3");
        size_t l = strlen(e->mnt_dir);
        struct stat st;
        if ((strncmp(e->mnt_fsname, "/dev/", 5) && !network) || !strcmp(e->mnt_dir, "/") || len + l + 3 > sizeof list
            || stat(e->mnt_dir, &st) || !S_ISDIR(st.st_mode))
            continue;
        sprintf(list + len, "%s/", e->mnt_dir);
        len += l + 2;
    }
    if (m) endmntent(m);
    list[len] = 0;
    if (!buf || len + 1 > n) return (uint32_t)len + 1;
    memcpy(buf, list, len + 1);
    return (uint32_t)len;
}

/* DRIVE_NO_ROOT_DIR, or the type of the file system that holds the path. */
uint32_t GetDriveTypeA(const char *root)
{
    char path[PATH_BYTES], type[64] = "", device[PATH_BYTES] = "";
    struct stat st;
    size_t best = 0;
    unix_path(root ? root : "/", path);
    if (stat(path, &st) || !S_ISDIR(st.st_mode)) return 1;
    char *real = realpath(path, NULL);
    FILE *m = setmntent("/proc/mounts", "r");
    struct mntent *e;
    while (real && m && (e = getmntent(m)))
    {
        size_t l = strlen(e->mnt_dir);
        int under = !strncmp(real, e->mnt_dir, l) && (real[l] == '/' || real[l] == 0 || l == 1);
        if (under && l >= best)
        {
            best = l;
            snprintf(type, sizeof type, "%s", e->mnt_type);
            snprintf(device, sizeof device, "%s", e->mnt_fsname);
        }
    }
    if (m) endmntent(m);
    free(real);
    if (!strcmp(type, "iso9660") || !strcmp(type, "udf")) return 5;
    if (!strncmp(type, "nfs", 3) || !strcmp(type, "cifs") || !strcmp(type, "smb3")) return 4;
    if (!strcmp(type, "tmpfs") || !strcmp(type, "ramfs")) return 6;
    if (strncmp(device, "/dev/", 5)) return 0;
    char removable[PATH_BYTES + 64];
    snprintf(removable, sizeof removable, "/sys/class/block/%s/removable", device + 5);
    FILE *r = fopen(removable, "r");
    int c = r ? fgetc(r) : '0';
    if (r) fclose(r);
    return c == '1' ? 2 : 3;
}

/* The folder that holds the system's programs and libraries. */
uint32_t GetWindowsDirectoryA(char *buf, uint32_t n)
{
    return put_string("/usr", buf, n);
}

/* The desktop and media folders as the XDG user folders (as Mono's Environment.GetFolderPath has them). */
static void user_folder(const char *key, const char *fallback, char *out)
{
    const char *home = getenv("HOME") ? getenv("HOME") : "/";
    char file[PATH_BYTES], line[PATH_BYTES];
    snprintf(out, PATH_BYTES, "%s/%s", home, fallback);
    snprintf(file, sizeof file, "%s/.config/user-dirs.dirs", home);
    FILE *f = fopen(file, "r");
    size_t kl = strlen(key);
    while (f && fgets(line, sizeof line, f))
    {
        if (strncmp(line, key, kl) || line[kl] != '=') continue;
        char *v = line + kl + 1, *end;
        if (*v == '"') v++;
        if ((end = strpbrk(v, "\"\n"))) *end = 0;
        if (!strncmp(v, "$HOME", 5)) snprintf(out, PATH_BYTES, "%s%s", home, v + 5);
        else snprintf(out, PATH_BYTES, "%s", v);
    }
    if (f) fclose(f);
}

BOOL SHGetSpecialFolderPathA(void *owner, char *buf, int folder, BOOL create)
{
    char path[PATH_BYTES];
    const char *home = getenv("HOME") ? getenv("HOME") : "/";
    struct stat st;
    switch (folder)
    {
    case 0x00: case 0x10: user_folder("XDG_DESKTOP_DIR", "Desktop", path); break;
    case 0x05: snprintf(path, sizeof path, "%s", home); break;
    case 0x0D: user_folder("XDG_MUSIC_DIR", "Music", path); break;
    case 0x0E: user_folder("XDG_VIDEOS_DIR", "Videos", path); break;
    case 0x27: user_folder("XDG_PICTURES_DIR", "Pictures", path); break;
    case 0x1A: snprintf(path, sizeof path, "%s/.config", home); break;
    case 0x1C: snprintf(path, sizeof path, "%s/.local/share", home); break;
    case 0x23: strcpy(path, "/usr/share"); break;
    case 0x24: case 0x25: strcpy(path, "/usr"); break;
    case 0x28: snprintf(path, sizeof path, "%s", home); break;
    default: buf[0] = 0; return 0;
    }
    if (stat(path, &st) && (!create || mkdir(path, 0755)))
    {
        buf[0] = 0;
        return 0;
    }
    put_string(path, buf, 260);
    return 1;
}

/* ---------- INI files ---------- */

static char *trim(char *s)
{
    while (*s == ' ' || *s == '\t') s++;
    char *e = s + strlen(s);
    while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
    return s;
}

/* The file's lines, each cut at its line end; the count goes to *count. */
static char **read_lines(const char *path, int *count)
{
    char **lines = NULL, *line = NULL;
    size_t cap = 0;
    int n = 0;
    FILE *f = fopen(path, "r");
    while (f && getline(&line, &cap, f) >= 0)
    {
        lines = realloc(lines, (n + 1) * sizeof *lines);
        lines[n] = strdup(!n && !strncmp(line, "\xEF\xBB\xBF", 3) ? line + 3 : line);
        lines[n][strcspn(lines[n], "\r\n")] = 0;
        n++;
    }
    free(line);
    if (f) fclose(f);
    *count = n;
    return lines;
}

static void free_lines(char **lines, int n)
{
    for (int i = 0; i < n; i++) free(lines[i]);
    free(lines);
}

/* The section name of a "[name]" line, else NULL. */
static char *section_of(char *line)
{
    char *s = trim(line);
    if (*s != '[') return NULL;
    char *e = strchr(s, ']');
    if (e) *e = 0;
    return trim(s + 1);
}

/* Appends a name to a list of NUL-ended names, keeping room for the closing NUL. */
static void add_name(char *buf, int size, int *used, const char *name, int *cut)
{
    int l = (int)strlen(name);
    if (*cut || *used + l + 2 > size) { *cut = 1; return; }
    memcpy(buf + *used, name, l + 1);
    *used += l + 1;
}

/*
 * One key's value (quotes taken off), or with a null key every key of the section, or with a null section
 * every section name (names NUL-ended, the list closed by a second NUL). Missing: the default.
 */
int GetPrivateProfileStringA(const char *section, const char *key, const char *def, char *buf, int size, const char *file)
{
    char path[PATH_BYTES];
    int n, used = 0, cut = 0, in = 0;
    if (!buf || size <= 0) return 0;
    unix_path(file ? file : "", path);
    char **lines = read_lines(path, &n);
    for (int i = 0; i < n; i++)
    {
        char copy[PATH_BYTES];
        snprintf(copy, sizeof copy, "%s", lines[i]);
        char *name = section_of(copy);
        if (name)
        {
            in = section && !strcasecmp(name, section);
            if (!section) add_name(buf, size, &used, name, &cut);
            continue;
        }
        char *eq = strchr(copy, '=');
        if (!in || !eq || *trim(copy) == ';') continue;
        *eq = 0;
        if (!key)
        {
            add_name(buf, size, &used, trim(copy), &cut);
            continue;
        }
        if (strcasecmp(trim(copy), key)) continue;
        char *v = trim(eq + 1);
        size_t l = strlen(v);
        if (l >= 2 && ((v[0] == '"' && v[l - 1] == '"') || (v[0] == '\'' && v[l - 1] == '\''))) { v[l - 1] = 0; v++; }
        free_lines(lines, n);
        snprintf(buf, size, "%s", v);
        return (int)strlen(buf);
    }
    free_lines(lines, n);
    if (!section || !key)
    {
        buf[used] = 0;
        if (size > 1) buf[used + 1 > size - 1 ? size - 1 : used + 1] = 0;
        return cut ? size - 2 : used;
    }
    char value[PATH_BYTES];
    snprintf(value, sizeof value, "%s", def ? def : "");
    char *e = value + strlen(value);
    while (e > value && e[-1] == ' ') *--e = 0;
    snprintf(buf, size, "%s", value);
    return (int)strlen(buf);
}

/*
 * Sets one key (adding the section or key where missing); a null value deletes the key, a null key the whole
 * section. The file is made when it is missing; other lines stay as they were.
 */
int64_t WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    char path[PATH_BYTES];
    int n, in = 0, done = 0, end = -1;
    if (!section || !file) return 0;
    unix_path(file, path);
    char **lines = read_lines(path, &n);
    char *tmp = malloc(strlen(path) + 8);
    sprintf(tmp, "%s.~tmp", path);
    FILE *out = fopen(tmp, "w");
    if (!out) { free_lines(lines, n); free(tmp); return 0; }
    for (int i = 0; i <= n; i++)
    {
        char copy[PATH_BYTES];
        snprintf(copy, sizeof copy, "%s", i < n ? lines[i] : "[]");
        char *name = section_of(copy);
        if (name || i == n)
        {
            if (in && !done && key && value) { fprintf(out, "%s=%s\r\n", key, value); done = 1; }
            in = name && i < n && !strcasecmp(name, section);
            if (in) end = i;
        }
        else if (in && key)
        {
            char *eq = strchr(copy, '=');
            if (eq) *eq = 0;
            if (eq && !done && !strcasecmp(trim(copy), key))
            {
                if (value) fprintf(out, "%s=%s\r\n", key, value);
                done = 1;
                continue;
            }
        }
        if (i == n || (in && !key)) continue;
        fprintf(out, "%s\r\n", lines[i]);
    }
    if (end < 0 && key && value) fprintf(out, "[%s]\r\n%s=%s\r\n", section, key, value);
    free_lines(lines, n);
    BOOL ok = fclose(out) == 0 && rename(tmp, path) == 0;
    if (!ok) unlink(tmp);
    free(tmp);
    return ok;
}

/* ---------- system ---------- */

/* OSVERSIONINFOEX as declared (CharSet.Auto, so the ANSI form: 128 chars of szCSDVersion). */
typedef struct
{
    int32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
    char szCSDVersion[128];
    int16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
    uint8_t wProductType, wReserved;
} OSVERSIONINFOEXA;

/* The running kernel's release numbers and version text; Unix as Mono's Environment.OSVersion has it; a workstation. */
BOOL GetVersionExA(OSVERSIONINFOEXA *v)
{
    struct utsname u;
    if (!v || v->dwOSVersionInfoSize < (int32_t)offsetof(OSVERSIONINFOEXA, wServicePackMajor) || uname(&u))
    {
        errno = 122; /* ERROR_INSUFFICIENT_BUFFER */
        return 0;
    }
    int size = v->dwOSVersionInfoSize;
    memset(v, 0, size < (int)sizeof *v ? (size_t)size : sizeof *v);
    v->dwOSVersionInfoSize = size;
    sscanf(u.release, "%d.%d.%d", &v->dwMajorVersion, &v->dwMinorVersion, &v->dwBuildNumber);
    v->dwPlatformId = 4;
    snprintf(v->szCSDVersion, sizeof v->szCSDVersion, "%s", u.version);
    if (size >= (int)sizeof *v) v->wProductType = 1; /* VER_NT_WORKSTATION */
    return 1;
}

/* This machine's locale (from LC_ALL, LC_* and LANG); the C and POSIX locales are Windows' invariant locale. */
static locale_t machine_locale(int *invariant)
{
    locale_t l = newlocale(LC_ALL_MASK, "", (locale_t)0);
    if (!l) l = newlocale(LC_ALL_MASK, "C", (locale_t)0);
    const char *name = nl_langinfo_l(_NL_LOCALE_NAME(LC_CTYPE), l);
    *invariant = !strcmp(name, "C") || !strcmp(name, "POSIX") || !strncmp(name, "C.", 2);
    return l;
}

/* LOCALE_INVARIANT for the C locale; any other has no Windows number, which Windows gives as LOCALE_CUSTOM_DEFAULT. */
uint32_t GetUserDefaultLCID(void)
{
    int invariant;
    freelocale(machine_locale(&invariant));
    return invariant ? 0x007F : 0x0C00;
}

uint16_t GetSystemDefaultLangID(void)
{
    return (uint16_t)GetUserDefaultLCID();
}

/* A strftime format as a Windows date or time picture. */
static void picture(const char *f, char *out, size_t n)
{
    size_t o = 0;
    for (; *f && o + 12 < n; f++)
    {
        if (*f != '%') { out[o++] = *f; continue; }
        const char *p;
        switch (*++f)
        {
        case 'd': p = "dd"; break;    case 'e': p = "d"; break;     case 'm': p = "MM"; break;
        case 'y': p = "yy"; break;    case 'Y': p = "yyyy"; break;  case 'b': p = "MMM"; break;
        case 'H': p = "HH"; break;    case 'I': p = "hh"; break;    case 'M': p = "mm"; break;
        case 'S': p = "ss"; break;    case 'p': p = "tt"; break;    case 'T': p = "HH:mm:ss"; break;
        case 'R': p = "HH:mm"; break; case 'r': p = "hh:mm:ss tt"; break; case 'D': p = "MM/dd/yy"; break;
        case 'F': p = "yyyy-MM-dd"; break;
        case 0: f--; continue;
        default: p = ""; break;
        }
        o += snprintf(out + o, n - o, "%s", p);
    }
    out[o] = 0;
}

/* Locale data of this machine's locale, for the LCIDs that name it; the count includes the terminator. */
int GetLocaleInfoA(uint32_t lcid, uint32_t type, char *buf, int n)
{
    int invariant;
    char value[256];
    uint32_t own = GetUserDefaultLCID();
    if (lcid != own && lcid != 0x0400 && lcid != 0x0800 && lcid != (own & 0xFFFF)) { errno = 87; return 0; }
    locale_t l = machine_locale(&invariant);
    switch (type & 0x0FFFFFFF)
    {
    case 0x01: snprintf(value, sizeof value, "%04x", own & 0xFFFF); break;                 /* LOCALE_ILANGUAGE */
    case 0x02:                                                                             /* LOCALE_SLANGUAGE */
        snprintf(value, sizeof value, *nl_langinfo_l(_NL_IDENTIFICATION_TERRITORY, l) ? "%s (%s)" : "%s",
                 nl_langinfo_l(_NL_IDENTIFICATION_LANGUAGE, l), nl_langinfo_l(_NL_IDENTIFICATION_TERRITORY, l));
        break;
    case 0x06: snprintf(value, sizeof value, "%s", nl_langinfo_l(_NL_ADDRESS_COUNTRY_NAME, l)); break;
    case 0x07: snprintf(value, sizeof value, "%s", nl_langinfo_l(_NL_ADDRESS_COUNTRY_AB3, l)); break;
    case 0x0E: snprintf(value, sizeof value, "%s", nl_langinfo_l(RADIXCHAR, l)); break;
    case 0x0F: snprintf(value, sizeof value, "%s", nl_langinfo_l(THOUSEP, l)); break;
    case 0x1003: picture(nl_langinfo_l(T_FMT, l), value, sizeof value); break;            /* LOCALE_STIMEFORMAT */
    case 0x1F: picture(nl_langinfo_l(D_FMT, l), value, sizeof value); break;              /* LOCALE_SSHORTDATE */
    default: freelocale(l); errno = 1004; return 0;                                       /* ERROR_INVALID_FLAGS */
    }
    freelocale(l);
    int len = (int)strlen(value) + 1;
    if (n == 0) return len;
    if (!buf || len > n) { errno = 122; return 0; }
    memcpy(buf, value, len);
    return len;
}

/* ---------- windows (user32) ---------- */

/* Xlib through dlopen (no X11 headers needed): a window and an atom are unsigned long, a display opaque. */
static struct
{
    void *(*OpenDisplay)(const char *);
    int (*CloseDisplay)(void *);
    unsigned long (*DefaultRootWindow)(void *);
    int (*QueryTree)(void *, unsigned long, unsigned long *, unsigned long *, unsigned long **, unsigned int *);
    unsigned long (*InternAtom)(void *, const char *, int);
    int (*GetWindowProperty)(void *, unsigned long, unsigned long, long, long, int, unsigned long,
                             unsigned long *, int *, unsigned long *, unsigned long *, unsigned char **);
    int (*Free)(void *);
    void *(*SetErrorHandler)(void *);
} x;

/* Errors of the search (a window closed meanwhile) are ignored; Xlib's own handler would end the process. */
static int x_ignore(void *display, void *event) { return 0; }

/* Whether window w has the property prop; with a title, whether its text is that title (case ignored, as Windows). */
static int x_has(void *d, unsigned long w, unsigned long prop, const char *title)
{
    unsigned long type = 0, n = 0, after;
    int format = 0, found;
    unsigned char *data = NULL;
    if (x.GetWindowProperty(d, w, prop, 0, 1024, 0, 0, &type, &format, &n, &after, &data) != 0) return 0;
    found = type != 0 && (!title || (format == 8 && !strcasecmp((char *)data, title)));
    if (data) x.Free(data);
    return found;
}

/* The window with the title below the root (depth -1): a child of the root, or below a window manager's frame the
   program's window (the one marked WM_STATE), searched a few levels down; the controls inside a window are not. */
static unsigned long x_find(void *d, unsigned long w, const char *title, unsigned long *atoms, int depth)
{
    unsigned long root, parent, *children = NULL, found = 0;
    unsigned int n = 0;
    int managed = depth > 0 && x_has(d, w, atoms[2], NULL);
    if ((depth == 0 || managed) && (x_has(d, w, atoms[0], title) || x_has(d, w, atoms[1], title))) return w;
    if (managed || depth == 3 || !x.QueryTree(d, w, &root, &parent, &children, &n)) return 0;
    for (unsigned int i = 0; i < n && !found; i++) found = x_find(d, children[i], title, atoms, depth + 1);
    if (children) x.Free(children);
    return found;
}

/* The top-level window of any program on the display ($DISPLAY) whose title is lpWindowName, hidden ones too;
   0 when there is none or no display. The class name is not compared (the callers give none). */
int FindWindowA(const char *cls, const char *title)
{
    static void *lib;
    if (!lib && (lib = dlopen("libX11.so.6", RTLD_NOW)))
    {
        const char *names[] = { "XOpenDisplay", "XCloseDisplay", "XDefaultRootWindow", "XQueryTree", "XInternAtom",
                                "XGetWindowProperty", "XFree", "XSetErrorHandler" };
        for (int i = 0; i < 8; i++) ((void **)&x)[i] = dlsym(lib, names[i]);
    }
    void *d = lib && title ? x.OpenDisplay(NULL) : NULL;
    if (!d) return 0;
    void *handler = x.SetErrorHandler(x_ignore);
    unsigned long atoms[3] = { x.InternAtom(d, "_NET_WM_NAME", 0), x.InternAtom(d, "WM_NAME", 0),
                               x.InternAtom(d, "WM_STATE", 0) };
    unsigned long found = x_find(d, x.DefaultRootWindow(d), title, atoms, -1);
    x.CloseDisplay(d);
    x.SetErrorHandler(handler);
    return (int)found;
}
intptr_t SendMessageA(void *wnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
intptr_t SetParent(void *child, void *parent) { return 0; }
BOOL ShowWindow(void *wnd, int show) { return 0; }
BOOL ShowWindowAsync(void *wnd, int show) { return 0; }
BOOL SetForegroundWindow(void *wnd) { return 0; }
BOOL BringWindowToTop(void *wnd) { return 0; }
BOOL ReleaseCapture(void) { return 1; }
int SetWindowLongA(void *wnd, int index, int value) { return 0; }
int CallWindowProcA(int proc, int wnd, int msg, intptr_t wparam, intptr_t lparam) { return 0; }
