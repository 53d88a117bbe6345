/*
 * Stand-in for the Windows Terminal Server API (wtsapi32, winsta, advapi32's
 * LookupAccountSidW and user32's SendMessage) for running Terminal Server
 * Utility under Mono on Linux. It serves terminal servers kept as plain files:
 * $TSU_SERVERS/<server>/ holds tab-separated files (# starts a comment line,
 * "-" is an empty field), read afresh on every call:
 *   sessions   id, state (Active ... Init), user (DOMAIN\name or name), window
 *              station, client name, client IPv4, horizontal res, vertical res,
 *              colour depth code, client build, logon time, last input time
 *              (Unix seconds), bytes in, bytes out
 *   processes  pid, session id, account (DOMAIN\name), image name, executable
 *              path, working set, peak working set, page file, peak page file,
 *              virtual size, threads, handles
 *   messages   session id, title, message (appended by WTSSendMessage)
 * Handle 0 is the local server, kept in the folder "localhost".
 * Errors are left in errno as Windows error codes, for GetLastWin32Error.
 */
#include <arpa/inet.h>
#include <errno.h>
#include <limits.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <time.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND		2
#define ERROR_INVALID_HANDLE		6
#define ERROR_NOT_ENOUGH_MEMORY		8
#define ERROR_INVALID_PARAMETER		87
#define ERROR_INSUFFICIENT_BUFFER	122
#define ERROR_NONE_MAPPED		1332
#define RPC_S_SERVER_UNAVAILABLE	1722
#define ERROR_CTX_WINSTATION_NOT_FOUND	7022

#define IDTIMEOUT	32000
#define IDASYNC		32001

#define SESSION_FIELDS	14
#define PROCESS_FIELDS	12
#define WINSTATION_INFO_SIZE	2352
#define SID_TAG		"TSU-SID:"

typedef struct {
	int32_t SessionId;
	char *pWinStationName;
	int32_t State;
} WTS_SESSION_INFO;

typedef struct {
	int32_t SessionId, ProcessId;
	char *pProcessName;
	void *pUserSid;
} WTS_PROCESS_INFO;

/* WTSINFOA: Mono marshals the program's CharSet.Auto as single-byte characters. */
typedef struct {
	int32_t State, SessionId, IncomingBytes, OutgoingBytes, IncomingFrames, OutgoingFrames;
	int32_t IncomingCompressedBytes, OutgoingCompressedBytes;
	char WinStationName[32], Domain[17], UserName[21];
	int64_t ConnectTime, DisconnectTime, LastInputTime, LogonTime, CurrentTime;
} WTSINFO;

_Static_assert(sizeof(WTS_SESSION_INFO) == 24, "WTS_SESSION_INFO layout");
_Static_assert(sizeof(WTS_PROCESS_INFO) == 24, "WTS_PROCESS_INFO layout");
_Static_assert(sizeof(WTSINFO) == 144, "WTSINFO layout");

static const char *states[] = { "Active", "Connected", "ConnectQuery", "Shadow",
	"Disconnected", "Idle", "Listen", "Reset", "Down", "Init" };

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static char **servers;		/* folder of each open handle; handle = index + 1 */
static int nservers;

/* Leaves a Windows error code (0 for none) in errno; returns whether it is 0. */
static int done(int error)
{
	errno = error;
	return error == 0;
}

/* Finds the folder of the server a handle stands for; 0 if there is none. */
static int server_dir(intptr_t h, char *dir)
{
	const char *root = getenv("TSU_SERVERS");
	struct stat st;
	int found;

	pthread_mutex_lock(&lock);
	if ((found = h > 0 && h <= nservers && servers[h - 1]))
		snprintf(dir, PATH_MAX, "%s", servers[h - 1]);
	pthread_mutex_unlock(&lock);
	if (h == 0 && root) {
		snprintf(dir, PATH_MAX, "%s/localhost", root);
		found = stat(dir, &st) == 0 && S_ISDIR(st.st_mode);
	}
	return done(found ? 0 : ERROR_INVALID_HANDLE);
}

