/* Stand-in for the user32.dll calls that Mono's WinForms does not provide: its controls are not
   native windows, so a scroll bar or header message has nothing to act on. */
#include <stdint.h>

int ShowScrollBar(void *hwnd, int bar, int show)
{
	return 1;
}

intptr_t SendMessage(void *hwnd, unsigned int msg, intptr_t wparam, intptr_t lparam)
{
	return 0;
}
