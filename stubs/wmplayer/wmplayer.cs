// Stand-in for Windows Media Player (wmplayer.exe): a console program that registers the player's
// window (class "WMPlayerApp", title "Windows Media Player") with the user32 stand-in and acts on
// the WM_COMMAND ids the player documents (play/pause, stop, next, previous, volume up/down, mute),
// on WM_CLOSE (exits) and on "/Playlist <name>" (loads Music\Playlists\<name>.wpl, or hands the
// name to the player already running). Each start records its folder as HKLM
// Software\Microsoft\MediaPlayer "Installation Directory", as installing the player does. Every
// change is printed to stderr; WM_USER reads the state back (wParam 0 play state: 0 stopped,
// 1 playing, 2 paused; 1 volume; 2 tracks in the loaded playlist).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml;
using Microsoft.Win32;

namespace WMPlayerStub
{
    static class Program
    {
        delegate IntPtr WndProcDelegate(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam);

        [StructLayout(LayoutKind.Sequential)]
        struct COPYDATASTRUCT
        {
            public UIntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll")]
        static extern IntPtr CreateWindowStub(string lpClassName, string lpWindowName, WndProcDelegate lpfnWndProc);
        [DllImport("user32.dll")]
        static extern bool DestroyWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern IntPtr FindWindowA(string lpClassName, string lpWindowName);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessageA(IntPtr hWnd, uint Msg, UIntPtr wParam, ref COPYDATASTRUCT lParam);

        const uint WM_CLOSE = 0x0010, WM_COPYDATA = 0x004A, WM_COMMAND = 0x0111, WM_USER = 0x0400;
        const int PlayPause = 18808, Stop = 18809, Previous = 18810, Next = 18811, VolumeUp = 18815, VolumeDown = 18816, Mute = 18817;
        const int Stopped = 0, Playing = 1, Paused = 2;
        static readonly string[] StateNames = { "stopped", "playing", "paused" };

        // Kept alive here: the user32 stand-in holds only the function pointer.
        static readonly WndProcDelegate Proc = WndProc;
        static readonly ManualResetEvent Closed = new ManualResetEvent(false);
        static int State = Stopped, Track, Volume = 50;
        static bool Muted;
        static string Playlist;
        static readonly List<string> Tracks = new List<string>();

        static int Main(string[] args)
        {
            RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Microsoft\MediaPlayer");
            // With its trailing '/': the plug-in starts FOLDER + "\wmplayer.exe", and Mono takes the
            // text before the last '/' as the program's folder (where libuser32.so is looked for).
            key.SetValue("Installation Directory", AppDomain.CurrentDomain.BaseDirectory);
            key.Close();
            string playlist = (args.Length == 2 && args[0] == "/Playlist") ? args[1] : null;
            IntPtr running = FindWindowA("WMPlayerApp", "Windows Media Player");
            if (running != IntPtr.Zero) {
                if (playlist != null) {
                    Print("handing playlist '" + playlist + "' to the running player");
                    COPYDATASTRUCT cds = new COPYDATASTRUCT();
                    cds.cbData = playlist.Length + 1;
                    cds.lpData = Marshal.StringToHGlobalAnsi(playlist);
                    SendMessageA(running, WM_COPYDATA, UIntPtr.Zero, ref cds);
                    Marshal.FreeHGlobal(cds.lpData);
                }
                return 0;
            }
            IntPtr hwnd = CreateWindowStub("WMPlayerApp", "Windows Media Player", Proc);
            Print("window open");
            if (playlist != null) {
                lock (Tracks) {
                    LoadPlaylist(playlist);
                }
            }
            Closed.WaitOne();
            DestroyWindow(hwnd);
            Print("closed");
            return 0;
        }

        static void Print(string what)
        {
            Console.Error.WriteLine("wmplayer: " + what);
        }

        static string TrackText()
        {
            if (Tracks.Count == 0) {
                return "no playlist loaded";
            }
            return "track " + (Track + 1) + " of " + Tracks.Count + " in '" + Playlist + "': " + Tracks[Track];
        }

        static void LoadPlaylist(string name)
        {
            string file = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyMusic), "Playlists"), name + ".wpl");
            if (!File.Exists(file)) {
                Print("no playlist " + file);
                return;
            }
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Tracks.Clear();
            foreach (XmlElement media in doc.GetElementsByTagName("media")) {
                Tracks.Add(media.GetAttribute("src"));
            }
            Playlist = name;
            Track = 0;
            State = Playing;
            Print("playing " + TrackText());
        }

        static IntPtr WndProc(IntPtr hWnd, uint Msg, UIntPtr wParam, IntPtr lParam)
        {
            lock (Tracks) {
                if (Msg == WM_USER) {
                    int what = (int)wParam;
                    return (IntPtr)(what == 0 ? State : what == 1 ? Volume : Tracks.Count);
                } else if (Msg == WM_CLOSE) {
                    Closed.Set();
                } else if (Msg == WM_COPYDATA) {
                    COPYDATASTRUCT cds = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                    LoadPlaylist(Marshal.PtrToStringAnsi(cds.lpData));
                } else if (Msg == WM_COMMAND) {
                    Command((int)wParam);
                }
            }
            return IntPtr.Zero;
        }

        static void Command(int id)
        {
            switch (id) {
                case PlayPause:
                    State = State == Playing ? Paused : Playing;
                    Print(StateNames[State]);
                    break;
                case Stop:
                    State = Stopped;
                    Print(StateNames[State]);
                    break;
                case Next:
                case Previous:
                    if (Tracks.Count > 0) {
                        Track = (Track + (id == Next ? 1 : Tracks.Count - 1)) % Tracks.Count;
                    }
                    Print((id == Next ? "next: " : "previous: ") + TrackText());
                    break;
                case VolumeUp:
                case VolumeDown:
                    Volume = Math.Max(0, Math.Min(100, Volume + (id == VolumeUp ? 5 : -5)));
                    Print((id == VolumeUp ? "louder: volume " : "quieter: volume ") + Volume);
                    break;
                case Mute:
                    Muted = !Muted;
                    Print(Muted ? "muted" : "unmuted");
                    break;
            }
        }
    }
}