/* Reads a server's file whole, NUL-terminated; NULL if it cannot be read. */
static char *slurp(const char *dir, const char *name, long *size)
{
	char path[PATH_MAX + 16], *buf = NULL;
	FILE *f;
	long n = 0;

	snprintf(path, sizeof path, "%s/%s", dir, name);
	if (!(f = fopen(path, "r")))
		return NULL;
	if (fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) >= 0 && fseek(f, 0, SEEK_SET) == 0
	    && (buf = malloc(n + 1)))
		buf[fread(buf, 1, n, f)] = '\0';
	fclose(f);
	if (size)
		*size = n;
	return buf;
}

/* Splits the next data line at *pos in place into up to max fields, "-" read as
 * empty; skips comments and blank lines. Returns the field count, -1 at the end. */
static int next_row(char **pos, char **f, int max)
{
	while (**pos) {
		char *line = *pos, *end = line + strcspn(line, "\n");
		int n = 0;

		*pos = *end ? end + 1 : end;
		*end = '\0';
		if (end > line && end[-1] == '\r')
			end[-1] = '\0';
		if (*line == '#' || *line == '\0')
			continue;
		for (char *p = line; p && n < max; n++) {
			f[n] = p;
			if ((p = strchr(p, '\t')))
				*p++ = '\0';
			if (strcmp(f[n], "-") == 0)
				f[n] = "";
		}
		return n;
	}
	return -1;
}

/* Finds a session's line; its fields point into *buf, which the caller frees. */
static int find_session(intptr_t h, int id, char **f, char **buf)
{
	char dir[PATH_MAX], *pos;
	int n;

	*buf = NULL;
	if (!server_dir(h, dir))
		return 0;
	if (!(*buf = pos = slurp(dir, "sessions", NULL)))
		return done(ERROR_FILE_NOT_FOUND);
	while ((n = next_row(&pos, f, SESSION_FIELDS)) >= 0)
		if (n == SESSION_FIELDS && atoi(f[0]) == id)
			return done(0);
	free(*buf);
	*buf = NULL;
	return done(ERROR_CTX_WINSTATION_NOT_FOUND);
}

/* Index of a state name in WTS_CONNECTSTATE_CLASS; -1 if it is none. */
static int32_t state_index(const char *name)
{
	for (int i = 0; i < (int)(sizeof states / sizeof *states); i++)
		if (strcasecmp(name, states[i]) == 0)
			return i;
	return -1;
}

/* Splits DOMAIN\name in place; without a backslash the domain is empty. */
static void split_account(char *account, char **domain, char **name)
{
	char *bs = strchr(account, '\\');

	*domain = bs ? account : "";
	*name = bs ? bs + 1 : account;
	if (bs)
		*bs = '\0';
}

/* FILETIME (100 ns steps since 1601) of Unix seconds; 0 stays 0 (no time). */
static int64_t filetime(int64_t unix_seconds)
{
	return unix_seconds ? (unix_seconds + 11644473600LL) * 10000000LL : 0;
}

static void *copy(const void *data, size_t size)
{
	void *p = malloc(size);

	if (p)
		memcpy(p, data, size);
	return p;
}

/* Copies s to *end, moves *end past it and returns the copy. */
static char *append(char **end, const char *s)
{
	char *start = *end;

	*end = stpcpy(start, s) + 1;
	return start;
}

/* Writes s as UTF-16 to out (if not NULL); returns the number of UTF-16 units. */
static int utf16(const char *s, uint16_t *out)
{
	int n = 0;

	while (*s) {
		unsigned c = (unsigned char)*s++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;

		for (c &= more ? 0x3F >> more : 0x7F; more > 0 && (*s & 0xC0) == 0x80; more--)
			c = c << 6 | (*s++ & 0x3F);
		if (c >= 0x10000 && out) {
			out[n++] = 0xD800 | (c - 0x10000) >> 10;
			out[n++] = 0xDC00 | (c & 0x3FF);
		} else if (out) {
			out[n++] = c;
		} else {
			n += c >= 0x10000 ? 2 : 1;
		}
	}
	return n;
}

/* Rewrites a server file without the data lines whose column col holds id;
 * returns the number of lines removed, -1 on error. */
