// Stand-in for the Winamp player (winamp.exe): a console program that registers the player's main
// window (class "Winamp v1.x") with the user32 stand-in and acts on the WM_COMMAND ids and WM_USER
// IPC messages Winamp documents, on its own playlist, position, play state, volume (0-255),
// shuffle, repeat, visuals and full screen, printing every change to stderr. A playlist file on
// its command line is loaded and played, or handed to a running one (WM_COPYDATA IPC_PLAYFILE).
// Like installing Winamp, it records its folder in HKCU Software\Winamp (default value).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.Win32;

/// <summary>
/// Main either passes its file to an already registered "Winamp v1.x" window and exits, or
/// registers its own window and blocks until a quit command. Every message then reaches WindowProc,
/// which takes the Playlist lock and sends WM_COMMAND to Command, WM_USER to Ipc and WM_COPYDATA
/// IPC_PLAYFILE to Add. All of these share the static play state.
/// </summary>
static class Winamp
{
    delegate IntPtr WndProc(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

    [StructLayout(LayoutKind.Sequential)]
    struct COPYDATASTRUCT
    {
        public UIntPtr dwData;
        public int cbData;
        public IntPtr lpData;
    }

    [DllImport("user32.dll")]
    static extern IntPtr CreateWindowStub(string lpClassName, string lpWindowName, WndProc lpfnWndProc);
    [DllImport("user32.dll")]
    static extern bool DestroyWindow(IntPtr hWnd);
    [DllImport("user32.dll")]
    static extern IntPtr FindWindowA(string lpClassName, string lpWindowName);
    [DllImport("user32.dll")]
    static extern IntPtr SendMessageA(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);
    [DllImport("user32.dll")]
    static extern IntPtr SendMessageA(IntPtr hWnd, uint Msg, UIntPtr wParam, ref COPYDATASTRUCT lParam);

    const uint WM_COMMAND = 0x0111, WM_USER = 0x0400, WM_COPYDATA = 0x004A;
    // WM_COMMAND ids
    const int WINAMP_FILE_QUIT = 40001, WINAMP_BUTTON1 = 40044, WINAMP_BUTTON2 = 40045, WINAMP_BUTTON3 = 40046,
        WINAMP_BUTTON4 = 40047, WINAMP_BUTTON5 = 40048, WINAMP_VOLUMEUP = 40058, WINAMP_VOLUMEDOWN = 40059,
        WINAMP_VISPLUGIN = 40192, ID_VIS_FS = 40389;
    // WM_USER IPC ids (lParam)
    const int IPC_PLAYFILE = 100, IPC_DELETE = 101, IPC_STARTPLAY = 102, IPC_ISPLAYING = 104, IPC_SETPLAYLISTPOS = 121,
        IPC_SETVOLUME = 122, IPC_GETLISTLENGTH = 124, IPC_GETLISTPOS = 125, IPC_GET_SHUFFLE = 250, IPC_GET_REPEAT = 251,
        IPC_SET_SHUFFLE = 252, IPC_SET_REPEAT = 253;

    static readonly List<string> Playlist = new List<string>();
    static string PlaylistName = "";
    static int Position, Volume = 200;
    static int State; // as IPC_ISPLAYING answers: 0 stopped, 1 playing, 3 paused
    static bool Shuffle, Repeat, Visuals, FullScreen;
    static readonly WndProc Proc = WindowProc;
    static readonly ManualResetEvent Closed = new ManualResetEvent(false);

    static int Main(string[] args)
    {
        RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Winamp");
        RegKey.SetValue("", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\'));
        RegKey.Close();
        IntPtr hwndRunning = FindWindowA("Winamp v1.x", null);
        if (hwndRunning != IntPtr.Zero)
        {
            if (args.Length > 0)
                HandOver(hwndRunning, Path.GetFullPath(args[0]));
            return 0;
        }
        IntPtr hwnd = CreateWindowStub("Winamp v1.x", "Winamp", Proc);
        Print("started, volume " + Volume);
        if (args.Length > 0)
        {
            lock (Playlist)
            {
                Add(Path.GetFullPath(args[0]));
                Play();
            }
        }
        Closed.WaitOne();
        DestroyWindow(hwnd);
        return 0;
    }

    // What a second Winamp does with its file: the running one clears its list, takes the file and plays.
    static void HandOver(IntPtr hwndRunning, string file)
    {
        IntPtr name = Marshal.StringToHGlobalAnsi(file);
        COPYDATASTRUCT cds = new COPYDATASTRUCT { dwData = (UIntPtr)IPC_PLAYFILE, cbData = file.Length + 1, lpData = name };
        SendMessageA(hwndRunning, WM_USER, UIntPtr.Zero, (IntPtr)IPC_DELETE);
        SendMessageA(hwndRunning, WM_COPYDATA, UIntPtr.Zero, ref cds);
        SendMessageA(hwndRunning, WM_USER, UIntPtr.Zero, (IntPtr)IPC_STARTPLAY);
        Marshal.FreeHGlobal(name);
        Print("handed " + file + " to the running Winamp");
    }

    static void Print(string change)
    {
        Console.Error.WriteLine("winamp: " + change);
    }

    static IntPtr WindowProc(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam)
    {
        int data = unchecked((int)wParam.ToUInt64());
        lock (Playlist)
        {
            if (Msg == WM_COMMAND)
                Command(data & 0xFFFF);
            else if (Msg == WM_USER)
                return (IntPtr)Ipc(data, (int)lParam);
            else if (Msg == WM_COPYDATA)
            {
                COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                if ((int)cds.dwData == IPC_PLAYFILE)
                    Add(Marshal.PtrToStringAnsi(cds.lpData));
            }
        }
        return IntPtr.Zero;
    }

    static void Command(int id)
    {
        switch (id)
        {
            case WINAMP_FILE_QUIT: Print("closed"); Closed.Set(); break;
            case WINAMP_BUTTON1: Skip(-1); break;
            case WINAMP_BUTTON2: Play(); break;
            case WINAMP_BUTTON3:
                if (State != 0)
                {
                    State = State == 1 ? 3 : 1;
                    Print(State == 1 ? "resumed" : "paused");
                }
                break;
            case WINAMP_BUTTON4: State = 0; Print("stopped"); break;
            case WINAMP_BUTTON5: Skip(1); break;
            case WINAMP_VOLUMEUP: SetVolume(Volume + 3); break;
            case WINAMP_VOLUMEDOWN: SetVolume(Volume - 3); break;
            case WINAMP_VISPLUGIN: Visuals = !Visuals; Print("visuals " + (Visuals ? "on" : "off")); break;
            case ID_VIS_FS: FullScreen = !FullScreen; Print("full screen " + (FullScreen ? "on" : "off")); break;
        }
    }

    static int Ipc(int data, int id)
    {
        switch (id)
        {
            case IPC_DELETE: Playlist.Clear(); Position = 0; State = 0; Print("playlist cleared"); break;
            case IPC_STARTPLAY: Play(); break;
            case IPC_ISPLAYING: return State;
            case IPC_SETPLAYLISTPOS:
                Position = Math.Max(0, Math.Min(data, Playlist.Count - 1));
                Print("position " + (Position + 1));
                break;
            case IPC_SETVOLUME:
                if (data == -666)
                    return Volume;
                SetVolume(data);
                break;
            case IPC_GETLISTLENGTH: return Playlist.Count;
            case IPC_GETLISTPOS: return Position;
            case IPC_GET_SHUFFLE: return Shuffle ? 1 : 0;
            case IPC_GET_REPEAT: return Repeat ? 1 : 0;
            case IPC_SET_SHUFFLE: Shuffle = data != 0; Print("shuffle " + (Shuffle ? "on" : "off")); break;
            case IPC_SET_REPEAT: Repeat = data != 0; Print("repeat " + (Repeat ? "on" : "off")); break;
        }
        return 0;
    }

    // A playlist file (.m3u: its lines but comments; .pls: its FileN= entries) adds its tracks, any other file itself.
    static void Add(string file)
    {
        string ext = Path.GetExtension(file).ToLowerInvariant();
        int before = Playlist.Count;
        foreach (string line in ext == ".m3u" || ext == ".pls" ? File.ReadAllLines(file) : new[] { file })
        {
            string track = line.Trim();
            if (ext == ".pls")
                track = track.StartsWith("File", StringComparison.OrdinalIgnoreCase) && track.Contains("=") ? track.Substring(track.IndexOf('=') + 1) : "";
            if (track != "" && !track.StartsWith("#"))
                Playlist.Add(track);
        }
        PlaylistName = Path.GetFileName(file);
        Print("added " + PlaylistName + ": " + (Playlist.Count - before) + " tracks");
    }

    /// <summary>
    /// Nothing is decoded or heard here. Playing only sets State and prints the track, whereas
    /// Winamp outputs the audio, so in this stub no track ever ends and moves on by itself.
    /// </summary>
    static void Play()
    {
        if (Playlist.Count == 0)
            return;
        State = 1;
        Print("playing " + PlaylistName + " track " + (Position + 1) + "/" + Playlist.Count + " " + Playlist[Position]);
    }

    /// <summary>
    /// This steps in list order and wraps at both ends whatever Shuffle says, unlike Winamp, where
    /// shuffle picks the next track out of order.
    /// </summary>
    static void Skip(int tracks)
    {
        if (Playlist.Count > 0)
        {
            Position = (Position + tracks + Playlist.Count) % Playlist.Count;
            Play();
        }
    }

    static void SetVolume(int volume)
    {
        Volume = Math.Max(0, Math.Min(255, volume));
        Print("volume " + Volume);
    }
}
