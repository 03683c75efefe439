/* Stand-in for Windows' Shell32.dll, built as libShell32.so: ShellExecute prints the
   operation and the target it was asked to open, and answers success (a value above 32). */
#include <stdio.h>

int ShellExecute(unsigned int hwnd, const char *operation, const char *file,
		 const char *parameters, const char *directory, unsigned int show)
{
	printf("ShellExecute %s %s\n", operation ? operation : "", file ? file : "");
	fflush(stdout);
	return 42;
}
