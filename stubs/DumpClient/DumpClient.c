/*
 * Stand-in for the crash reporter DumpClient.dll (a native Windows DLL that can't be had here).
 * DumpClient_Init(path) installs an unhandled-exception filter that writes a minidump into the
 * given folder (the temp folder when path is null); DumpClient_UnInit removes it.
 * Build (Debian's mingw-w64; not part of CI):
 *   x86_64-w64-mingw32-gcc -shared -o stubs/DumpClient/DumpClient.dll stubs/DumpClient/DumpClient.c -ldbghelp
 */
#include <windows.h>
#include <dbghelp.h>
#include <stdio.h>

static char g_dump_dir[MAX_PATH];
static LPTOP_LEVEL_EXCEPTION_FILTER g_previous_filter;
static BOOL g_installed;

static LONG WINAPI write_dump(EXCEPTION_POINTERS *info)
{
    char path[MAX_PATH];
    SYSTEMTIME now;
    HANDLE file;
    MINIDUMP_EXCEPTION_INFORMATION exception;

    GetLocalTime(&now);
    _snprintf(path, sizeof(path), "%s\\crash_%04d%02d%02d%02d%02d%02d_%lu.dmp", g_dump_dir,
              now.wYear, now.wMonth, now.wDay, now.wHour, now.wMinute, now.wSecond, GetCurrentProcessId());
    path[sizeof(path) - 1] = '\0';
    file = CreateFileA(path, GENERIC_WRITE, 0, NULL, CREATE_ALWAYS, FILE_ATTRIBUTE_NORMAL, NULL);
    if (file != INVALID_HANDLE_VALUE) {
        exception.ThreadId = GetCurrentThreadId();
        exception.ExceptionPointers = info;
        exception.ClientPointers = FALSE;
        MiniDumpWriteDump(GetCurrentProcess(), GetCurrentProcessId(), file, MiniDumpNormal,
                          info ? &exception : NULL, NULL, NULL);
        CloseHandle(file);
    }
    return g_previous_filter ? g_previous_filter(info) : EXCEPTION_CONTINUE_SEARCH;
}

__declspec(dllexport) int DumpClient_Init(const char *path)
{
    if (path != NULL && path[0] != '\0') {
        lstrcpynA(g_dump_dir, path, MAX_PATH);
    } else if (GetTempPathA(MAX_PATH, g_dump_dir) == 0) {
        return -1;
    }
    CreateDirectoryA(g_dump_dir, NULL);
    if (!g_installed) {
        g_previous_filter = SetUnhandledExceptionFilter(write_dump);
        g_installed = TRUE;
    }
    return 0;
}

__declspec(dllexport) int DumpClient_UnInit(void)
{
    if (g_installed) {
        SetUnhandledExceptionFilter(g_previous_filter);
        g_installed = FALSE;
    }
    return 0;
}
