// Win32 declarations shared by the Mouse, Sound, Winamp and iTunes parts: this one file is linked
// into each of them. The externs are private; callers use the wrappers in the forms they call.
using System;
using System.Runtime.InteropServices;

/// <summary>
/// The C struct behind a window handle (HWND); only ever used through a pointer.
/// </summary>
public struct HWND__
{
    public int unused;
}

internal static class Module1
{
    [DllImport("user32.dll", EntryPoint = "FindWindowA")]
    private static extern IntPtr FindWindowNative(IntPtr lpClassName, IntPtr lpWindowName);

    [DllImport("user32.dll", EntryPoint = "SendMessageA")]
    private static extern IntPtr SendMessageNative(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

    [DllImport("user32.dll", EntryPoint = "mouse_event")]
    private static extern void MouseEventNative(uint dwFlags, uint dx, uint dy, uint dwData, UIntPtr dwExtraInfo);

    public const uint MOUSEEVENTF_LEFTDOWN = 0x0002;
    public const uint MOUSEEVENTF_LEFTUP = 0x0004;
    public const uint MOUSEEVENTF_RIGHTDOWN = 0x0008;
    public const uint MOUSEEVENTF_RIGHTUP = 0x0010;
    public const uint MOUSEEVENTF_MIDDLEDOWN = 0x0020;
    public const uint MOUSEEVENTF_MIDDLEUP = 0x0040;

    // A class name of 0 is a null pointer: any class matches.
    public static IntPtr FindWindowA(int lpClassName, IntPtr lpWindowName)
    {
        return FindWindowNative((IntPtr)lpClassName, lpWindowName);
    }

    public static unsafe HWND__* FindWindowA(int lpClassName, sbyte* lpWindowName)
    {
        return (HWND__*)FindWindowNative((IntPtr)lpClassName, (IntPtr)lpWindowName).ToPointer();
    }

    public static int SendMessageA(IntPtr hWnd, uint Msg, uint wParam, int lParam)
    {
        // SendMessage returns a pointer-sized value; unchecked keeps its low 32 bits.
        return unchecked((int)SendMessageNative(hWnd, Msg, (UIntPtr)wParam, (IntPtr)lParam).ToInt64());
    }

    public static unsafe int SendMessageA(HWND__* hWnd, uint Msg, uint wParam, int lParam)
    {
        return SendMessageA((IntPtr)hWnd, Msg, wParam, lParam);
    }

    public static void mouse_event(uint dwFlags, uint dx, uint dy, uint dwData, int dwExtraInfo)
    {
        MouseEventNative(dwFlags, dx, dy, dwData, (UIntPtr)(uint)dwExtraInfo);
    }

    [DllImport("winmm.dll", EntryPoint = "waveOutGetVolume")]
    private static extern uint WaveOutGetVolumeNative(IntPtr hwo, out uint pdwVolume);

    [DllImport("winmm.dll", EntryPoint = "waveOutSetVolume")]
    private static extern uint WaveOutSetVolumeNative(IntPtr hwo, uint dwVolume);

    [DllImport("winmm.dll", EntryPoint = "auxGetVolume")]
    private static extern uint AuxGetVolumeNative(uint uDeviceID, out uint pdwVolume);

    [DllImport("winmm.dll", EntryPoint = "auxSetVolume")]
    private static extern uint AuxSetVolumeNative(uint uDeviceID, uint dwVolume);

    // Volumes are a left (low word) / right (high word) pair; a wave out handle of 0 is device 0.
    public static uint waveOutGetVolume(int hwo, out uint pdwVolume)
    {
        return WaveOutGetVolumeNative((IntPtr)hwo, out pdwVolume);
    }

    public static uint waveOutSetVolume(int hwo, uint dwVolume)
    {
        return WaveOutSetVolumeNative((IntPtr)hwo, dwVolume);
    }

    public static uint auxGetVolume(uint uDeviceID, out uint pdwVolume)
    {
        return AuxGetVolumeNative(uDeviceID, out pdwVolume);
    }

    public static uint auxSetVolume(uint uDeviceID, uint dwVolume)
    {
        return AuxSetVolumeNative(uDeviceID, dwVolume);
    }

    // Winamp: its window found by class, minimised and restored.
    [DllImport("user32.dll", EntryPoint = "FindWindowA")]
    private static extern IntPtr FindWindowByClassNative(string lpClassName, IntPtr lpWindowName);

    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern bool ShowWindowNative(IntPtr hWnd, int nCmdShow);

    [DllImport("user32.dll", EntryPoint = "IsIconic")]
    private static extern bool IsIconicNative(IntPtr hWnd);

    public const int SW_MINIMIZE = 6;
    public const int SW_RESTORE = 9;

    public static unsafe HWND__* FindWindowA(string lpClassName, int lpWindowName)
    {
        return (HWND__*)FindWindowByClassNative(lpClassName, (IntPtr)lpWindowName).ToPointer();
    }

    public static unsafe bool ShowWindow(HWND__* hWnd, int nCmdShow)
    {
        return ShowWindowNative((IntPtr)hWnd, nCmdShow);
    }

    public static unsafe bool IsIconic(HWND__* hWnd)
    {
        return IsIconicNative((IntPtr)hWnd);
    }
}
