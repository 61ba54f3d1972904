/*
 * Native starter for the Skimmer Server stand-in, built as SkimSrv.exe and RttySkimServ.exe. On
 * Windows those names are the decoder programs' own processes; Aggregator stops them with
 * Process.GetProcessesByName, which under Mono sees a process by its executable's name. So this
 * small program, rather than mono, is the process: it runs SkimSrvStandIn.exe from its own folder
 * in the Mono runtime it links, passing its arguments on.
 */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

int mono_main(int argc, char *argv[]);

int main(int argc, char *argv[])
{
    char path[4096];
    ssize_t length = readlink("/proc/self/exe", path, sizeof(path) - 32);
    if (length < 0)
        return 1;
    path[length] = '\0';
    strcpy(strrchr(path, '/') + 1, "SkimSrvStandIn.exe");
    char **args = calloc(argc + 2, sizeof(char *));
    args[0] = argv[0];
    args[1] = path;
    memcpy(args + 2, argv + 1, (argc - 1) * sizeof(char *));
    return mono_main(argc + 1, args);
}
