/*
 * Stand-in for the Windows kernel32 INI functions (GetPrivateProfileString,
 * WritePrivateProfileString), as the project's three INI classes call them.
 * Built by stubs/native/Native.csproj into libkernel32.so beside the assemblies.
 * It reads and writes real INI files on this machine: sections and keys match
 * without regard to case, a null section lists the section names and a null key
 * lists the keys of a section, each ending in a null and the list in a second one.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

static void unix_path(const char *in, char *out, size_t size)
{
    size_t i;
    for (i = 0; in[i] && i + 1 < size; i++)
        out[i] = in[i] == '\\' ? '/' : in[i];
    out[i] = 0;
}

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = 0;
    return s;
}

/* Reads the whole file into memory, without a UTF-8 byte order mark; NULL when missing. */
static char *read_file(const char *file)
{
    char path[LINE_MAX_LEN];
    FILE *f;
    long n;
    char *data;
    unix_path(file, path, sizeof path);
    f = fopen(path, "rb");
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    fseek(f, 0, SEEK_SET);
    data = calloc(1, n + 1);
    if (fread(data, 1, n, f) != (size_t)n) n = 0;
    data[n] = 0;
    fclose(f);
    if ((unsigned char)data[0] == 0xEF && (unsigned char)data[1] == 0xBB && (unsigned char)data[2] == 0xBF)
        memmove(data, data + 3, n - 2);
    return data;
}

/* Appends a null-terminated entry to a double-null list of size bytes. */
static void list_add(char *buf, int size, int *used, const char *item)
{
    int len = (int)strlen(item);
    if (*used + len + 2 > size) len = size - *used - 2;
    if (len < 0) return;
    memcpy(buf + *used, item, len);
    *used += len;
    buf[(*used)++] = 0;
    buf[*used] = 0;
}

static int copy_value(const char *value, char *buf, int size)
{
    int len = (int)strlen(value);
    if (size <= 0) return 0;
    if (len > size - 1) len = size - 1;
    memcpy(buf, value, len);
    buf[len] = 0;
    return len;
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *buf, int size, const char *file)
{
    char *data = read_file(file), *line, *next, *current = NULL;
    int used = 0;
    const char *found = NULL;
    long result;
    char value[LINE_MAX_LEN];
    if (size > 0) buf[0] = 0;
    if (size > 1) buf[1] = 0;
    for (line = data; line && *line; line = next) {
        char *eq, *name;
        next = strchr(line, '\n');
        if (next) *next++ = 0; else next = line + strlen(line);
        line = trim(line);
        if (*line == ';' || *line == '#' || *line == 0) continue;
        if (*line == '[') {
            char *close = strchr(line, ']');
            if (close) *close = 0;
            current = trim(line + 1);
            if (!section) list_add(buf, size, &used, current);
            continue;
        }
        if (!section || !current || strcasecmp(current, section) != 0) continue;
        eq = strchr(line, '=');
        if (eq) *eq = 0;
        name = trim(line);
        if (!key) { list_add(buf, size, &used, name); continue; }
        if (eq && !found && strcasecmp(name, key) == 0) {
            char *v = trim(eq + 1);
            size_t n = strlen(v);
            if (n >= 2 && ((v[0] == '"' && v[n - 1] == '"') || (v[0] == '\'' && v[n - 1] == '\''))) {
                v[n - 1] = 0;
                v++;
            }
            snprintf(value, sizeof value, "%s", v);
            found = value;
        }
    }
    free(data);
    if (!section || !key) return used;
    result = copy_value(found ? found : (def ? def : ""), buf, size);
    return result;
}

long WritePrivateProfileString(const char *section, const char *key, const char *value, const char *file)
{
    char path[LINE_MAX_LEN];
    char *data = read_file(file), *line, *next;
    FILE *f;
    int in_section = 0, section_seen = 0, written = 0;
    if (!section) return 0;
    unix_path(file, path, sizeof path);
    f = fopen(path, "wb");
    if (!f) { free(data); return 0; }
    for (line = data; line && *line; line = next) {
        char copy[LINE_MAX_LEN], *t;
        next = strchr(line, '\n');
        if (next) *next++ = 0; else next = line + strlen(line);
        if (strlen(line) && line[strlen(line) - 1] == '\r') line[strlen(line) - 1] = 0;
        snprintf(copy, sizeof copy, "%s", line);
        t = trim(copy);
        if (*t == '[') {
            char *close = strchr(t, ']');
            if (in_section && key && value && !written) { fprintf(f, "%s=%s\n", key, value); written = 1; }
            if (close) *close = 0;
            in_section = strcasecmp(trim(t + 1), section) == 0;
            if (in_section) section_seen = 1;
            if (in_section && !key) continue; /* a null key deletes the section */
        } else if (in_section) {
            char *eq = strchr(t, '=');
            if (!key) continue;
            if (eq && *t != ';') {
                *eq = 0;
                if (strcasecmp(trim(t), key) == 0) {
                    if (value && !written) fprintf(f, "%s=%s\n", key, value);
                    written = 1; /* a null value deletes the key */
                    continue;
                }
            }
        }
        fprintf(f, "%s\n", line);
    }
    if (key && value && !written) {
        if (!section_seen) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, value);
    }
    fclose(f);
    free(data);
    return 1;
}

/* GetCurrentThreadId (010's DumpMaker): the id of the calling thread as the system numbers it. */
#include <sys/syscall.h>
#include <unistd.h>
unsigned int GetCurrentThreadId(void) { return (unsigned int)syscall(SYS_gettid); }
