/* Stand-in for the two INI calls of Windows' kernel32 that CFunction imports, built into
 * libkernel32.so beside MelleNia.exe, where Mono's [DllImport("kernel32")] finds it.
 * Paths arrive as the program writes them, with '\' read as '/'; strings are UTF-8. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static void unix_path(const char *in, char *out, size_t size)
{
	size_t i;
	for (i = 0; in[i] && i < size - 1; i++)
		out[i] = in[i] == '\\' ? '/' : in[i];
	out[i] = '\0';
}

/* Reads the whole file into a new buffer ending in '\0'; an empty one when it is missing. */
static char *read_all(const char *path)
{
	FILE *f = fopen(path, "rb");
	long n = 0;
	char *text;
	if (f) {
		fseek(f, 0, SEEK_END);
		n = ftell(f);
		fseek(f, 0, SEEK_SET);
	}
	text = calloc(n + 1, 1);
	if (f) {
		n = fread(text, 1, n, f);
		fclose(f);
	}
	text[n] = '\0';
	return text;
}

static char *trim(char *s)
{
	char *end;
	while (isspace((unsigned char)*s))
		s++;
	end = s + strlen(s);
	while (end > s && isspace((unsigned char)end[-1]))
		*--end = '\0';
	return s;
}

/* Walks the lines of text. Returns the offset of the line that holds key in section, -1 when
 * there is none; *section_end is set to the offset just past the section's last line, or -1 when
 * the section is missing. */
static long find(const char *text, const char *section, const char *key, long *section_end)
{
	long pos = 0, found = -1;
	int in_section = 0;
	*section_end = -1;
	while (text[pos]) {
		const char *nl = strchr(text + pos, '\n');
		long len = nl ? nl - (text + pos) + 1 : (long)strlen(text + pos);
		char *line = strndup(text + pos, len), *t = trim(line), *eq;
		if (*t == '[') {
			char *close = strchr(t, ']');
			if (close)
				*close = '\0';
			in_section = strcasecmp(trim(t + 1), section) == 0;
		} else if (in_section && (eq = strchr(t, '=')) != NULL) {
			*eq = '\0';
			if (strcasecmp(trim(t), key) == 0 && found == -1)
				found = pos;
		}
		free(line);
		pos += len;
		if (in_section)
			*section_end = pos;
	}
	return found;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
			    char *ret, int size, const char *file)
{
	char path[4096], *text, *line, *value;
	long end, at;
	const char *result = def ? def : "";
	int n;
	unix_path(file, path, sizeof path);
	text = read_all(path);
	at = find(text, section, key, &end);
	line = NULL;
	if (at >= 0) {
		line = strndup(text + at, strcspn(text + at, "\n"));
		value = trim(strchr(line, '=') + 1);
		result = value;
	}
	n = strlen(result);
	if (n > size - 1)
		n = size - 1;
	/* A cut never splits a UTF-8 character. */
	while (n > 0 && n < (int)strlen(result) && (result[n] & 0xC0) == 0x80)
		n--;
	memcpy(ret, result, n);
	ret[n] = '\0';
	free(line);
	free(text);
	return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
			       const char *file)
{
	char path[4096], *text;
	long end, at;
	FILE *f;
	unix_path(file, path, sizeof path);
	text = read_all(path);
	at = find(text, section, key, &end);
	f = fopen(path, "wb");
	if (!f) {
		free(text);
		return 0;
	}
	if (at >= 0) {
		/* The key's line is replaced. */
		fwrite(text, 1, at, f);
		fprintf(f, "%s=%s\n", key, val ? val : "");
		at += strcspn(text + at, "\n");
		fputs(text[at] ? text + at + 1 : "", f);
	} else if (end >= 0) {
		/* The key is added at the end of its section. */
		fwrite(text, 1, end, f);
		if (end > 0 && text[end - 1] != '\n')
			fputc('\n', f);
		fprintf(f, "%s=%s\n", key, val ? val : "");
		fputs(text + end, f);
	} else {
		/* The section is added at the end of the file. */
		fputs(text, f);
		if (*text && text[strlen(text) - 1] != '\n')
			fputc('\n', f);
		fprintf(f, "[%s]\n%s=%s\n", section, key, val ? val : "");
	}
	fclose(f);
	free(text);
	return 1;
}
