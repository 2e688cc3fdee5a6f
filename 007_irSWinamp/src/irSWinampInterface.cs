using System;
using VectirInterface;
using Microsoft.Win32;

public class irSWinampInterface : IVectir
{
    string InstallDir;
    System.Drawing.Point DialogLocation;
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
			return imageList1.Images[0];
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
		RegistryKey StringKey = null;
		String PreviewVol = null;
		// CreateSubKey opens the key, or creates it if absent, so StringKey is not null here, but
		// a missing value makes GetValue return null and ToString throw.
		StringKey = Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Application\WinampPlugin");
		if(PresetNum == 1)
		{
			PreviewVol = StringKey.GetValue("PresetVolume1").ToString();
		}
		else if(PresetNum == 2)
		{
			PreviewVol = StringKey.GetValue("PresetVolume2").ToString();
		}
		// If PresetNum is neither 1 nor 2, PreviewVol stays null and Convert.ToInt32 returns 0, so
		// the result is 0.
		int ToReturn = Convert.ToInt32(PreviewVol);
		StringKey.Close();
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
				// effect of the check.
				this.InstallDir = Key.GetValue(null).ToString();
				ReturnBool = true;
			}
		}
		return ReturnBool;
	}

	//When the plugin is displayed it will load the window itself and send back a message of its result to see what 
	//the user selected.
	public void ShowPlugin()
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
		Module1.SendMessageA(Dialog.hwndVectir, 1024, result, 0);
	}
}