static int remove_lines(const char *dir, const char *name, int col, int id)
{
	char path[PATH_MAX + 16], tmp[PATH_MAX + 48], *buf, *line, *next;
	FILE *f;
	int removed = 0;

	if (!(buf = slurp(dir, name, NULL)))
		return -1;
	snprintf(path, sizeof path, "%s/%s", dir, name);
	snprintf(tmp, sizeof tmp, "%s.%d.tmp", path, (int)getpid());
	if (!(f = fopen(tmp, "w"))) {
		free(buf);
		return -1;
	}
	for (line = buf; *line; line = next) {
		size_t len = strcspn(line, "\n");
		char *p = line, *end = NULL;
		int newline = line[len] == '\n';

		next = line + len + newline;
		line[len] = '\0';
		for (int i = 0; i < col && p; i++)
			if ((p = strchr(p, '\t')))
				p++;
		if (*line != '#' && p && strtol(p, &end, 10) == id && end > p
		    && (*end == '\t' || *end == '\r' || *end == '\0'))
			removed++;
		else
			fprintf(f, "%s%s", line, newline ? "\n" : "");
	}
	free(buf);
	if (fclose(f) != 0 || rename(tmp, path) != 0) {
		unlink(tmp);
		return -1;
	}
	return removed;
}

/* Copies a message field for one line of "messages": no tabs or line breaks. */
static char *one_field(const char *s)
{
	char *copy = strdup(s && *s ? s : "-");

	for (char *p = copy; p && *p; p++)
		if (*p == '\t' || *p == '\r' || *p == '\n')
			*p = ' ';
	return copy;
}

/* Loads a server file for an enumeration into *buf. Returns a block with room
 * for per_line bytes for each line, then (at *strings) for the file's text. */
static void *load_table(intptr_t h, int reserved, int version, const char *name,
			size_t per_line, char **buf, char **strings)
{
	char dir[PATH_MAX], *block;
	long size, lines = 1;

	if (reserved != 0 || version != 1)
		return done(ERROR_INVALID_PARAMETER), NULL;
	if (!server_dir(h, dir))
		return NULL;
	if (!(*buf = slurp(dir, name, &size)))
		return done(ERROR_FILE_NOT_FOUND), NULL;
	for (char *p = *buf; (p = strchr(p, '\n')); p++)
		lines++;
	if (!(block = malloc(lines * per_line + size + 1))) {
		free(*buf);
		return done(ERROR_NOT_ENOUGH_MEMORY), NULL;
	}
	*strings = block + lines * per_line;
	return block;
}

/* Finds the folder of a server that has the session; 0 if either is missing. */
static int session_dir(intptr_t h, int id, char *dir)
{
	char *buf, *f[SESSION_FIELDS];

	if (!find_session(h, id, f, &buf))
		return 0;
	free(buf);
	return server_dir(h, dir);
}

/* Opens the server whose folder has the name given; a closed handle's number
 * may be given out again. */
intptr_t WTSOpenServer(const char *name)
{
	const char *root = getenv("TSU_SERVERS");
	char path[PATH_MAX], **grown;
	struct stat st;
	int found, slot;

	if (!root || !name || !*name || strchr(name, '/') || strcmp(name, ".") == 0
	    || strcmp(name, "..") == 0)
		return done(RPC_S_SERVER_UNAVAILABLE);
	snprintf(path, sizeof path, "%s/%s", root, name);
	if (stat(path, &st) != 0 || !S_ISDIR(st.st_mode))
		return done(RPC_S_SERVER_UNAVAILABLE);
	pthread_mutex_lock(&lock);
	for (slot = 0; slot < nservers && servers[slot]; slot++)
		;
	if (slot == nservers && (grown = realloc(servers, (nservers + 1) * sizeof *servers))) {
		servers = grown;
		servers[nservers++] = NULL;
	}
	found = slot < nservers && (servers[slot] = strdup(path));
	pthread_mutex_unlock(&lock);
	if (!found)
		return done(ERROR_NOT_ENOUGH_MEMORY);
	done(0);
	return slot + 1;
}

void WTSCloseServer(intptr_t h)
{
	pthread_mutex_lock(&lock);
	if (h > 0 && h <= nservers) {
		free(servers[h - 1]);
		servers[h - 1] = NULL;
	}
	pthread_mutex_unlock(&lock);
}

void WTSFreeMemory(void *memory)
{
	free(memory);
}

