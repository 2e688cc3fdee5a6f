using System;
using System.Windows.Forms;
using VectirInterface;
using Microsoft.Win32;
using SoundPlugin;

/// <summary>
/// Summary description for SoundPlgn.
/// </summary>
public class SoundPlgn:IVectir
{
		
	//Old sound volume setting
	public uint OldWaveVolume;
	public int OldMasterVolume;		


	public SoundPlgn()
	{
		OldMasterVolume = 0;
		OldWaveVolume = 0;
	}

	//Process command
	public virtual int RunPluginCmnd(uint Command)
	{
		uint MasterVolume, WaveVolume;
		Module1.auxGetVolume(0, out MasterVolume);
		Module1.waveOutGetVolume(0, out WaveVolume);
		switch(Command)
		{
			case 'a': //Master volume up
				Module1.auxSetVolume(0, StepVolume(MasterVolume, 0x1000));
				break;
			case 'b': //Master volume down
				Module1.auxSetVolume(0, StepVolume(MasterVolume, -0x1000));
				break;
			case 'c': //Master mute, or restore the level kept when muted
				if(MasterVolume != 0)
				{
					OldMasterVolume = (int)MasterVolume;
					Module1.auxSetVolume(0, 0);
				}
				else
				{
					Module1.auxSetVolume(0, (uint)OldMasterVolume);
				}
				break;
			case 'd': //Wave volume up
				Module1.waveOutSetVolume(0, StepVolume(WaveVolume, 0x1000));
				break;
			case 'e': //Wave volume down
				Module1.waveOutSetVolume(0, StepVolume(WaveVolume, -0x1000));
				break;
			case 'f': //Wave mute, or restore the level kept when muted
				if(WaveVolume != 0)
				{
					OldWaveVolume = WaveVolume;
					Module1.waveOutSetVolume(0, 0);
				}
				else
				{
					Module1.waveOutSetVolume(0, OldWaveVolume);
				}
				break;
		}
		return 0x00;
	}
	//Move both channels (low word left, high word right) by Step, kept within 0..0xFFFF
	private static uint StepVolume(uint Volume, int Step)
	{
		int Left = Math.Min(Math.Max((int)(Volume & 0xFFFF) + Step, 0), 0xFFFF);
		int Right = Math.Min(Math.Max((int)(Volume >> 16) + Step, 0), 0xFFFF);
		return (uint)Right << 16 | (uint)Left;
	}
	//Process command
	public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
	{
		// No command is acted on here, and every call returns 0.
		return 0x00;
	}
	//Plugin Type
	public virtual int PluginType
	{
		get
		{
			return 1;
		}
	}
	//Plugin ID
	public virtual uint PluginID
	{
		get
		{
			// Fixed identifier the host uses for this plug-in. Keep it unchanged, or the host will
			// treat the plug-in as a different one.
			return 1004;
		}
	}
	//Plugin Icon
	public virtual System.Drawing.Image Icon
	{
		get
		{
			System.Windows.Forms.ImageList imageListIcon = new System.Windows.Forms.ImageList();
			// Reads the icon from SoundDialog's resources, so the host icon and the dialog's image
			// list share one source.
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundDialog));
			imageListIcon.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
			// Index 0 is the single entry keyed "Speaker.png" in the dialog designer.
			System.Drawing.Image image = imageListIcon.Images[0];
			imageListIcon.Dispose();
			return image;
		}
	}
	//Input Data
	public virtual int InputDataType
	{
		get
		{
			return 0;
		}
	}
	//Output Data
	public virtual string EventStr
	{
		get
		{
			return "Empty";
		}
	}
	//Input Data
	public virtual byte[] InputData
	{
		get
		{
			return null;
		}
	}
	//Input Data Size
	public virtual int InputDataSize
	{
		get
		{
			return 0;
		}
	}

	//Show plugin's dialogs and setup
	unsafe public virtual int ShowPluginDialog()
	{
		// Stays 0 if the dialog returns anything other than OK or Cancel. Closing from the title
		// bar yields Cancel.
		int ResultCode=0;
		 DialogResult result;
		//Create plugin's dialog
		SoundDialog SoundDlg = new SoundDialog();
		//Open the plugin's dialog and check the result of it
		result = SoundDlg.ShowDialog();
		if(result == DialogResult.OK)
		{
			//If ok button was pressed send change made command back to host (Vectir)
			ResultCode = 109;
		}
		else if(result == DialogResult.Cancel)
		{
			//If cancel button was pressed send no change made command back to host (Vectir)
			ResultCode = 111;
		}
		//Return the selection to Vectir
		Module1.SendMessageA(SoundDlg.hwndVectir,1024,(uint)ResultCode,0);
		SoundDlg.Dispose();
		// The caller gets the same code that was sent to the host window: 109 means confirmed, 111
		// means cancelled.
		return ResultCode;
	}
	//Send data to the plugin
	public virtual int SendData(byte[] DataBuffer, int DataSize)
	{
		return 0x00;
	}
	//Send data to the plugin as an string msg
	public virtual int SendDataString(string DataString)
	{
		return 0x00;
	}
	//Fires if plugin is initialized
	public virtual int InitPlugin()
	{
		return 0x00;
	}
	//Send if plugin is shutdown
	public virtual int ClosePlugin()
	{
		return 0x00;
	}
	//Fires if plugin module is enabled
	public virtual int EnablePlugin()
	{
		return 0x00;
	}
	//Fires if plugin module is disabled
	public virtual int DisablePlugin()
	{
		return 0x00;
	}
}
