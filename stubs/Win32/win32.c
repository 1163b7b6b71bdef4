/* Stand-in for the Windows API functions that SetupHelper calls through P/Invoke (kernel32's
 * profile functions, user32's window functions), built as libwin32stub.so; each program's .config maps
 * kernel32.dll and user32.dll to it. Profile files are plain INI files as Windows keeps them ("[Section]",
 * "key=value" lines); a backslash in a file name is a folder separator, as on Windows. This machine has no
 * Windows desktop: EnumWindows finds no top-level window, and the other window functions find none. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

static char *slashes(const char *name)
{
	char *p, *path = strdup(name);
	for (p = path; *p; p++)
		if (*p == '\\')
			*p = '/';
	return path;
}

static char *load(const char *name)
{
	char *path = slashes(name), *text;
	FILE *f = fopen(path, "rb");
	long n;
	free(path);
	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fseek(f, 0, SEEK_SET);
	text = calloc(n + 1, 1);
	if (fread(text, 1, n, f) != (size_t)n)
		n = 0;
	fclose(f);
	text[n] = 0;
	return text;
}

/* One line of text: start and length without the line end. */
static const char *next_line(const char *p, size_t *len)
{
	const char *e = strchr(p, '\n');
	*len = e ? (size_t)(e - p) : strlen(p);
	if (*len && p[*len - 1] == '\r')
		(*len)--;
	return e ? e + 1 : p + strlen(p);
}

static int is_section(const char *p, size_t len, const char *name)
{
	return len >= 2 && p[0] == '[' && p[len - 1] == ']' && strlen(name) == len - 2 && strncasecmp(p + 1, name, len - 2) == 0;
}

static int is_key(const char *p, size_t len, const char *key)
{
	size_t k = strlen(key);
	return len > k && p[k] == '=' && strncasecmp(p, key, k) == 0;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def, char *buf, unsigned int size, const char *file)
{
	char *text = load(file);
	const char *p, *line, *value = def ? def : "";
	size_t len, vlen = strlen(value);
	int in = 0;
	if (text && app && key)
		for (p = text; *p; ) {
			line = p;
			p = next_line(p, &len);
			if (len && line[0] == '[')
				in = is_section(line, len, app);
			else if (in && is_key(line, len, key)) {
				value = line + strlen(key) + 1;
				vlen = len - strlen(key) - 1;
				break;
			}
		}
	if (size == 0) {
		free(text);
		return 0;
	}
	if (vlen > size - 1)
		vlen = size - 1;
	memcpy(buf, value, vlen);
	buf[vlen] = 0;
	free(text);
	return (unsigned int)vlen;
}

int WritePrivateProfileString(const char *app, const char *key, const char *value, const char *file)
{
	char *text = load(file), *path;
	const char *p, *line, *cut = NULL, *resume = NULL;
	size_t len;
	int in = 0, found = 0;
	FILE *f;
	if (!app)
		return 0;
	if (!text)
		text = calloc(1, 1);
	for (p = text; *p; ) {
		line = p;
		p = next_line(p, &len);
		if (len && line[0] == '[') {
			if (in && !cut)
				cut = resume = line;
			in = is_section(line, len, app);
			found |= in;
		} else if (in && key && !cut && is_key(line, len, key)) {
			cut = line;
			resume = p;
		}
	}
	if (found && !cut)
		cut = resume = p;
	path = slashes(file);
	f = fopen(path, "wb");
	free(path);
	if (!f) {
		free(text);
		return 0;
	}
	if (!found) {
		fputs(text, f);
		if (*text && text[strlen(text) - 1] != '\n')
			fputs("\r\n", f);
		fprintf(f, "[%s]\r\n", app);
		if (key && value)
			fprintf(f, "%s=%s\r\n", key, value);
	} else {
		fwrite(text, 1, cut - text, f);
		if (key && value)
			fprintf(f, "%s=%s\r\n", key, value);
		fputs(resume, f);
	}
	fclose(f);
	free(text);
	return 1;
}

unsigned int GetPrivateProfileSection(const char *app, char *buf, unsigned int size, const char *file)
{
	char *text = load(file);
	const char *p, *line;
	size_t len, n = 0;
	int in = 0;
	if (size < 2) {
		free(text);
		return 0;
	}
	if (text)
		for (p = text; *p; ) {
			line = p;
			p = next_line(p, &len);
			if (len && line[0] == '[')
				in = is_section(line, len, app);
			else if (in && len && n + len + 2 <= size) {
				memcpy(buf + n, line, len);
				n += len;
				buf[n++] = 0;
			}
		}
	buf[n] = 0;
	free(text);
	return (unsigned int)(n ? n - 1 : 0);
}

typedef int (*EnumWindowsProc)(int hwnd, int lparam);

int EnumWindows(EnumWindowsProc callback, int lparam)
{
	return 1;
}

void GetWindowText(int hwnd, char *buf, int max)
{
	if (max > 0)
		buf[0] = 0;
}

void GetClassName(int hwnd, char *buf, int max)
{
	if (max > 0)
		buf[0] = 0;
}

void *FindWindowEx(void *parent, void *after, const char *cls, void *title)
{
	return NULL;
}

void *PostMessage(void *hwnd, int msg, int wparam, int lparam)
{
	return NULL;
}

int SetForegroundWindow(void *hwnd)
{
	return 0;
}
