/*
 * Stand-in for Windows path syntax under Mono, not part of the program. Loaded with LD_PRELOAD,
 * it hands the C library's stat, lstat, link and unlink the path with slashes in place of
 * backslashes: the calls behind File.Exists, FileInfo.Exists and File.Move, which MONO_IOMAP=all
 * leaves unmapped. Build: gcc -shared -fPIC -o winpath.so winpath.c -ldl
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <limits.h>
#include <string.h>
#include <sys/stat.h>

static const char *slashes(const char *path, char *buffer)
{
	size_t i;
	if (path == NULL || strchr(path, '\\') == NULL || strlen(path) >= PATH_MAX)
		return path;
	for (i = 0; path[i] != '\0'; i++)
		buffer[i] = path[i] == '\\' ? '/' : path[i];
	buffer[i] = '\0';
	return buffer;
}

int stat(const char *path, struct stat *buf)
{
	static int (*real)(const char *, struct stat *);
	char mapped[PATH_MAX];
	if (!real) real = dlsym(RTLD_NEXT, "stat");
	return real(slashes(path, mapped), buf);
}

int lstat(const char *path, struct stat *buf)
{
	static int (*real)(const char *, struct stat *);
	char mapped[PATH_MAX];
	if (!real) real = dlsym(RTLD_NEXT, "lstat");
	return real(slashes(path, mapped), buf);
}

int link(const char *from, const char *to)
{
	static int (*real)(const char *, const char *);
	char mappedFrom[PATH_MAX], mappedTo[PATH_MAX];
	if (!real) real = dlsym(RTLD_NEXT, "link");
	return real(slashes(from, mappedFrom), slashes(to, mappedTo));
}

int unlink(const char *path)
{
	static int (*real)(const char *);
	char mapped[PATH_MAX];
	if (!real) real = dlsym(RTLD_NEXT, "unlink");
	return real(slashes(path, mapped));
}
