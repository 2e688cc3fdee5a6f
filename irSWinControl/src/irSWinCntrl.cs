/*
 * Turns four single-letter commands into Windows actions: shutdown, standby and log off, each
 * needing repeated commands as confirmation, and turning the screen saver on or off. RunPluginCmnd
 * passes each confirmed action through CountDown. On the first command, CountDown opens a modal
 * on-screen ShutdownDialog through InitShutdownDialog; on later commands it counts the matching
 * counter down until the action fires. ShutdownDlg, the three counters and ActionDone are shared
 * state. InitShutdownDialog resets every counter to 2, so an action needs three commands, and a
 * dialog timeout discards the dialog so the next command starts over. ShowPluginDialog opens the
 * setup form and reports its result to the host window.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using VectirInterface;
using irSWinControl;
using System.Windows.Forms;
using HWND = System.IntPtr;

public class irSWinCntrl : IVectir
{
	/// <summary>
	/// Non-null while a confirmation is showing, and also after an OK close; it is set back to null
	/// only when the dialog ends with Cancel.
	/// </summary>
	public ShutdownDialog ShutdownDlg;
	public byte ShutdownCntr;
	public byte SuspendCntr;
	public byte LogOffCntr;
	/// <summary>
	/// Set when a countdown reaches zero, so the next CountDown call opens a new dialog instead of
	/// decrementing against a dialog that has already closed.
	/// </summary>
	private bool ActionDone;

	public irSWinCntrl()
	{
		ShutdownDlg = null;
		ShutdownCntr = 0;
		SuspendCntr = 0;
		LogOffCntr = 0;
		ActionDone = false; ;
	}

	/// <summary>
	/// Command is compared with character literals, so 'a' arrives as 97. Every path returns 0,
	/// whatever the Win32 calls report.
	/// </summary>
	public virtual int RunPluginCmnd(uint Command)
	{
		int ScreenSaverRunning = 0;

		switch (Command)
		{
			case 'a':
				if (CountDown(ref ShutdownCntr, "Send command {0} more times to shutdown PC...", "Send command 1 more time to shutdown PC..."))
				{
					Win32Impl.ExitWindowsEx(Win32Impl.EWX_SHUTDOWN, 0);
				}
				break;
			case 'b':
				if (CountDown(ref SuspendCntr, "Send command {0} more times to standby PC...", "Send command 1 more time to standby PC..."))
				{
					Win32Impl.SetSuspendState(false, false, false);
				}
				break;
			case 'c':
				if (CountDown(ref LogOffCntr, "Send command {0} more times to log off...", "Send command 1 more time to log off..."))
				{
					Win32Impl.ExitWindowsEx(Win32Impl.EWX_LOGOFF, 0);
				}
				break;
			case 'd':
				// SPI_GETSCREENSAVERRUNNING writes a nonzero value into ScreenSaverRunning while a
				// screen saver is active, so this one command toggles it.
				Win32Impl.SystemParametersInfo(Win32Impl.SPI_GETSCREENSAVERRUNNING, 0, ref ScreenSaverRunning, 0);
				if (ScreenSaverRunning != 0)
				{
					// A zero-distance mouse move is synthetic input, which ends a running screen
					// saver.
					Win32Impl.mouse_event(Win32Impl.MOUSEEVENTF_MOVE, 0, 0, 0, 0);
				}
				else
				{
					// Sending SC_SCREENSAVE to the desktop window starts the configured screen
					// saver.
					Win32Impl.SendMessageA(Win32Impl.GetDesktopWindow(), Win32Impl.WM_SYSCOMMAND, Win32Impl.SC_SCREENSAVE, 0);
				}
				break;
		}
		return 0;
	}

	// The first command opens the OSD dialog, which blocks until it closes; the host sends the
	// further ones from its modal loop. Each counts Cntr down; at 0 the dialog closes with OK
	// and the caller runs the action.
	private bool CountDown(ref byte Cntr, string CntrMssg, string FinalMssg)
	{
		if (ShutdownDlg == null || ActionDone)
		{
			ActionDone = false;
			InitShutdownDialog(CntrMssg, FinalMssg);
			return false;
		}
		Cntr--;
		if (Cntr == 0)
		{
			// The next command starts a new confirmation: after waking from a standby, or if a
			// shutdown or log off left the session running.
			ActionDone = true;
			ShutdownDlg.DialogResult = DialogResult.OK;
			return true;
		}
		ShutdownDlg.SetShutdownCntr(Cntr);
		return false;
	}

	public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
    {
		return 0;
    }

    public virtual int PluginType
	{
		 get { return 1; }
	 }

	public virtual uint PluginID
	{
		 get { return 1001u; }
	 }

	/// <summary>
	/// Loads the image list stream from the setup form's resources, builds a fresh ImageList on
	/// each get, and returns its first image before disposing the list.
	/// </summary>
	public virtual System.Drawing.Image Icon
	{
		get
		{
			ImageList imageList = new ImageList();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(irSWinCntrlDialog));
			imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream")));
			System.Drawing.Image image = imageList.Images[0];
			imageList.Dispose();
			return image;
		}
	}

	public virtual int InputDataType
	{
		 get { return 0; }
	 }

	public virtual string EventStr
	{
		 get { return "Empty"; }
	 }

	public virtual byte[] InputData
	{
	 get { return null;}
	 }
	 
	public virtual int InputDataSize
	{
		 get { return 0;}
	 }

	/******************************************************************/
 	public virtual int SendData(byte[] DataBuffer, int DataSize)
	{
		return 0;
	}

 	public virtual int SendDataString(string DataString)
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

	public void InitShutdownDialog(string CntrMssg, string FinalMssg)
	{
		HWND hwndirShuttle;
		int Xpos;
		int Ypos;
		Screen Monitor;
		int TextRColor;
		int TextGColor;
		int TextBColor;
		int BackRColor;
		int BackGColor;
		int BackBColor;
		int FontSize;
		string FontName;
		int TextPosition;
		System.Drawing.Point DlgLocation = new System.Drawing.Point(0, 0);

		// The settings below are read by sending messages to the host window; the replies are used
		// as integer values, except for the font name.
		hwndirShuttle = Win32Impl.FindWindowA(null, ConstLib.VectirWindowText);
		ShutdownCntr = 2;
		SuspendCntr = 2;
		LogOffCntr = 2;
		// The dialog starts at 2, so its first text asks for 2 more commands, matching the
		// counters just reset.
		ShutdownDlg = new ShutdownDialog(2, CntrMssg, FinalMssg);
		TextRColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 113u, 0);
		TextGColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 114u, 0);
		TextBColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 115u, 0);
		ShutdownDlg.SetOSDTextColor(TextRColor, TextGColor, TextBColor);
		BackRColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 116u, 0);
		BackGColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 117u, 0);
		BackBColor = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 118u, 0);
		ShutdownDlg.SetOSDBackColor(BackRColor, BackGColor, BackBColor);
		// The reply is treated as the address of an ANSI string in this process, and that string
		// is copied into FontName.
		FontName = Marshal.PtrToStringAnsi((IntPtr)Win32Impl.SendMessageA(hwndirShuttle, 1024u, 121u, 0));
		FontSize = Win32Impl.SendMessageA(hwndirShuttle, 1024u, 119u, 0);
		ShutdownDlg.lblShutdownTxt.Font = new Font(FontName, FontSize, FontStyle.Regular);

		// A reply of 1 picks the second entry of Screen.AllScreens when there is more than one
		// screen; otherwise the first entry is used.
		if (Win32Impl.SendMessageA(hwndirShuttle, 1024u, 120u, 0) == 1 && Screen.AllScreens.Length > 1)
		{
			Monitor = Screen.AllScreens[1];
		}
		else
		{
			Monitor = Screen.AllScreens[0];
		}

		// Centres the dialog on the chosen monitor in virtual-screen coordinates. For a monitor
		// with Left 1920 and width 1920 and a dialog 448 wide, Xpos = 960 - 224 + 1920 = 2656.
		Xpos = (Monitor.Bounds.Size.Width / 2);
		Xpos = (((ShutdownDlg.Width / -2) + Xpos) + Monitor.Bounds.Left);
		Ypos = (Monitor.Bounds.Size.Height / 2);
		Ypos = (((ShutdownDlg.Height / -2) + Ypos) + Monitor.Bounds.Top);
		DlgLocation = new System.Drawing.Point(Xpos, Ypos);
		ShutdownDlg.Location = DlgLocation;

		// Blocks until the dialog closes, either with OK set by CountDown or with Cancel from its
		// timeout.
		ShutdownDlg.ShowDialog();
		// After a timeout the dialog is disposed and every counter reset, so the next command
		// shows a fresh confirmation. An OK close keeps the dialog and relies on ActionDone
		// instead.
		if (ShutdownDlg.DialogResult == DialogResult.Cancel)
		{
			ShutdownDlg.Dispose();
			ShutdownDlg = null;
			ShutdownCntr = 2;
			SuspendCntr = 2;
			LogOffCntr = 2;
		}
	}

	/// <summary>
	/// Shows the setup form modally, then sends the host window 109 for OK, 111 for Cancel, or 0
	/// otherwise as the message's wParam, and returns that same value.
	/// </summary>
	public virtual int ShowPluginDialog()
	{
		byte SendCommand;
		DialogResult dgResult;
		irSWinCntrlDialog DialogBox = new irSWinCntrlDialog();

		SendCommand = 0;
		dgResult = DialogBox.ShowDialog();
		if (dgResult == DialogResult.OK)
        {
			SendCommand = 109;
		}
		else if (dgResult == DialogResult.Cancel)
        {
			SendCommand = 111;
		}
		Win32Impl.SendMessageA(DialogBox.hwndirShuttle, 1024u, SendCommand, 0);
		DialogBox.Dispose();
		return SendCommand;
	}

}
