/*
 * Exposes user32's MessageBox so callers can show native message boxes.
 */
using System;
using System.Runtime.InteropServices;

namespace FifaFileLibrary
{
	public class Win32
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public extern static int MessageBox(int hWnd, String text, String caption, uint type);
	}
}
