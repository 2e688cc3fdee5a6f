using System;
using System.Runtime.InteropServices;

namespace irSWinControl
{
	internal static class Win32Impl
	{
		[DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
		private static extern IntPtr FindWindowNative(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

		public static IntPtr FindWindowA(string ClassName, string WindowName)
		{
			return FindWindowNative(ClassName, WindowName);
		}

		public static int SendMessageA(IntPtr hWnd, uint Msg, uint wParam, int lParam)
		{
			// SendMessage returns a pointer-sized value; unchecked keeps only its low 32 bits, so
			// the cast never throws, even on 64-bit.
			return unchecked((int)SendMessageNative(hWnd, Msg, (UIntPtr)wParam, (IntPtr)lParam).ToInt64());
		}
	}
}
