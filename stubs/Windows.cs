// Stand-in for the Windows message box (user32's MessageBoxW). There is no desktop here: the
// caption and the text go to standard output, and the answer is always 1 (IDOK).
using System;

internal struct WindowHandle {}

internal unsafe partial class Module1
{
	internal static int MessageBoxW(WindowHandle* hWnd, char* lpText, char* lpCaption, uint uType)
	{
		Console.WriteLine(new string(lpCaption) + ": " + new string(lpText));
		return 1;
	}
}
