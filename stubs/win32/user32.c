/*
 * Stand-in for the Windows user32 window functions that Aggregator calls through DllImport:
 * FindWindow, FindWindowEx, GetClientRect, SendMessage and PostMessage. Built as libuser32.so
 * next to Aggregator.exe. There is no Windows desktop here, so it answers as a desktop on
 * which no such window exists: no window is found and no message is delivered.
 */
#include <stdint.h>
#include <string.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

int FindWindow(const char *className, const char *windowName) { return 0; }

void *FindWindowEx(void *parent, void *childAfter, const char *className, const char *windowName)
{
    return NULL;
}

int GetClientRect(void *window, RECT *rect)
{
    memset(rect, 0, sizeof(RECT));
    return 0;
}

intptr_t SendMessage(void *window, uint32_t msg, int wParam, int lParam) { return 0; }

int PostMessage(int window, int msg, int wParam, int lParam) { return 0; }
