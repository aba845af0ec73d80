/*
 * Stand-in for Windows' user32.dll MessageBox, which Mono cannot reach on Linux.
 * It shows nothing: it prints the caption and the text to standard error and answers 1 (OK).
 * FifaFileLibrary.dll.config maps user32.dll to this library.
 */
#include <stdio.h>

int MessageBox(int hWnd, const char *text, const char *caption, unsigned int type)
{
	fprintf(stderr, "[%s] %s\n", caption ? caption : "", text ? text : "");
	fflush(stderr);
	return 1;
}
