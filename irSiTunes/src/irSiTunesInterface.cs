using System;
using System.Collections;
using System.Windows.Forms;
using VectirInterface;
using Microsoft.Win32;
using iTunesLib;

namespace irSiTunes
{
    /// <summary>
    /// The iTunes plug-in: runs its commands and playlists on iTunes through its COM automation.
    /// </summary>
    public class irSiTunesInterface : IVectir
    {
        const string RegKey = @"Software\Vectir\Plugins\Application\iTunesPlugin";

        public virtual int RunPluginCmnd(uint Command)
        {
            // Creating the application object starts iTunes when it is not running.
            iTunesApp iTunes = new iTunesApp();
            switch (Command)
            {
                case 'a': iTunes.PlayPause(); break;
                case 'b': iTunes.Stop(); break;
                case 'c': iTunes.NextTrack(); break;
                case 'd': iTunes.PreviousTrack(); break;
                case 'e':
                case 'f':
                    // With no playlist yet neither changes; repeat goes off, one, all, then off again.
                    IITPlaylist Playlist = iTunes.CurrentPlaylist;
                    if (Playlist == null)
                        break;
                    if (Command == 'e')
                        Playlist.SongRepeat = (ITPlaylistRepeatMode)(((int)Playlist.SongRepeat + 1) % 3);
                    else
                        Playlist.Shuffle = !Playlist.Shuffle;
                    break;
                case 'g': iTunes.SoundVolume = Math.Min(iTunes.SoundVolume + 10, 100); break;
                case 'h': iTunes.SoundVolume = Math.Max(iTunes.SoundVolume - 10, 0); break;
                case 'i': iTunes.SoundVolume = GetPresetVolume(1); break;
                case 'j': iTunes.SoundVolume = GetPresetVolume(2); break;
                case 'k': iTunes.Mute = !iTunes.Mute; break;
                case 'l': iTunes.VisualsEnabled = !iTunes.VisualsEnabled; break;
                case 'm': iTunes.BrowserWindow.Minimized = !iTunes.BrowserWindow.Minimized; break;
                case 'n': iTunes.Quit(); break;
                case 'o':
                case 'p':
                    // The playing playlist's place in the library, 1 = the first (0: none playing).
                    int Current = iTunes.CurrentPlaylist == null ? 0 : iTunes.CurrentPlaylist.Index;
                    PlayPlaylist(iTunes, Command == 'p' ? Current : Math.Max(Current, 1) - 2);
                    break;
            }
            return 0;
        }

        public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
        {
            // 'z' (122): load playlist n of the library, 0 = the first.
            if (Command == 'z')
            {
                PlayPlaylist(new iTunesApp(), Convert.ToInt32(CmndStr));
            }
            return 0;
        }

        //Plays playlist n of the library (0 = the first), wrapping past either end.
        void PlayPlaylist(iTunesApp iTunes, int n)
        {
            IITPlaylistCollection Playlists = iTunes.LibrarySource.Playlists;
            Playlists[(n % Playlists.Count + Playlists.Count) % Playlists.Count + 1].PlayFirstTrack();
        }

        //The stored preset volume, in percent.
        public int GetPresetVolume(byte PresetNum)
        {
            RegistryKey Key = Registry.CurrentUser.CreateSubKey(RegKey);
            int ToReturn = Convert.ToInt32(Key.GetValue("PresetVolume" + PresetNum));
            Key.Close();
            return ToReturn;
        }

        public virtual int PluginType
        {
            get {return 1;}
        }

        public virtual uint PluginID
        {
            get {return 5003;}
        }

        public virtual System.Drawing.Image Icon
        {
            get {
                System.Windows.Forms.ImageList imageListIcon = new System.Windows.Forms.ImageList();
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(irSiTunesDialog));
                imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
                System.Drawing.Image image = imageListIcon.Images[0];
                imageListIcon.Dispose();
                return image;
            }
        }

        public virtual int InputDataType
        {
            get {return 0;}
        }

        public virtual string EventStr
        {
            get {return "Empty";}
        }

        public virtual byte [] InputData
        {
            get {return null;}
        }

        public virtual int InputDataSize
        {
            get {return 0;}
        }

        //Show plugin's dialog with the library's playlist names
        unsafe public virtual int ShowPluginDialog()
        {
            int ResultCode = 0;
            ArrayList Names = new ArrayList();
            IITPlaylistCollection Playlists = new iTunesApp().LibrarySource.Playlists;
            for (int i = 1; i <= Playlists.Count; i++)
            {
                Names.Add(Playlists[i].Name);
            }
            irSiTunesDialog iTunesDlg = new irSiTunesDialog(Names, this);
            DialogResult result = iTunesDlg.ShowDialog();
            if (result == DialogResult.OK)
            {
                ResultCode = 109;
            }
            else if (result == DialogResult.Cancel)
            {
                ResultCode = 111;
            }
            Module1.SendMessageA(iTunesDlg.hwndVectir, 1024, (uint)ResultCode, 0);
            iTunesDlg.Dispose();
            return ResultCode;
        }

        public virtual int SendData(byte [] DataBuffer, int DataSize)
        {
            return 0;
        }

        public virtual int SendDataString(String DataString)
        {
            return 0;
        }

        //Writes the preset volumes' defaults when missing
        public virtual int InitPlugin()
        {
            RegistryKey Key = Registry.CurrentUser.CreateSubKey(RegKey);
            if (Key.GetValue("PresetVolume1") == null)
            {
                Key.SetValue("PresetVolume1", 25);
            }
            if (Key.GetValue("PresetVolume2") == null)
            {
                Key.SetValue("PresetVolume2", 75);
            }
            Key.Close();
            return 0;
        }

        public virtual int ClosePlugin()
        {
            return 0;
        }

        public virtual int EnablePlugin()
        {
            return 0;
        }

        public virtual int DisablePlugin()
        {
            return 0;
        }
    }
}
