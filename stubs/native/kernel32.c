/* Stand-in for the Windows kernel32 functions that ATSIICore calls through DllImport("kernel32"),
 * built as libkernel32.so so that Mono finds it beside the assemblies.
 * GetWindowsDirectory answers the folder the WINDIR setting (environment variable) names,
 * else the user's home folder. */
#include <stdlib.h>
#include <string.h>

unsigned int GetWindowsDirectory(char *buffer, unsigned int length)
{
    const char *dir = getenv("WINDIR");
    size_t n;
    if (dir == NULL || dir[0] == '\0')
    {
        dir = getenv("HOME");
    }
    if (dir == NULL)
    {
        dir = "/";
    }
    n = strlen(dir);
    if (n + 1 > length)
    {
        return (unsigned int)(n + 1);
    }
    memcpy(buffer, dir, n + 1);
    return (unsigned int)n;
}
