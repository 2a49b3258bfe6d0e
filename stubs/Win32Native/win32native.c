/*
 * Stand-in for the Windows APIs that comdrarono.dll calls through P/Invoke (kernel32 INI functions,
 * Imm32/User32 IME functions), for Mono on Linux. Mapped by comdrarono.dll.config (dllmap).
 * - GetPrivateProfileString / WritePrivateProfileString: real reading and writing of an INI file
 *   (sections, keys; names compared without case; values kept as the file's bytes).
 * - ImmGetContext / GetKeyboardLayout / ImmReleaseContext / ImmGetConversionList: a plain IME stand-in
 *   with no kanji dictionary: the reverse conversion gives the reading of kana text (katakana become
 *   hiragana, all other text, kanji included, stays as it is), so the kana conversions that the
 *   library does from its own table (hiragana to katakana and to romaji) work.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

#define MAXLINE 65536

static char *trim(char *s)
{
	char *e;
	while (*s == ' ' || *s == '\t') s++;
	e = s + strlen(s);
	while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r' || e[-1] == '\n')) *--e = 0;
	return s;
}

/* Copies src into buf (size bytes) as the API does: cut to size-1 and NUL-terminated; returns the length copied. */
static int put(char *buf, int size, int pos, const char *src)
{
	int n = (int)strlen(src);
	if (size <= 0) return 0;
	if (pos + n > size - 1) n = size - 1 - pos;
	if (n < 0) n = 0;
	memcpy(buf + pos, src, n);
	buf[pos + n] = 0;
	return n;
}

/* Reads section names (section NULL), key names (key NULL) or one value of an INI file. */
int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buf, int size, const char *path)
{
	FILE *f = fopen(path, "rb");
	static char line[MAXLINE];
	int in = 0, pos = 0, found = 0;
	if (size <= 0) return 0;
	buf[0] = 0;
	if (f) {
		while (fgets(line, sizeof line, f)) {
			char *s = trim(line), *eq;
			if (*s == ';' || *s == 0) continue;
			if (*s == '[') {
				char *end = strchr(s, ']');
				if (!end) continue;
				*end = 0;
				s = trim(s + 1);
				if (section == NULL) {
					/* list of sections, each NUL-terminated */
					if (pos + (int)strlen(s) + 1 < size - 1) { strcpy(buf + pos, s); pos += (int)strlen(s) + 1; }
					found = 1;
				}
				in = section != NULL && strcasecmp(s, section) == 0;
				continue;
			}
			if (!in || (eq = strchr(s, '=')) == NULL) continue;
			*eq = 0;
			if (key == NULL) {
				char *k = trim(s);
				if (pos + (int)strlen(k) + 1 < size - 1) { strcpy(buf + pos, k); pos += (int)strlen(k) + 1; }
				found = 1;
			} else if (strcasecmp(trim(s), key) == 0) {
				char *v = trim(eq + 1);
				size_t n = strlen(v);
				if (n >= 2 && ((v[0] == '"' && v[n - 1] == '"') || (v[0] == '\'' && v[n - 1] == '\''))) { v[n - 1] = 0; v++; }
				fclose(f);
				return put(buf, size, 0, v);
			}
		}
		fclose(f);
	}
	if (section == NULL || key == NULL) {
		/* lists end with a second NUL; the count leaves it out */
		buf[pos] = 0;
		return found ? pos : 0;
	}
	return put(buf, size, 0, def ? def : "");
}

/* Writes one key (val NULL deletes it) or deletes a whole section (key NULL) of an INI file. */
int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
	FILE *f = fopen(path, "rb");
	char *out = NULL, *p;
	size_t len = 0, cap = 0;
	static char line[MAXLINE], copy[MAXLINE];
	int in = 0, done = 0, seen = 0;
	if (section == NULL) return 0;
#define APPEND(str) do { size_t l_ = strlen(str); if (len + l_ + 1 > cap) { cap = (len + l_ + 1) * 2; out = realloc(out, cap); } memcpy(out + len, str, l_); len += l_; out[len] = 0; } while (0)
	APPEND("");
	if (f) {
		while (fgets(line, sizeof line, f)) {
			char *s;
			strcpy(copy, line);
			s = trim(copy);
			if (*s == '[' && strchr(s, ']')) {
				if (in && !done && key != NULL && val != NULL) {
					APPEND(key); APPEND("="); APPEND(val); APPEND("\r\n");
					done = 1;
				}
				*strchr(s, ']') = 0;
				in = strcasecmp(trim(s + 1), section) == 0;
				if (in) seen = 1;
				if (in && key == NULL) continue;
			} else if (in) {
				char *eq = strchr(s, '=');
				if (key == NULL) continue;
				if (eq && *s != ';') {
					*eq = 0;
					if (strcasecmp(trim(s), key) == 0) {
						if (val != NULL && !done) { APPEND(key); APPEND("="); APPEND(val); APPEND("\r\n"); }
						done = 1;
						continue;
					}
				}
			}
			p = line;
			APPEND(p);
			if (len > 0 && out[len - 1] != '\n') APPEND("\r\n");
		}
		fclose(f);
	}
	if (key != NULL && val != NULL && !done) {
		if (!seen || !in) { APPEND("["); APPEND(section); APPEND("]\r\n"); }
		APPEND(key); APPEND("="); APPEND(val); APPEND("\r\n");
	}
	f = fopen(path, "wb");
	if (!f) { free(out); return 0; }
	fwrite(out, 1, len, f);
	fclose(f);
	free(out);
	return 1;
}

void *ImmGetContext(void *hwnd) { return (void *)1; }
void *GetKeyboardLayout(int thread) { return (void *)0x04110411; }
int ImmReleaseContext(void *hwnd, void *himc) { return 1; }

/* Reverse conversion: one candidate, the reading. The text is UTF-8 (Mono's LPStr); katakana
 * U+30A1-U+30F6 become their hiragana (U+3041-U+3096), both three bytes long. No dictionary:
 * all other text stays as it is. */
int ImmGetConversionList(void *hkl, void *himc, const char *src, char *dst, int len, int flag)
{
	int header = 7 * 4, n = (int)strlen(src), need = header + n + 2;
	int *hdr = (int *)dst;
	unsigned char *p, *end = (unsigned char *)dst + header + n;
	if (len == 0) return need;
	if (len < need) return 0;
	memset(dst, 0, need);
	hdr[0] = need; hdr[1] = 1; hdr[2] = 1; hdr[5] = 1; hdr[6] = header;
	memcpy(dst + header, src, n);
	for (p = (unsigned char *)dst + header; p + 2 < end; p++) {
		int c = 0x3000 | ((p[1] & 0x3F) << 6) | (p[2] & 0x3F);	/* E3 xx xx: U+3000-U+3FFF */
		if (p[0] != 0xE3 || c < 0x30A1 || c > 0x30F6) continue;
		c -= 0x60;
		p[1] = 0x80 | ((c >> 6) & 0x3F); p[2] = 0x80 | (c & 0x3F);
		p += 2;
	}
	return need;
}
