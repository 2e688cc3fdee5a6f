// Stand-in for iTunes' COM type library (iTunesLib): the members the iTunes plug-in calls, on one
// running player shared by every iTunesApp. The library's playlists are the .m3u files of the
// folder $ITUNES_STUB_PLAYLISTS (by name), each file's lines its tracks. Every change is printed
// to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace iTunesLib
{
    public enum ITPlaylistRepeatMode
    {
        ITPlaylistRepeatModeOff,
        ITPlaylistRepeatModeOne,
        ITPlaylistRepeatModeAll
    }

    /// <summary>The one running player.</summary>
    internal static class Player
    {
        internal static bool Running, Playing, Mute, Visuals, Minimized;
        internal static int Volume = 50, Track;
        internal static string Playlist;
        internal static List<string> Tracks = new List<string>();
        internal static Dictionary<string, bool> Shuffle = new Dictionary<string, bool>();
        internal static Dictionary<string, ITPlaylistRepeatMode> Repeat = new Dictionary<string, ITPlaylistRepeatMode>();

        internal static void Print(string text)
        {
            Console.Error.WriteLine("iTunes: " + text);
        }

        internal static void PrintTrack()
        {
            Print((Playing ? "playing " : "at ") + Playlist + " track " + (Track + 1) + " of " + Tracks.Count + ": " + Tracks.ElementAtOrDefault(Track));
        }
    }

    public class iTunesApp
    {
        /// <summary>Starts iTunes when it is not running.</summary>
        public iTunesApp()
        {
            if (!Player.Running)
                Player.Print("started");
            Player.Running = true;
        }

        public void PlayPause()
        {
            Player.Playing = !Player.Playing;
            if (Player.Playing)
                Player.PrintTrack();
            else
                Player.Print("paused");
        }

        public void Stop()
        {
            Player.Playing = false;
            Player.Print("stopped");
        }

        public void NextTrack()
        {
            Player.Track = (Player.Track + 1) % Math.Max(Player.Tracks.Count, 1);
            Player.PrintTrack();
        }

        public void PreviousTrack()
        {
            Player.Track = (Player.Track + Player.Tracks.Count - 1) % Math.Max(Player.Tracks.Count, 1);
            Player.PrintTrack();
        }

        public int SoundVolume
        {
            get { return Player.Volume; }
            set
            {
                if (value < 0 || value > 100)
                    throw new ArgumentOutOfRangeException("value", value, "SoundVolume is 0-100");
                Player.Volume = value;
                Player.Print("volume " + value);
            }
        }

        public bool Mute
        {
            get { return Player.Mute; }
            set { Player.Mute = value; Player.Print(value ? "muted" : "unmuted"); }
        }

        public bool VisualsEnabled
        {
            get { return Player.Visuals; }
            set { Player.Visuals = value; Player.Print("visuals " + (value ? "on" : "off")); }
        }

        public IITBrowserWindow BrowserWindow
        {
            get { return new IITBrowserWindow(); }
        }

        public IITSource LibrarySource
        {
            get { return new IITSource(); }
        }

        /// <summary>The playlist being played, null when none.</summary>
        public IITPlaylist CurrentPlaylist
        {
            get
            {
                IITPlaylistCollection playlists = LibrarySource.Playlists;
                for (int i = 1; i <= playlists.Count; i++)
                {
                    if (playlists[i].Name == Player.Playlist)
                        return playlists[i];
                }
                return null;
            }
        }

        public void Quit()
        {
            Player.Running = false;
            Player.Playing = false;
            Player.Print("quit");
        }
    }

    public class IITBrowserWindow
    {
        public bool Minimized
        {
            get { return Player.Minimized; }
            set { Player.Minimized = value; Player.Print(value ? "window minimised" : "window restored"); }
        }
    }

    public class IITSource
    {
        public IITPlaylistCollection Playlists
        {
            get { return new IITPlaylistCollection(); }
        }
    }

    public class IITPlaylistCollection
    {
        private readonly string[] files;

        internal IITPlaylistCollection()
        {
            string dir = Environment.GetEnvironmentVariable("ITUNES_STUB_PLAYLISTS");
            files = dir != null && Directory.Exists(dir) ? Directory.GetFiles(dir, "*.m3u").OrderBy(f => f, StringComparer.Ordinal).ToArray() : new string[0];
        }

        public int Count
        {
            get { return files.Length; }
        }

        /// <summary>Playlist index, 1 = the first (as in COM).</summary>
        public IITPlaylist this[int index]
        {
            get { return new IITPlaylist(files[index - 1], index); }
        }
    }

    public class IITPlaylist
    {
        private readonly string file;
        public readonly int Index;

        internal IITPlaylist(string file, int index)
        {
            this.file = file;
            Index = index;
        }

        public string Name
        {
            get { return Path.GetFileNameWithoutExtension(file); }
        }

        public bool Shuffle
        {
            get { bool on; return Player.Shuffle.TryGetValue(Name, out on) && on; }
            set { Player.Shuffle[Name] = value; Player.Print("shuffle " + (value ? "on" : "off") + " in " + Name); }
        }

        public ITPlaylistRepeatMode SongRepeat
        {
            get { ITPlaylistRepeatMode mode; Player.Repeat.TryGetValue(Name, out mode); return mode; }
            set { Player.Repeat[Name] = value; Player.Print("repeat " + new[] { "off", "one", "all" }[(int)value] + " in " + Name); }
        }

        /// <summary>Plays this playlist from its first track; its tracks are the file's lines (not # lines).</summary>
        public void PlayFirstTrack()
        {
            Player.Playlist = Name;
            Player.Tracks = File.ReadAllLines(file).Where(l => l.Trim() != "" && !l.StartsWith("#")).ToList();
            Player.Track = 0;
            Player.Playing = true;
            Player.PrintTrack();
        }
    }
}
