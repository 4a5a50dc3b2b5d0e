/*
 * Stand-in for kernel32's INI functions (GetPrivateProfileString, WritePrivateProfileString),
 * which Mono cannot find on Linux. Built as libkernel32.so beside RalnoNix.exe, it serves
 * FormMain's [DllImport("kernel32")] declarations unchanged, with the Windows INI behaviour the
 * program relies on: the default comes back when the file, section or key is missing; a write
 * creates the file and the section, replaces a value in place and adds a new key at the end of
 * its section. Names compare without case; values are trimmed.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAX_LINES 1024
#define LINE_LEN 1024

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

/* Reads the file into lines; returns the count, or -1 when it cannot be opened. */
static int read_lines(const char *path, char lines[][LINE_LEN])
{
    FILE *f = fopen(path, "r");
    int n = 0;
    if (!f) return -1;
    while (n < MAX_LINES && fgets(lines[n], LINE_LEN, f)) {
        lines[n][strcspn(lines[n], "\r\n")] = '\0';
        n++;
    }
    fclose(f);
    return n;
}

/* Section header "[name]": copies the trimmed name into out and returns 1. */
static int section_name(const char *line, char *out)
{
    char buf[LINE_LEN], *s, *close;
    strcpy(buf, line);
    s = trim(buf);
    if (*s != '[' || !(close = strchr(s, ']'))) return 0;
    *close = '\0';
    strcpy(out, trim(s + 1));
    return 1;
}

/* "key=value" line whose key is key: returns the trimmed value inside buf, else NULL. */
static char *key_value(const char *line, const char *key, char *buf)
{
    char *eq;
    strcpy(buf, line);
    if (!(eq = strchr(buf, '='))) return NULL;
    *eq = '\0';
    if (strcasecmp(trim(buf), key) != 0) return NULL;
    return trim(eq + 1);
}

long GetPrivateProfileString(const char *section, const char *key, const char *def,
                             char *retVal, int size, const char *filePath)
{
    static char lines[MAX_LINES][LINE_LEN];
    char name[LINE_LEN], buf[LINE_LEN];
    const char *found = def ? def : "";
    int n = read_lines(filePath, lines), i, inside = 0;
    long len;

    for (i = 0; i < n; i++) {
        char *value;
        if (section_name(lines[i], name)) {
            inside = strcasecmp(name, section) == 0;
        } else if (inside && (value = key_value(lines[i], key, buf)) != NULL) {
            found = value;
            break;
        }
    }
    if (size <= 0) return 0;
    len = (long)strlen(found);
    if (len > size - 1) len = size - 1;
    memcpy(retVal, found, (size_t)len);
    retVal[len] = '\0';
    return len;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    static char lines[MAX_LINES][LINE_LEN];
    char name[LINE_LEN], buf[LINE_LEN];
    int n = read_lines(filePath, lines), i, inside = 0, sect = -1, last = -1, hit = -1;
    FILE *f;

    if (n < 0) n = 0;
    for (i = 0; i < n; i++) {
        if (section_name(lines[i], name)) {
            inside = strcasecmp(name, section) == 0;
            if (inside && sect < 0) sect = last = i;
        } else if (inside) {
            if (lines[i][0] != '\0') last = i;
            if (hit < 0 && key_value(lines[i], key, buf)) hit = i;
        }
    }

    if (!(f = fopen(filePath, "w"))) return 0;
    for (i = 0; i < n; i++) {
        if (i == hit) {
            if (val) fprintf(f, "%s=%s\n", key, val);   /* a NULL value deletes the key */
        } else {
            fprintf(f, "%s\n", lines[i]);
        }
        if (i == last && hit < 0 && val) fprintf(f, "%s=%s\n", key, val);
    }
    if (sect < 0 && val) fprintf(f, "[%s]\n%s=%s\n", section, key, val);
    fclose(f);
    return 1;
}
