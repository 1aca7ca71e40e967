/*
 * Stand-in for SQLSrvBackup.dll, the SQL Server backup library of the SQL tile (AdvanceBackup SQLInstance.cs), under Mono
 * on Linux. It is not Windows code: gcc builds it as an ELF library under the Windows name, which Mono loads
 * from the install folder for [DllImport("SQLSrvBackup.dll")], and the tile's component check finds it there.
 * It works on the SQL Server stand-in's data folder (SqlServer.cs): $SQLSERVER_DATA, else SqlServerData beside
 * this library; an instance "HOST\NAME" is the folder NAME, the default instance (a bare host name) the folder
 * MSSQLSERVER, and its databases.txt lists one database a line: name, data file, log file (tab-separated;
 * a relative path is under the instance folder).
 * A .dmp starts with the line SQLDUMP, then "D|L <tab> logical name <tab> original path <tab> bytes" lines
 * and an empty line, then the data and log file bytes.
 * Paths: a backslash is a separator on input; on output a path is written as the product writes one, the
 * root followed by backslash-separated names ("/srv\sql\Sales.mdf").
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <libgen.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

typedef int BOOL;
#define PATH_BYTES 4096

static void unix_path(const char *in, char *out)
{
    snprintf(out, PATH_BYTES, "%s", in ? in : "");
    for (char *p = out; *p; p++)
        if (*p == '\\')
            *p = '/';
}

static void product_path(const char *in, char *out)
{
    snprintf(out, PATH_BYTES, "%s", in);
    for (char *p = out + 1; *p; p++)
        if (*p == '/')
            *p = '\\';
}

/* The database name without the square brackets the product puts around it. */
static void bare_name(const char *in, char *out)
{
    snprintf(out, PATH_BYTES, "%s", in[0] == '[' ? in + 1 : in);
    size_t n = strlen(out);
    if (n > 0 && out[n - 1] == ']')
        out[n - 1] = 0;
}

static void instance_dir(const char *server, char *out)
{
    char root[PATH_BYTES];
    const char *env = getenv("SQLSERVER_DATA");
    if (env && *env)
        snprintf(root, PATH_BYTES, "%s", env);
    else
    {
        Dl_info info;
        char self[PATH_BYTES];
        dladdr((void *)instance_dir, &info);
        snprintf(self, PATH_BYTES, "%s", info.dli_fname);
        snprintf(root, PATH_BYTES, "%s/SqlServerData", dirname(self));
    }
    const char *slash = server ? strchr(server, '\\') : NULL;
    snprintf(out, PATH_BYTES, "%s/%s", root, slash && slash[1] ? slash + 1 : "MSSQLSERVER");
}

/* A path of databases.txt: a relative one is under the instance folder. */
static void resolve(const char *dir, const char *path, char *out)
{
    if (path[0] == '/')
        snprintf(out, PATH_BYTES, "%s", path);
    else
        snprintf(out, PATH_BYTES, "%s/%s", dir, path);
}

/* Finds the database in the instance's list: 1 with its data and log file, else 0. */
static int find_database(const char *server, const char *name, char *data, char *log)
{
    char dir[PATH_BYTES], list[PATH_BYTES], line[3 * PATH_BYTES];
    int found = 0;
    instance_dir(server, dir);
    snprintf(list, PATH_BYTES, "%s/databases.txt", dir);
    FILE *f = fopen(list, "r");
    if (!f)
        return 0;
    while (!found && fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        char *n = strtok(line, "\t"), *d = strtok(NULL, "\t"), *l = strtok(NULL, "\t");
        if (n && d && l && strcasecmp(n, name) == 0)
        {
            resolve(dir, d, data);
            resolve(dir, l, log);
            found = 1;
        }
    }
    fclose(f);
    return found;
}

static void write_error(const char *appPath, const char *errorLog, const char *text)
{
    char path[PATH_BYTES], file[PATH_BYTES];
    snprintf(file, PATH_BYTES, "%s/%s", appPath, errorLog);
    unix_path(file, path);
    FILE *f = fopen(path, "a");
    if (f)
    {
        fprintf(f, "%s\n", text);
        fclose(f);
    }
}

