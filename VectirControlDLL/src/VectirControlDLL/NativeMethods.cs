/*
 * Declares the Win32 user32 imports and the WM_USER constant that the plug-in uses to message
 * another window. WM_USER is the start of the range Windows leaves for private messages.
 */
namespace VectirControlDLL
{
using System;
using System.Runtime.InteropServices;

    internal static class NativeMethods
    {
        public const uint WM_USER = 0x0400;

        [DllImport("user32.dll", EntryPoint = "FindWindowA", CharSet = CharSet.Ansi)]
        public static extern IntPtr FindWindow(string lpClassName, IntPtr lpWindowName);

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
    }
}
