/*
 * Stand-in for Windows' user32.dll, built as libuser32.so beside Ikaru.exe so that Mono finds
 * the two functions the program imports from it when it runs on X11:
 *   SendMessage  - BookEditor sends TVM_SETINSERTMARK while a page is dragged over the tree.
 *                  The insert mark is drawing only and Mono's TreeView draws none: returns 0.
 *   ScrollWindow - PageEditor calls it when its scroll bar value changes, to move the panel's
 *                  content. Here the whole window is repainted instead (Mono raises Paint for
 *                  the control), which draws the content at the new scroll position.
 * Signatures follow the DllImport declarations in BookEditor.cs and PageEditor.cs.
 */
#include <stdint.h>
#include <X11/Xlib.h>

typedef struct
{
	int left;
	int top;
	int right;
	int bottom;
} RECT;

static Display *display;

int SendMessage(void *hWnd, uint32_t Msg, intptr_t wParam, intptr_t lParam)
{
	return 0;
}

int ScrollWindow(void *hwnd, int cx, int cy, RECT *rectScroll, RECT *rectClip)
{
	if (display == NULL)
		display = XOpenDisplay(NULL);
	if (display == NULL)
		return 0;
	XClearArea(display, (Window)hwnd, 0, 0, 0, 0, True);
	XFlush(display);
	return 1;
}
