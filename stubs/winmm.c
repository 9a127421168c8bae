/* Stand-in for Windows' winmm sndPlaySound, built into libwinmm.so beside MelleNia.exe, where
 * Mono's [DllImport("winmm.dll")] finds it. No sound device is rebuilt: it names the sound asked
 * for on standard error and answers TRUE when that file exists, FALSE otherwise. */
#include <stdio.h>
#include <unistd.h>

long sndPlaySound(const char *name, unsigned int flags)
{
	char path[4096];
	size_t i;
	for (i = 0; name && name[i] && i < sizeof path - 1; i++)
		path[i] = name[i] == '\\' ? '/' : name[i];
	path[i] = '\0';
	fprintf(stderr, "sndPlaySound: %s\n", path);
	return i > 0 && access(path, R_OK) == 0;
}
