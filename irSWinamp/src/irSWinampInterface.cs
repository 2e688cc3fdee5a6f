using System;
using System.IO;
using VectirInterface;
using Microsoft.Win32;

public class irSWinampInterface : IVectir
{
    string InstallDir;
    System.Drawing.Point DialogLocation;
    int CurrentPlaylist = 0;
    int MutedVolume = 0;
    const uint WM_COMMAND = 0x0111;
    const uint WM_USER = 0x0400;
    // Winamp's documented WM_COMMAND ids and WM_USER IPC ids (lParam).
    const uint WINAMP_FILE_QUIT = 40001, WINAMP_PREV = 40044, WINAMP_PLAY = 40045, WINAMP_PAUSE = 40046,
        WINAMP_STOP = 40047, WINAMP_NEXT = 40048, WINAMP_VOLUMEUP = 40058, WINAMP_VOLUMEDOWN = 40059,
        WINAMP_VISPLUGIN = 40192, ID_VIS_FS = 40389;
    const int IPC_ISPLAYING = 104, IPC_SETPLAYLISTPOS = 121, IPC_SETVOLUME = 122, IPC_GETLISTLENGTH = 124,
        IPC_GETLISTPOS = 125, IPC_GET_SHUFFLE = 250, IPC_GET_REPEAT = 251, IPC_SET_SHUFFLE = 252, IPC_SET_REPEAT = 253;

