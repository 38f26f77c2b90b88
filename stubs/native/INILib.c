/* Stand-in for the Windows INI-file library "Library\INILib" that Settings.cs calls through DllImport.
   It really reads and writes INI files ([Section] lines and Key=Value lines, names matched without
   regard to case) with the four functions the program calls. Paths arrive with backslashes and are
   used with slashes. Strings handed back to Mono are malloc'd, since Mono frees them. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *unix_path(const char *ini)
{
    char *p = strdup(ini), *c;
    for (c = p; *c; c++)
        if (*c == '\\') *c = '/';
    return p;
}

static char *read_file(const char *ini)
{
    char *path = unix_path(ini), *buf = NULL;
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    long n = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = 0;
    fclose(f);
    return buf;
}

static size_t line_len(const char *s)
{
    size_t n = strcspn(s, "\n");
    while (n > 0 && (s[n - 1] == '\r' || s[n - 1] == ' ' || s[n - 1] == '\t')) n--;
    return n;
}

/* Finds the key's line in the section. Returns its start and sets *section_end to where the section's
   last line ends (where a new key goes), or NULL for both when the section is absent. */
static const char *find_key(const char *text, const char *section, const char *key, const char **section_end)
{
    const char *line = text, *found = NULL;
    int in_section = 0;
    size_t slen = strlen(section), klen = strlen(key);
    *section_end = NULL;
    while (line && *line) {
        const char *s = line + strspn(line, " \t");
        size_t n = line_len(s);
        const char *next = strchr(line, '\n');
        next = next ? next + 1 : line + strlen(line);
        if (*s == '[') {
            if (in_section) break;
            in_section = n == slen + 2 && s[n - 1] == ']' && strncasecmp(s + 1, section, slen) == 0;
            if (in_section) *section_end = next;
        } else if (in_section) {
            if (n > 0) *section_end = next;
            if (!found && strncasecmp(s, key, klen) == 0) {
                const char *e = s + klen;
                e += strspn(e, " \t");
                if (*e == '=') found = line;
            }
        }
        line = next;
    }
    return found;
}

static char *value_of(const char *line)
{
    const char *v = strchr(line, '=') + 1;
    v += strspn(v, " \t");
    size_t n = line_len(v);
    char *r = malloc(n + 1);
    memcpy(r, v, n);
    r[n] = 0;
    return r;
}

char *ReadString(const char *ini, const char *section, const char *key, const char *def)
{
    char *text = read_file(ini), *r;
    const char *end, *line = text ? find_key(text, section, key, &end) : NULL;
    r = line ? value_of(line) : strdup(def ? def : "");
    free(text);
    return r;
}

int ReadInteger(const char *ini, const char *section, const char *key, int def)
{
    char *s = ReadString(ini, section, key, ""), *end;
    long v = strtol(s, &end, 10);
    int r = (*s && *end == 0) ? (int)v : def;
    free(s);
    return r;
}

void WriteString(const char *ini, const char *section, const char *key, const char *value)
{
    char *text = read_file(ini), *path = unix_path(ini);
    const char *end, *line;
    FILE *f;
    if (!text) text = strdup("");
    line = find_key(text, section, key, &end);
    f = fopen(path, "wb");
    free(path);
    if (!f) { free(text); return; }
    if (line) {
        const char *next = strchr(line, '\n');
        fwrite(text, 1, line - text, f);
        fprintf(f, "%s=%s\r\n", key, value ? value : "");
        if (next) fputs(next + 1, f);
    } else if (end) {
        fwrite(text, 1, end - text, f);
        if (end > text && end[-1] != '\n') fputs("\r\n", f);
        fprintf(f, "%s=%s\r\n", key, value ? value : "");
        fputs(end, f);
    } else {
        fputs(text, f);
        if (*text && text[strlen(text) - 1] != '\n') fputs("\r\n", f);
        fprintf(f, "[%s]\r\n%s=%s\r\n", section, key, value ? value : "");
    }
    fclose(f);
    free(text);
}

void WriteInteger(const char *ini, const char *section, const char *key, int value)
{
    char buf[32];
    snprintf(buf, sizeof buf, "%d", value);
    WriteString(ini, section, key, buf);
}
