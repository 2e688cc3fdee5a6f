/*
 * Wraps user32 and powrprof functions behind public static methods that take plain uint, int and
 * string arguments, and holds the message, flag and action constants passed to them. Most wrappers
 * forward their arguments and return the native result unchanged. SendMessageA and mouse_event
 * also convert between 32-bit integers and the pointer-sized types that the native signatures
 * declare.
 */
using System;
using System.Runtime.InteropServices;

namespace irSWinControl
{
	internal static class Win32Impl
	{
		/// <summary>
		/// With CharSet.Ansi, both strings are marshalled as ANSI text. A null class name lets the
		/// search match on the window title alone, which is how the dialog looks up the host
		/// window.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
		private static extern IntPtr FindWindowNative(string lpClassName, string lpWindowName);

		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		private static extern IntPtr SendMessageNative(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

		[DllImport("user32.dll", EntryPoint = "ExitWindowsEx")]
		private static extern bool ExitWindowsExNative(uint uFlags, uint dwReason);

		[DllImport("user32.dll", EntryPoint = "GetDesktopWindow")]
		private static extern IntPtr GetDesktopWindowNative();

		[DllImport("user32.dll", EntryPoint = "SystemParametersInfoA")]
		private static extern bool SystemParametersInfoNative(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni);

		[DllImport("user32.dll", EntryPoint = "mouse_event")]
		private static extern void MouseEventNative(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);

		[DllImport("powrprof.dll", EntryPoint = "SetSuspendState")]
		private static extern bool SetSuspendStateNative(bool Hibernate, bool ForceCritical, bool DisableWakeEvent);

		public const uint EWX_LOGOFF = 0x0000;
		public const uint EWX_SHUTDOWN = 0x0001;
		public const uint WM_SYSCOMMAND = 0x0112;
		public const uint SC_SCREENSAVE = 0xF140;
		public const uint SPI_GETSCREENSAVERRUNNING = 0x0072;
		public const uint MOUSEEVENTF_MOVE = 0x0001;

		public static IntPtr FindWindowA(string ClassName, string WindowName)
		{
			return FindWindowNative(ClassName, WindowName);
		}

		/// <summary>
		/// Dialog callers pass a char such as 'a', which converts implicitly to a uint wParam of
		/// 97. That value is then widened to UIntPtr, and lParam is widened from int to IntPtr.
		/// </summary>
		public static int SendMessageA(IntPtr hWnd, uint Msg, uint wParam, int lParam)
		{
			// SendMessage returns a pointer-sized value; unchecked keeps only its low 32 bits, so
			// the cast never throws, even on 64-bit.
			return unchecked((int)SendMessageNative(hWnd, Msg, (UIntPtr)wParam, (IntPtr)lParam).ToInt64());
		}

		public static bool ExitWindowsEx(uint uFlags, uint dwReason)
		{
			return ExitWindowsExNative(uFlags, dwReason);
		}

		public static IntPtr GetDesktopWindow()
		{
			return GetDesktopWindowNative();
		}

		public static bool SystemParametersInfo(uint uiAction, uint uiParam, ref int pvParam, uint fWinIni)
		{
			return SystemParametersInfoNative(uiAction, uiParam, ref pvParam, fWinIni);
		}

		public static void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, int dwExtraInfo)
		{
			// The int is reinterpreted as uint before it is widened, so the pointer-sized value is
			// zero-extended rather than sign-extended.
			MouseEventNative(dwFlags, dx, dy, dwData, (UIntPtr)(uint)dwExtraInfo);
		}

		public static bool SetSuspendState(bool Hibernate, bool ForceCritical, bool DisableWakeEvent)
		{
			return SetSuspendStateNative(Hibernate, ForceCritical, DisableWakeEvent);
		}
	}
}