	//Runs a command on the running Winamp, found by its window class; without one, only r/s (which start it) act.
	public unsafe virtual int RunPluginCmnd(uint Command)
	{
		if(Command == 'r' || Command == 's')
		{
			string[] Playlists = GetPlaylists();
			if(Playlists.Length > 0)
				PlayPlaylist(Playlists, (CurrentPlaylist + (Command == 'r' ? 1 : -1) + Playlists.Length) % Playlists.Length);
			return 0;
		}
		HWND__* hwndWinamp = Module1.FindWindowA("Winamp v1.x", 0);
		if(hwndWinamp == null)
			return 0;
		switch(Command)
		{
			case 'a':
				// IPC_ISPLAYING answers 1 playing, 3 paused, 0 stopped; pause toggles the first two.
				if(Module1.SendMessageA(hwndWinamp, WM_USER, 0, IPC_ISPLAYING) == 0)
					Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_PLAY, 0);
				else
					Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_PAUSE, 0);
				break;
			case 'b': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_STOP, 0); break;
			case 'c': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_NEXT, 0); break;
			case 'd': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_PREV, 0); break;
			case 'e': JumpTracks(hwndWinamp, 10); break;
			case 'f': JumpTracks(hwndWinamp, -10); break;
			case 'g': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_VOLUMEUP, 0); break;
			case 'h': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_VOLUMEDOWN, 0); break;
			case 'i': Module1.SendMessageA(hwndWinamp, WM_USER, (uint)GetPresetVolume(1), IPC_SETVOLUME); break;
			case 'j': Module1.SendMessageA(hwndWinamp, WM_USER, (uint)GetPresetVolume(2), IPC_SETVOLUME); break;
			case 'k':
				Module1.SendMessageA(hwndWinamp, WM_USER, Module1.SendMessageA(hwndWinamp, WM_USER, 0, IPC_GET_REPEAT) == 0 ? 1u : 0u, IPC_SET_REPEAT);
				break;
			case 'l':
				Module1.SendMessageA(hwndWinamp, WM_USER, Module1.SendMessageA(hwndWinamp, WM_USER, 0, IPC_GET_SHUFFLE) == 0 ? 1u : 0u, IPC_SET_SHUFFLE);
				break;
			case 'm':
				// IPC_SETVOLUME with -666 answers the volume; mute keeps it to restore on the next press.
				int Volume = Module1.SendMessageA(hwndWinamp, WM_USER, unchecked((uint)-666), IPC_SETVOLUME);
				if(Volume > 0)
					MutedVolume = Volume;
				Module1.SendMessageA(hwndWinamp, WM_USER, Volume > 0 ? 0u : (uint)MutedVolume, IPC_SETVOLUME);
				break;
			case 'n': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_VISPLUGIN, 0); break;
			case 'o': Module1.ShowWindow(hwndWinamp, Module1.IsIconic(hwndWinamp) ? Module1.SW_RESTORE : Module1.SW_MINIMIZE); break;
			case 'p': Module1.SendMessageA(hwndWinamp, WM_COMMAND, ID_VIS_FS, 0); break;
			case 'q': Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_FILE_QUIT, 0); break;
		}
		return 0;
	}

	//Plays the n-th playlist (CmndStr, 1-based, 0 the tenth) of the playlist folder.
	public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
	{
		int Number;
		string[] Playlists = GetPlaylists();
		if(Command == 116 && int.TryParse(CmndStr, out Number) && Number >= 0 && Number <= 9)
			PlayPlaylist(Playlists, Number == 0 ? 9 : Number - 1);
		return 0;
	}

	//Moves the playlist position by Tracks, kept inside the list, and plays from there.
	unsafe void JumpTracks(HWND__* hwndWinamp, int Tracks)
	{
		int Position = Module1.SendMessageA(hwndWinamp, WM_USER, 0, IPC_GETLISTPOS) + Tracks;
		int Length = Module1.SendMessageA(hwndWinamp, WM_USER, 0, IPC_GETLISTLENGTH);
		Module1.SendMessageA(hwndWinamp, WM_USER, (uint)Math.Max(0, Math.Min(Position, Length - 1)), IPC_SETPLAYLISTPOS);
		Module1.SendMessageA(hwndWinamp, WM_COMMAND, WINAMP_PLAY, 0);
	}

	//The .m3u and .pls files of the saved playlist folder, by name.
	string[] GetPlaylists()
	{
		RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
		string Folder = (string)RegKey.GetValue("PlaylistFolder");
		RegKey.Close();
		if(Folder == null || !Directory.Exists(Folder))
			return new string[0];
		string[] Playlists = Array.FindAll(Directory.GetFiles(Folder), f => f.EndsWith(".m3u", StringComparison.OrdinalIgnoreCase) || f.EndsWith(".pls", StringComparison.OrdinalIgnoreCase));
		Array.Sort(Playlists, StringComparer.OrdinalIgnoreCase);
		return Playlists;
	}

	//Starts Winamp with the playlist; a Winamp already running takes it over.
	void PlayPlaylist(string[] Playlists, int Index)
	{
		if(Index >= Playlists.Length || !IsWinampInstalled())
			return;
		CurrentPlaylist = Index;
		System.Diagnostics.Process.Start(Path.Combine(InstallDir, "winamp.exe"), "\"" + Playlists[Index] + "\"");
	}
	public virtual int PluginType
	{
		get {return 1;}
	}

	public virtual uint PluginID
	{
		get {return 5001;}
	}

    public virtual System.Drawing.Image Icon
    {
		get {
			System.Windows.Forms.ImageList imageList1 = new System.Windows.Forms.ImageList();
			// The icon is loaded from the dialog's resources, so that resource must keep an image
			// list named "imageListIcon".
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(irSWinamp.irSWinampDialog));
			imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
			System.Drawing.Image image = imageList1.Images[0];
			imageList1.Dispose();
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

	public virtual int SendData(byte [] DataBuffer, int DataSize)
	{
		return 0;
	}

	public virtual int SendDataString(String DataString)
	{
		return 0;
	}

	public virtual int InitPlugin()
	{
		RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
		if(RegKey.GetValue("PresetVolume1") == null)
			RegKey.SetValue("PresetVolume1", 50);
		if(RegKey.GetValue("PresetVolume2") == null)
			RegKey.SetValue("PresetVolume2", 100);
		RegKey.Close();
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

	//This function retrieves the stored percentage volume and scales it to a value out of 255.
	public int GetPresetVolume(byte PresetNum)
	{
		RegistryKey RegKey = null;
		String PresetVol = null;
		// CreateSubKey opens the key, or creates it if absent, so RegKey is not null here; a
		// missing value reads as the default InitPlugin stores.
		RegKey = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
		if(PresetNum == 1)
		{
			PresetVol = RegKey.GetValue("PresetVolume1", 50).ToString();
		}
		else if(PresetNum == 2)
		{
			PresetVol = RegKey.GetValue("PresetVolume2", 100).ToString();
		}
		RegKey.Close();
		// If PresetNum is neither 1 nor 2, PresetVol stays null and Convert.ToInt32 returns 0, so
		// the result is 0.
		int ToReturn = Convert.ToInt32(PresetVol);
		// Integer math truncates after scaling, so a stored 50 gives 50*255/100 = 127 and a stored
		// 100 gives 255.
		return (ToReturn * 255) / 100;
	}

	//This checks if winamp has been installed.
	public bool IsWinampInstalled()
	{
		RegistryKey SoftKey = null;
		RegistryKey Key = null;
		bool ReturnBool = false;
		SoftKey = Registry.CurrentUser.OpenSubKey(@"Software");
		if(SoftKey != null)
		{
			Key = SoftKey.OpenSubKey(@"Winamp");
			if(Key != null)
			{
				// Reading the key's default value also records the install directory as a side
				// effect of the check; without that value Winamp counts as not installed.
				this.InstallDir = Key.GetValue(null) as string;
				ReturnBool = this.InstallDir != null;
				Key.Close();
			}
			SoftKey.Close();
		}
		return ReturnBool;
	}

	public virtual int ShowPluginDialog()
	{
		ShowPlugin();
		return 0;
	}

	//When the plugin is displayed it will load the window itself and send back a message of its result to see what 
	//the user selected.
	public unsafe void ShowPlugin()
	{
		irSWinamp.irSWinampDialog Dialog = null;
		byte result = 0;
		Dialog = new irSWinamp.irSWinampDialog();
		Dialog.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		Dialog.Location = DialogLocation;
		System.Windows.Forms.DialogResult ShowResult = Dialog.ShowDialog();
		if(ShowResult == System.Windows.Forms.DialogResult.OK)
		{
			result = 109;
		}
		else if(ShowResult == System.Windows.Forms.DialogResult.Cancel)
		{
			result = 111;
		}
		// The host gets 109 for OK, 111 for Cancel, and 0 for any other dialog result.
		Module1.SendMessageA(Dialog.hwndVectir, WM_USER, result, 0);
		Dialog.Dispose();
	}
}
