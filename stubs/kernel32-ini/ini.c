/*
 * Stand-in for the Windows ini-file functions of kernel32 (GetPrivateProfileString,
 * GetPrivateProfileInt, WritePrivateProfileString, in their ANSI and W forms), so that the
 * program's settings (itpak.ini) and project files (.it3) work under Mono on Linux.
 * App.config's <dllmap> points Mono's KERNEL32.DLL at this library; Windows ignores it.
 *
 * What the program relies on: one pair of enclosing quotes is stripped on read (also for
 * numbers); a null value deletes the key; a missing key or file gives the default; section and
 * key names are case-insensitive; the output is cut to nSize-1 characters; backslashes in a path
 * are separators. A file keeps its encoding: one that starts with a UTF-16LE BOM is read and
 * written as UTF-16LE (the .it3 files), any other as 8-bit text (UTF-8, Mono's ANSI); a new file
 * is 8-bit. The ANSI forms take and give UTF-8, the W forms UTF-16.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

enum encoding { ENC_8BIT, ENC_UTF8_BOM, ENC_UTF16LE };

/* ---- UTF-16 <-> UTF-8 ---- */

static size_t wlen(const WCHAR *s)
{
    size_t n = 0;
    while (s[n]) n++;
    return n;
}

/* UTF-16 (n units) to a new NUL-terminated UTF-8 string. */
static char *utf16_to_utf8(const WCHAR *s, size_t n)
{
    char *out = malloc(n * 3 + 1), *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = (char)(0xC0 | (c >> 6)); *p++ = (char)(0x80 | (c & 0x3F)); }
        else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12)); *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18)); *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F)); *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

static char *wdup(const WCHAR *s)
{
    return s ? utf16_to_utf8(s, wlen(s)) : NULL;
}

/* UTF-8 to UTF-16 units; returns the count written to out (out may be NULL to count). */
static size_t utf8_to_utf16(const char *s, WCHAR *out)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    while (*p) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= (0x3F >> more);
        while (more-- > 0 && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (c >= 0x10000) {
            c -= 0x10000;
            if (out) { out[n] = (WCHAR)(0xD800 + (c >> 10)); out[n + 1] = (WCHAR)(0xDC00 + (c & 0x3FF)); }
            n += 2;
        } else {
            if (out) out[n] = (WCHAR)c;
            n++;
        }
    }
    return n;
}

/* ---- the file as lines ---- */

struct ini {
    enum encoding enc;
    char **lines;
    size_t count, cap;
};

static char *unix_path(const char *path)
{
    char *p = strdup(path);
    for (char *q = p; *q; q++)
        if (*q == '\\') *q = '/';
    return p;
}

static void add_line(struct ini *ini, char *line, size_t at)
{
    if (ini->count == ini->cap) {
        ini->cap = ini->cap ? ini->cap * 2 : 32;
        ini->lines = realloc(ini->lines, ini->cap * sizeof(char *));
    }
    memmove(ini->lines + at + 1, ini->lines + at, (ini->count - at) * sizeof(char *));
    ini->lines[at] = line;
    ini->count++;
}

static void remove_line(struct ini *ini, size_t at)
{
    free(ini->lines[at]);
    memmove(ini->lines + at, ini->lines + at + 1, (ini->count - at - 1) * sizeof(char *));
    ini->count--;
}

/* Reads the file into lines (as UTF-8); a missing file gives no lines. 0 when unreadable. */
static int ini_load(struct ini *ini, const char *file)
{
    memset(ini, 0, sizeof *ini);
    char *path = unix_path(file);
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) return 1;
    size_t size = 0, cap = 4096, got;
    unsigned char *buf = malloc(cap);
    while ((got = fread(buf + size, 1, cap - size, f)) > 0) {
        size += got;
        if (size == cap) buf = realloc(buf, cap *= 2);
    }
    fclose(f);

    char *text;
    if (size >= 2 && buf[0] == 0xFF && buf[1] == 0xFE) {
        ini->enc = ENC_UTF16LE;
        size_t n = (size - 2) / 2;
        WCHAR *w = malloc((n + 1) * sizeof(WCHAR));
        for (size_t i = 0; i < n; i++) w[i] = (WCHAR)(buf[2 + 2 * i] | (buf[3 + 2 * i] << 8));
        text = utf16_to_utf8(w, n);
        free(w);
    } else {
        size_t skip = 0;
        if (size >= 3 && buf[0] == 0xEF && buf[1] == 0xBB && buf[2] == 0xBF) {
            ini->enc = ENC_UTF8_BOM;
            skip = 3;
        }
        text = malloc(size - skip + 1);
        memcpy(text, buf + skip, size - skip);
        text[size - skip] = 0;
    }
    free(buf);

    char *start = text;
    for (;;) {
        char *end = strchr(start, '\n');
        size_t len = end ? (size_t)(end - start) : strlen(start);
        if (!end && len == 0) break;
        if (len && start[len - 1] == '\r') len--;
        char *line = malloc(len + 1);
        memcpy(line, start, len);
        line[len] = 0;
        add_line(ini, line, ini->count);
        if (!end) break;
        start = end + 1;
    }
    free(text);
    return 1;
}