int WTSEnumerateSessions(intptr_t h, int reserved, int version,
			 WTS_SESSION_INFO **sessions, int *count)
{
	char *buf, *pos, *f[SESSION_FIELDS], *strings;
	int n = 0, fields;
	WTS_SESSION_INFO *info;

	*sessions = NULL;
	*count = 0;
	if (!(info = load_table(h, reserved, version, "sessions", sizeof *info, &buf, &strings)))
		return 0;
	for (pos = buf; (fields = next_row(&pos, f, SESSION_FIELDS)) >= 0; )
		if (fields == SESSION_FIELDS) {
			info[n].SessionId = atoi(f[0]);
			info[n].State = state_index(f[1]);
			info[n].pWinStationName = append(&strings, f[3]);
			n++;
		}
	free(buf);
	*sessions = info;
	*count = n;
	return done(0);
}

int WTSQuerySessionInformation(intptr_t h, int id, int info_class, void **data, int *size)
{
	char *buf, *f[SESSION_FIELDS], *domain, *user, *s;
	int32_t value[3];
	unsigned char address[24] = { 0 };
	WTSINFO *info;
	size_t n = 0;

	*data = NULL;
	*size = 0;
	if (!find_session(h, id, f, &buf))
		return 0;
	split_account(f[2], &domain, &user);
	switch (info_class) {
	case 4:		/* WTSSessionId */
	case 8:		/* WTSConnectState */
	case 9:		/* WTSClientBuildNumber */
		value[0] = info_class == 4 ? atoi(f[0]) : info_class == 8 ? state_index(f[1]) : atoi(f[9]);
		*data = copy(value, n = 4);
		break;
	case 5:		/* WTSUserName: the returned size counts the bytes up to and with the NUL */
	case 6:		/* WTSWinStationName */
	case 7:		/* WTSDomainName */
	case 10:	/* WTSClientName */
		s = info_class == 5 ? user : info_class == 6 ? f[3] : info_class == 7 ? domain : f[4];
		*data = copy(s, n = strlen(s) + 1);
		break;
	case 14:	/* WTSClientAddress: family, then the IPv4 bytes at Address[2..5] */
		if (inet_pton(AF_INET, f[5], address + 6) == 1)
			address[0] = AF_INET;
		*data = copy(address, n = sizeof address);
		break;
	case 15:	/* WTSClientDisplay */
		value[0] = atoi(f[6]);
		value[1] = atoi(f[7]);
		value[2] = atoi(f[8]);
		*data = copy(value, n = 12);
		break;
	case 24:	/* WTSSessionInfo, its names cut to their arrays */
		if (!(*data = info = calloc(1, n = sizeof *info)))
			break;
		info->State = state_index(f[1]);
		info->SessionId = atoi(f[0]);
		info->IncomingBytes = strtoul(f[12], NULL, 10);
		info->OutgoingBytes = strtoul(f[13], NULL, 10);
		snprintf(info->WinStationName, sizeof info->WinStationName, "%s", f[3]);
		snprintf(info->Domain, sizeof info->Domain, "%s", domain);
		snprintf(info->UserName, sizeof info->UserName, "%s", user);
		info->ConnectTime = info->LogonTime = filetime(atoll(f[10]));
		info->LastInputTime = filetime(atoll(f[11]));
		info->CurrentTime = filetime(time(NULL));
		break;
	default:
		free(buf);
		return done(ERROR_INVALID_PARAMETER);
	}
	free(buf);
	if (!*data)
		return done(ERROR_NOT_ENOUGH_MEMORY);
	*size = n;
	return done(0);
}

/* Fills the caller's WINSTATIONINFORMATIONW: LogonId at 72, the connect,
 * disconnect, last input and logon FILETIMEs from 1216 on, the current time at
 * 2344 (each a little-endian 64-bit value: low half first). */
int WinStationQueryInformation(intptr_t h, int id, int info_class, unsigned char *data,
			       int size, int *returned)
{
	char *buf, *f[SESSION_FIELDS];
	int32_t logon_id = id;
	int64_t times[4], now = filetime(time(NULL));

	*returned = 0;
	if (info_class != 8 || !data)
		return done(ERROR_INVALID_PARAMETER);
	if (size < WINSTATION_INFO_SIZE)
		return done(ERROR_INSUFFICIENT_BUFFER);
	if (!find_session(h, id, f, &buf))
		return 0;
	times[0] = times[3] = filetime(atoll(f[10]));
	times[1] = 0;
	times[2] = filetime(atoll(f[11]));
	free(buf);
	memset(data, 0, WINSTATION_INFO_SIZE);
	memcpy(data + 72, &logon_id, sizeof logon_id);
	memcpy(data + 1216, times, sizeof times);
	memcpy(data + 2344, &now, sizeof now);
	*returned = WINSTATION_INFO_SIZE;
	return done(0);
}

