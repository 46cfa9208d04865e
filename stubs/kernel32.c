/*
 * Stand-in for the Windows DLL kernel32, built as libkernel32.so so that Mono finds it for
 * [DllImport("kernel32")]. It holds only the two INI calls of src/IniProvider.cs, over plain
 * text files: "[section]" headers and "key=value" lines, names matched without regard to case,
 * values trimmed. Strings arrive as UTF-8.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file as one string; an empty one when it cannot be read. */
static char *read_file(const char *path)
{
    FILE *f = fopen(path, "rb");
    long size = 0;
    char *text;

    if (f && fseek(f, 0, SEEK_END) == 0)
        size = ftell(f);
    text = calloc(1, size + 1);
    if (f) {
        rewind(f);
        size = fread(text, 1, size, f);
        text[size] = 0;
        fclose(f);
    }
    return text;
}

static char *trim(char *s)
{
    char *end;

    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = 0;
    return s;
}

/* Whether the trimmed line is the header of the section. */
static int is_section(char *line, const char *section)
{
    char *end = strchr(line, ']');

    if (*line != '[' || !end)
        return 0;
    *end = 0;
    return strcasecmp(trim(line + 1), section) == 0;
}

/* The value of the trimmed line when it sets the key, else NULL. */
static char *value_of(char *line, const char *key)
{
    char *equal = strchr(line, '=');

    if (!equal)
        return NULL;
    *equal = 0;
    return strcasecmp(trim(line), key) == 0 ? trim(equal + 1) : NULL;
}

/* The next line of the text, copied; *text moves past it. */
static char *next_line(char **text, size_t *length)
{
    char *end = strchr(*text, '\n');
    char *line;

    *length = end ? (size_t)(end - *text + 1) : strlen(*text);
    line = strndup(*text, *length);
    *text += *length;
    return line;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    char *text = read_file(filePath), *rest = text, *line, *value;
    const char *result = def ? def : "";
    char *found = NULL;
    int in_section = 0, length;
    size_t line_length;

    while (*rest && !found) {
        line = next_line(&rest, &line_length);
        value = trim(line);
        if (*value == '[')
            in_section = is_section(value, section);
        else if (in_section && (value = value_of(value, key)))
            found = strdup(value);
        free(line);
    }
    if (found)
        result = found;
    length = size > 0 ? (int)strlen(result) : 0;
    if (size > 0 && length > size - 1)
        length = size - 1;
    if (size > 0) {
        memcpy(retVal, result, length);
        retVal[length] = 0;
    }
    free(found);
    free(text);
    return length;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    char *text = read_file(filePath), *rest = text, *line, *copy, *trimmed;
    int in_section = 0, done = 0, keep;
    size_t line_length;
    FILE *f = fopen(filePath, "wb");

    if (!f) {
        free(text);
        return 0;
    }
    while (*rest) {
        line = next_line(&rest, &line_length);
        copy = strdup(line);
        trimmed = trim(copy);
        keep = 1;
        if (*trimmed == '[') {
            /* The section ends here: a key it lacks goes at its end. */
            if (in_section && !done && val) {
                fprintf(f, "%s=%s\n", key, val);
                done = 1;
            }
            in_section = is_section(trimmed, section);
        } else if (in_section && !done && value_of(trimmed, key)) {
            /* The key is replaced, or left out when the value is NULL. */
            if (val)
                fprintf(f, "%s=%s\n", key, val);
            done = 1;
            keep = 0;
        }
        if (keep)
            fwrite(line, 1, line_length, f);
        if (keep && !*rest && line[line_length - 1] != '\n')
            fputc('\n', f);
        free(copy);
        free(line);
    }
    if (!done && val) {
        if (!in_section)
            fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    free(text);
    return fclose(f) == 0;
}
