/* Stand-in for Windows' user32.dll: the window functions the suite imports, returning harmless values (Mono loads it as libuser32.so). */
#include <stdint.h>
#include <stddef.h>

typedef void *HWND;

/* Enabling a window: reports that the window was not disabled before (0). */
int EnableWindow(HWND hwnd, int enable) { return 0; }

/* Activation and focus: there is no previously active or focused window to return. */
HWND SetActiveWindow(HWND hwnd) { return NULL; }
HWND SetFocus(HWND hwnd) { return NULL; }

/* Window long values: nothing is stored; reading gives 0, writing returns the previous value 0. */
int GetWindowLong(HWND hwnd, int index) { return 0; }
int SetWindowLong(HWND hwnd, int index, int value) { return 0; }

/* Messages are not delivered to native windows: the result is 0. */
intptr_t SendMessage(HWND hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam) { return 0; }

/* No cursor file is loaded: a null cursor lets the caller keep its default. */
void *LoadCursorFromFile(const char *file) { return NULL; }