/* The lengths the caller passes count UTF-16 bytes, so the NUL-terminated
 * (UTF-8) strings are used instead. Nobody is there to answer a message. */
int WTSSendMessage(intptr_t h, int id, const char *title, int title_length,
		   const char *message, int message_length, int style, int timeout,
		   int *response, int wait)
{
	char dir[PATH_MAX], path[PATH_MAX + 16], *t, *m;
	FILE *out = NULL;

	if (!session_dir(h, id, dir))
		return 0;
	snprintf(path, sizeof path, "%s/messages", dir);
	t = one_field(title);
	m = one_field(message);
	if (t && m && (out = fopen(path, "a")))
		fprintf(out, "%d\t%s\t%s\n", id, t, m);
	free(t);
	free(m);
	if (!out || fclose(out) != 0)
		return done(ERROR_FILE_NOT_FOUND);
	if (response)
		*response = wait ? IDTIMEOUT : IDASYNC;
	return done(0);
}

int WTSLogoffSession(intptr_t h, int id, int wait)
{
	char dir[PATH_MAX];
	int removed;

	if (!session_dir(h, id, dir))
		return 0;
	pthread_mutex_lock(&lock);	/* one rewrite at a time: they share a temp name */
	removed = remove_lines(dir, "sessions", 0, id);
	if (removed >= 0)
		remove_lines(dir, "processes", 1, id);
	pthread_mutex_unlock(&lock);
	return done(removed >= 0 ? 0 : ERROR_FILE_NOT_FOUND);
}

/* Each process's user SID is a tagged copy of its account in the same block. */
int WTSEnumerateProcessesW(intptr_t h, int reserved, int version,
			   WTS_PROCESS_INFO **processes, int *count)
{
	char *buf, *pos, *f[PROCESS_FIELDS], *strings;
	int n = 0, fields;
	WTS_PROCESS_INFO *info;

	*processes = NULL;
	*count = 0;
	if (!(info = load_table(h, reserved, version, "processes",
				sizeof *info + sizeof SID_TAG, &buf, &strings)))
		return 0;
	for (pos = buf; (fields = next_row(&pos, f, PROCESS_FIELDS)) >= 0; )
		if (fields == PROCESS_FIELDS) {
			info[n].ProcessId = atoi(f[0]);
			info[n].SessionId = atoi(f[1]);
			info[n].pProcessName = append(&strings, f[3]);
			info[n].pUserSid = *f[2] ? strings : NULL;
			if (*f[2])
				strings = stpcpy(stpcpy(strings, SID_TAG), f[2]) + 1;
			n++;
		}
	free(buf);
	*processes = info;
	*count = n;
	return done(0);
}

/* Resolves a SID from WTSEnumerateProcessesW back to its account (UTF-16). */
int LookupAccountSidW(const uint16_t *system, const char *sid, uint16_t *name, int *name_count,
		      uint16_t *domain, int *domain_count, int *use)
{
	char *account, *d, *u;
	int nd, nu, ok;

	if (!sid || strncmp(sid, SID_TAG, strlen(SID_TAG)) != 0)
		return done(ERROR_NONE_MAPPED);
	if (!(account = strdup(sid + strlen(SID_TAG))))
		return done(ERROR_NOT_ENOUGH_MEMORY);
	split_account(account, &d, &u);
	nu = utf16(u, NULL);
	nd = utf16(d, NULL);
	ok = *name_count > nu && *domain_count > nd && name && domain;
	if (ok) {
		name[utf16(u, name)] = 0;
		domain[utf16(d, domain)] = 0;
		*use = 1;	/* SidTypeUser */
	}
	*name_count = ok ? nu : nu + 1;
	*domain_count = ok ? nd : nd + 1;
	free(account);
	return done(ok ? 0 : ERROR_INSUFFICIENT_BUFFER);
}

/* user32: the tree view addressed is Mono's own, not a native control. */
intptr_t SendMessage(void *window, unsigned message, intptr_t wparam, intptr_t lparam)
{
	return 0;
}
