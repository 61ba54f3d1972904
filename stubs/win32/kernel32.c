/*
 * Stand-in for the Windows kernel32 profile functions that Aggregator calls through DllImport:
 * GetPrivateProfileString and WritePrivateProfileString. Built as libkernel32.so next to
 * Aggregator.exe, where Mono finds it. It really reads and writes ini files: section and key
 * are matched without case, '\' in the file name is taken as a path separator, and a write
 * with a null section only flushes (nothing is cached, so there is nothing to do).
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *fileName)
{
    char *path = strdup(fileName);
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    return path;
}

static char *trim(char *s)
{
    while (isspace((unsigned char)*s))
        s++;
    char *end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

/* Reads the whole file into a list of lines, without their line ends. */
static char **read_lines(const char *path, int *count)
{
    char **lines = NULL;
    int n = 0;
    FILE *f = fopen(path, "r");
    if (f) {
        char *line = NULL;
        size_t cap = 0;
        ssize_t len;
        while ((len = getline(&line, &cap, f)) >= 0) {
            while (len > 0 && (line[len - 1] == '\n' || line[len - 1] == '\r'))
                line[--len] = '\0';
            lines = realloc(lines, (n + 1) * sizeof(char *));
            lines[n++] = strdup(line);
        }
        free(line);
        fclose(f);
    }
    *count = n;
    return lines;
}

static void free_lines(char **lines, int n)
{
    for (int i = 0; i < n; i++)
        free(lines[i]);
    free(lines);
}

/* Whether a line is "[section]"; any section when section is NULL. */
static int is_section(const char *line, const char *section)
{
    char *copy = strdup(line);
    char *t = trim(copy);
    int match = 0;
    size_t len = strlen(t);
    if (len >= 2 && t[0] == '[' && t[len - 1] == ']') {
        t[len - 1] = '\0';
        match = section == NULL || strcasecmp(trim(t + 1), section) == 0;
    }
    free(copy);
    return match;
}

/* Whether a "key=value" line holds this key; *value points into the line when it does. */
static int is_key(const char *line, const char *key, const char **value)
{
    const char *eq = strchr(line, '=');
    if (eq == NULL)
        return 0;
    char *name = strndup(line, eq - line);
    int match = strcasecmp(trim(name), key) == 0;
    free(name);
    *value = eq + 1;
    return match;
}

int GetPrivateProfileString(const char *section, const char *key, const char *defaultValue,
                            char *result, int size, const char *fileName)
{
    if (size <= 0)
        return 0;
    char *path = unix_path(fileName);
    int n;
    char **lines = read_lines(path, &n);
    free(path);
    const char *found = NULL;
    char *valueCopy = NULL;
    int inSection = 0;
    for (int i = 0; i < n && found == NULL; i++) {
        const char *value;
        if (is_section(lines[i], NULL))
            inSection = is_section(lines[i], section);
        else if (inSection && is_key(lines[i], key, &value)) {
            valueCopy = strdup(value);
            found = trim(valueCopy);
        }
    }
    if (found == NULL)
        found = defaultValue ? defaultValue : "";
    strncpy(result, found, size - 1);
    result[size - 1] = '\0';
    free(valueCopy);
    free_lines(lines, n);
    return (int)strlen(result);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *fileName)
{
    if (section == NULL)
        return 1;
    char *path = unix_path(fileName);
    int n;
    char **lines = read_lines(path, &n);
    int sectionLine = -1, lastInSection = -1, keyLine = -1;
    for (int i = 0; i < n; i++) {
        const char *old;
        if (is_section(lines[i], NULL)) {
            if (sectionLine >= 0)
                break;
            if (is_section(lines[i], section))
                sectionLine = lastInSection = i;
        } else if (sectionLine >= 0) {
            if (trim(lines[i])[0] != '\0')
                lastInSection = i;
            if (keyLine < 0 && key != NULL && is_key(lines[i], key, &old))
                keyLine = i;
        }
    }
    FILE *f = fopen(path, "w");
    free(path);
    if (f == NULL) {
        free_lines(lines, n);
        return 0;
    }
    for (int i = 0; i < n; i++) {
        if (i == keyLine) {
            if (value != NULL)
                fprintf(f, "%s=%s\r\n", key, value);
        } else
            fprintf(f, "%s\r\n", lines[i]);
        if (i == lastInSection && keyLine < 0 && key != NULL && value != NULL)
            fprintf(f, "%s=%s\r\n", key, value);
    }
    if (sectionLine < 0) {
        fprintf(f, "[%s]\r\n", section);
        if (key != NULL && value != NULL)
            fprintf(f, "%s=%s\r\n", key, value);
    }
    fclose(f);
    free_lines(lines, n);
    return 1;
}