static int ini_save(struct ini *ini, const char *file)
{
    char *path = unix_path(file);
    FILE *f = fopen(path, "wb");
    free(path);
    if (!f) return 0;
    if (ini->enc == ENC_UTF16LE) fwrite("\xFF\xFE", 1, 2, f);
    if (ini->enc == ENC_UTF8_BOM) fwrite("\xEF\xBB\xBF", 1, 3, f);
    for (size_t i = 0; i < ini->count; i++) {
        if (ini->enc == ENC_UTF16LE) {
            size_t n = utf8_to_utf16(ini->lines[i], NULL);
            WCHAR *w = malloc((n + 2) * sizeof(WCHAR));
            utf8_to_utf16(ini->lines[i], w);
            w[n] = '\r';
            w[n + 1] = '\n';
            for (size_t k = 0; k < n + 2; k++) {
                fputc(w[k] & 0xFF, f);
                fputc(w[k] >> 8, f);
            }
            free(w);
        } else {
            fputs(ini->lines[i], f);
            fputs("\r\n", f);
        }
    }
    int ok = fclose(f) == 0;
    return ok;
}

static void ini_free(struct ini *ini)
{
    for (size_t i = 0; i < ini->count; i++) free(ini->lines[i]);
    free(ini->lines);
}

/* ---- parsing ---- */

static int is_space(char c)
{
    return c == ' ' || c == '\t';
}

/* The trimmed span [*b, *e) of s[from, to). */
static void trim(const char *s, size_t from, size_t to, size_t *b, size_t *e)
{
    while (from < to && is_space(s[from])) from++;
    while (to > from && is_space(s[to - 1])) to--;
    *b = from;
    *e = to;
}

static int same_name(const char *s, size_t b, size_t e, const char *name)
{
    size_t n = strlen(name), nb, ne;
    trim(name, 0, n, &nb, &ne);
    if (e - b != ne - nb) return 0;
    for (size_t i = 0; i < e - b; i++) {
        char x = s[b + i], y = name[nb + i];
        if (x >= 'A' && x <= 'Z') x += 'a' - 'A';
        if (y >= 'A' && y <= 'Z') y += 'a' - 'A';
        if (x != y) return 0;
    }
    return 1;
}

/* If the line is a section header, the span of its name. */
static int section_of(const char *line, size_t *b, size_t *e)
{
    size_t lb, le;
    trim(line, 0, strlen(line), &lb, &le);
    if (lb == le || line[lb] != '[') return 0;
    const char *close = memchr(line + lb, ']', le - lb);
    if (!close) return 0;
    trim(line, lb + 1, (size_t)(close - line), b, e);
    return 1;
}

/* Index of the section's header line, or -1. */
static long find_section(struct ini *ini, const char *app)
{
    size_t b, e;
    for (size_t i = 0; i < ini->count; i++)
        if (section_of(ini->lines[i], &b, &e) && same_name(ini->lines[i], b, e, app)) return (long)i;
    return -1;
}

/* Index of the key's line within the section that starts at sec, or -1. */
static long find_key(struct ini *ini, long sec, const char *key)
{
    size_t b, e;
    for (size_t i = (size_t)sec + 1; i < ini->count; i++) {
        const char *line = ini->lines[i];
        if (section_of(line, &b, &e)) break;
        const char *eq = strchr(line, '=');
        size_t kend = eq ? (size_t)(eq - line) : strlen(line);
        trim(line, 0, kend, &b, &e);
        if (b < e && same_name(line, b, e, key)) return (long)i;
    }
    return -1;
}

/* The value of app/key as a new string with one pair of enclosing quotes stripped, or NULL. */
static char *read_value(const char *app, const char *key, const char *file)
{
    struct ini ini;
    char *value = NULL;
    if (!app || !key || !file || !ini_load(&ini, file)) return NULL;
    long sec = find_section(&ini, app);
    long at = sec < 0 ? -1 : find_key(&ini, sec, key);
    if (at >= 0) {
        const char *line = ini.lines[at], *eq = strchr(line, '=');
        size_t b = 0, e = 0;
        if (eq) trim(line, (size_t)(eq - line) + 1, strlen(line), &b, &e);
        if (e - b >= 2 && (line[b] == '"' || line[b] == '\'') && line[e - 1] == line[b]) {
            b++;
            e--;
        }
        value = malloc(e - b + 1);
        memcpy(value, line + b, e - b);
        value[e - b] = 0;
    }
    ini_free(&ini);
    return value;
}