static long file_size(const char *dir, const char *path)
{
    struct stat st;
    char full[PATH_BYTES];
    resolve(dir, path, full);
    return stat(full, &st) == 0 ? (long)st.st_size : 0;
}

/* Writes the instance's databases to sAppPath + sOutputLog: a line with the name, a line with the size in KB. */
BOOL GetDatabaseList(const char *sServerName, const char *sUsername, const char *sPassword, const char *sError,
                     const char *sAppPath, const char *sOutputLog, const char *sErrorLog, const char *sTraceFile)
{
    char dir[PATH_BYTES], list[PATH_BYTES], out[PATH_BYTES], file[PATH_BYTES], line[3 * PATH_BYTES];
    instance_dir(sServerName, dir);
    snprintf(list, PATH_BYTES, "%s/databases.txt", dir);
    FILE *f = fopen(list, "r");
    if (!f)
    {
        write_error(sAppPath, sErrorLog, "Cannot connect to the SQL Server instance.");
        return 0;
    }
    snprintf(file, PATH_BYTES, "%s%s", sAppPath, sOutputLog);
    unix_path(file, out);
    FILE *o = fopen(out, "w");
    if (!o)
    {
        fclose(f);
        return 0;
    }
    while (fgets(line, sizeof line, f))
    {
        line[strcspn(line, "\r\n")] = 0;
        char *n = strtok(line, "\t"), *d = strtok(NULL, "\t"), *l = strtok(NULL, "\t");
        if (n && d && l)
            fprintf(o, "%s\n%ld\n", n, (file_size(dir, d) + file_size(dir, l)) / 1024);
    }
    fclose(o);
    fclose(f);
    return 1;
}

/*
 * Type 3: the file layout in the dump sDataBase ("-RestoreFileList", then "name\bpath\bD" and "...\bL");
 * type 4: the files the database named sDataBase has on the instance, or would get in its Data folder
 * ("-LocalFileList", then "name\bpath\bdata only" and "...\blog only"). Written to sAppPath\sOutputLog.
 */
BOOL GetFilePaths(const char *sServerName, const char *sDataBase, const char *sUsername, const char *sPassword,
                  const char *sError, const char *sAppPath, const char *sOutputLog, const char *sErrorLog,
                  const char *sTraceFile, int iType)
{
    char out[PATH_BYTES], file[PATH_BYTES], path[PATH_BYTES], line[3 * PATH_BYTES];
    snprintf(file, PATH_BYTES, "%s/%s", sAppPath, sOutputLog);
    unix_path(file, out);
    FILE *o = fopen(out, "w"); /* the output holds this call's answer only: empty when it fails */
    if (!o)
        return 0;
    if (iType == 3)
    {
        unix_path(sDataBase, path);
        FILE *f = fopen(path, "rb");
        if (!f || !fgets(line, sizeof line, f) || strncmp(line, "SQLDUMP", 7) != 0)
        {
            if (f)
                fclose(f);
            fclose(o);
            write_error(sAppPath, sErrorLog, "The file is not a database backup file.");
            return 0;
        }
        fprintf(o, "-RestoreFileList\n");
        while (fgets(line, sizeof line, f) && line[0] != '\n')
        {
            line[strcspn(line, "\r\n")] = 0;
            char *t = strtok(line, "\t"), *n = strtok(NULL, "\t"), *p = strtok(NULL, "\t");
            if (t && n && p)
            {
                product_path(p, path);
                fprintf(o, "%s\b%s\b%s\n", n, path, t);
            }
        }
        fclose(o);
        fclose(f);
        return 1;
    }
    if (iType == 4)
    {
        char name[PATH_BYTES], data[PATH_BYTES], log[PATH_BYTES], dir[PATH_BYTES];
        bare_name(sDataBase, name);
        if (!find_database(sServerName, name, data, log))
        {
            instance_dir(sServerName, dir);
            snprintf(data, PATH_BYTES, "%s/Data/%s.mdf", dir, name);
            snprintf(log, PATH_BYTES, "%s/Data/%s_log.ldf", dir, name);
        }
        product_path(data, path);
        fprintf(o, "-LocalFileList\n%s\b%s\bdata only\n", name, path);
        product_path(log, path);
        fprintf(o, "%s_log\b%s\blog only\n", name, path);
        fclose(o);
        return 1;
    }
    fclose(o);
    return 0;
}