static int parse_int(const char *s, int dflt)
{
    if (!s) return dflt;
    while (is_space(*s)) s++;
    if (s[0] == '0' && (s[1] == 'x' || s[1] == 'X')) return (int)strtol(s + 2, NULL, 16);
    return (int)strtol(s, NULL, 10);
}

/* Sets (value != NULL) or deletes (value == NULL) app/key; 1 on success. */
static int write_value(const char *app, const char *key, const char *value, const char *file)
{
    struct ini ini;
    if (!app || !key || !file || !ini_load(&ini, file)) return 0;
    long sec = find_section(&ini, app);
    long at = sec < 0 ? -1 : find_key(&ini, sec, key);
    if (!value) {
        if (at < 0) {
            ini_free(&ini);
            return 1;
        }
        remove_line(&ini, (size_t)at);
    } else {
        size_t klen = strlen(key), b, e;
        trim(key, 0, klen, &b, &e);
        char *line = malloc(e - b + strlen(value) + 2);
        sprintf(line, "%.*s=%s", (int)(e - b), key + b, value);
        if (at >= 0) {
            free(ini.lines[at]);
            ini.lines[at] = line;
        } else if (sec >= 0) {
            /* after the section's last non-blank line */
            size_t end = (size_t)sec + 1;
            for (size_t i = (size_t)sec + 1; i < ini.count && !section_of(ini.lines[i], &b, &e); i++) {
                trim(ini.lines[i], 0, strlen(ini.lines[i]), &b, &e);
                if (b < e) end = i + 1;
            }
            add_line(&ini, line, end);
        } else {
            char *head = malloc(strlen(app) + 3);
            sprintf(head, "[%s]", app);
            add_line(&ini, head, ini.count);
            add_line(&ini, line, ini.count);
        }
    }
    int ok = ini_save(&ini, file);
    ini_free(&ini);
    return ok;
}

/* ---- the exports ---- */

int GetPrivateProfileString(const char *app, const char *key, const char *dflt, char *out,
                            int size, const char *file)
{
    if (!out || size <= 0) return 0;
    char *value = read_value(app, key, file);
    const char *src = value ? value : (dflt ? dflt : "");
    size_t n = strlen(src);
    if (!value) /* the default loses its trailing blanks */
        while (n && is_space(src[n - 1])) n--;
    if (n > (size_t)size - 1) {
        n = (size_t)size - 1;
        while (n && ((unsigned char)src[n] & 0xC0) == 0x80) n--; /* no half characters */
    }
    memcpy(out, src, n);
    out[n] = 0;
    free(value);
    return (int)n;
}

int GetPrivateProfileInt(const char *app, const char *key, int dflt, const char *file)
{
    char *value = read_value(app, key, file);
    int n = value ? parse_int(value, dflt) : dflt;
    free(value);
    return n;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
    return write_value(app, key, value, file);
}

int GetPrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *dflt, WCHAR *out,
                             int size, const WCHAR *file)
{
    if (!out || size <= 0) return 0;
    char *a = wdup(app), *k = wdup(key), *f = wdup(file);
    char *value = read_value(a, k, f);
    WCHAR *src;
    size_t n;
    if (value) {
        n = utf8_to_utf16(value, NULL);
        src = malloc((n + 1) * sizeof(WCHAR));
        utf8_to_utf16(value, src);
    } else {
        n = dflt ? wlen(dflt) : 0;
        src = malloc((n + 1) * sizeof(WCHAR));
        if (n) memcpy(src, dflt, n * sizeof(WCHAR));
        while (n && (src[n - 1] == ' ' || src[n - 1] == '\t')) n--;
    }
    if (n > (size_t)size - 1) n = (size_t)size - 1;
    memcpy(out, src, n * sizeof(WCHAR));
    out[n] = 0;
    free(src);
    free(value);
    free(a);
    free(k);
    free(f);
    return (int)n;
}

int GetPrivateProfileIntW(const WCHAR *app, const WCHAR *key, int dflt, const WCHAR *file)
{
    char *a = wdup(app), *k = wdup(key), *f = wdup(file);
    int n = GetPrivateProfileInt(a, k, dflt, f);
    free(a);
    free(k);
    free(f);
    return n;
}

int WritePrivateProfileStringW(const WCHAR *app, const WCHAR *key, const WCHAR *value, const WCHAR *file)
{
    char *a = wdup(app), *k = wdup(key), *v = wdup(value), *f = wdup(file);
    int ok = write_value(a, k, v, f);
    free(a);
    free(k);
    free(v);
    free(f);
    return ok;
}
