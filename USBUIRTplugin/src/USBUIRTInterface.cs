using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.Threading;

namespace USBUIRTplugin
{
	public delegate void SettingChangedDelegate(bool NewState);
	public delegate void ValueChangedDelegate(int NewValue);

	public class USBUIRTInterface : VectirInterface.IVectir
	{
		#region win32 stuff

		[DllImport("user32.dll", EntryPoint = "FindWindowA", SetLastError = true)]
		private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);
		[DllImport("user32.dll", EntryPoint = "IsWindow", SetLastError = true)]
		private static extern bool IsWindow(IntPtr hWnd);
		const int WM_USER = 0x0400;
		[DllImport("user32.dll", EntryPoint = "SendMessageA", SetLastError = true)]
		private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);

		#endregion

		#region uuirtdrv stuff

		[StructLayout(LayoutKind.Sequential)]
		private struct UUINFO
		{
			public uint fwVersion;
			public uint protVersion;
			public byte fwDateDay;
			public byte fwDateMonth;
			public byte fwDateYear;
		}

		private delegate void UUCALLBACKPROC(string IREventStr, IntPtr userData);

		const int UUIRTDRV_IRFMT_PRONTO = 0x0010;
		const uint UUIRTDRV_CFG_LEDRX = 0x0001;
		const uint UUIRTDRV_CFG_LEDTX = 0x0002;

		[DllImport("uuirtdrv.dll")]
		private static extern IntPtr UUIRTOpen();
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTClose(IntPtr hHandle);
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTGetUUIRTInfo(IntPtr hHandle, ref UUINFO puuInfo);
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTGetUUIRTConfig(IntPtr hHandle, ref uint puConfig);
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTSetUUIRTConfig(IntPtr hHandle, uint uConfig);
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTSetReceiveCallback(IntPtr hHandle, UUCALLBACKPROC receiveProc, IntPtr userData);
		[DllImport("uuirtdrv.dll")]
		private static extern bool UUIRTTransmitIR(IntPtr hHandle, string IRCode, int codeFormat, int repeatCount, int inactivityWaitTime, IntPtr hEvent, IntPtr reserved0, IntPtr reserved1);
		[DllImport("uuirtdrv.dll")]
		unsafe private static extern bool UUIRTLearnIR(IntPtr hHandle, int codeFormat, StringBuilder IRCode, IntPtr progressProc, IntPtr userData, int* pAbort, uint param1, IntPtr reserved0, IntPtr reserved1);

		#endregion

		#region private variables

		const string RegPath = @"Software\Vectir\Plugins\Hardware\USBUIRT";

		private USBUIRTDialog USBUIRTDlg;

		private IntPtr hUSBUIRT = (IntPtr)(-1);

		// Kept in a field so the driver's callback is not garbage-collected.
		private UUCALLBACKPROC ReceiveCallback;

		private UUINFO FWInfo;

		private IntPtr VectirHandle;

		private bool CallbackLock;

		private string EventResult;

		private int NewDataType;

		private byte[] LearnedData;

		private Thread LearnThrd;

		// Read by the driver through a pointer while learning; nonzero aborts the learn.
		private int LearnAbort;

		private bool Connected;
		private bool Enabled;
		private bool CaptureOn;
		private bool TxBlink;
		private bool RxBlink;
		private int TxCount;

		#endregion

		#region Plugin methods and properties

		public virtual int RunPluginCmnd(uint Command)
		{
			return 0;
		}

		public virtual int RunExtPluginCmnd(uint Command, string CmndStr)
		{
			return 0;
		}

		public virtual uint PluginID
		{
			get
			{
				return 2002;
			}
		}

		public virtual int PluginType
		{
			get
			{
				return 0;
			}
		}

		public virtual Image Icon
		{
			get
			{
				ImageList list = new ImageList();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(USBUIRTDialog));
				list.ImageStream =
    (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream"));
				Image image = list.Images[0];
				list.Dispose();
				return image;
			}
		}

		public virtual int InputDataType
		{
			get
			{
				return NewDataType;
			}
		}

		public virtual string EventStr
		{
			get
			{
				// Reading the event string releases CallbackLock, letting EventReceiver report the
				// next event.
				CallbackLock = false;
				return EventResult;
			}
		}

		public virtual byte[] InputData
		{
			get
			{
				return LearnedData;
			}
		}

		public virtual int InputDataSize
		{
			get
			{
				byte[] _ld = LearnedData;
				return (_ld != null) ? _ld.Length : 0;
			}
		}

		public virtual int ShowPluginDialog()
		{
			USBUIRTDlg = new USBUIRTDialog(Connected, Enabled, CaptureOn, TxBlink, RxBlink, TxCount);
			if (Connected)
			{
				USBUIRTDlg.FWProtocol = (FWInfo.protVersion >> 8) + "." + (FWInfo.protVersion & 0xFF);
				USBUIRTDlg.FWVersion = (FWInfo.fwVersion >> 8) + "." + (FWInfo.fwVersion & 0xFF);
				USBUIRTDlg.FWDate = FWInfo.fwDateDay.ToString("00") + "/" + FWInfo.fwDateMonth.ToString("00") + "/" + FWInfo.fwDateYear.ToString("00");
			}
			USBUIRTDlg.TxBlinkChanged = new SettingChangedDelegate(TxBlinkUpdate);
			USBUIRTDlg.RxBlinkChanged = new SettingChangedDelegate(RxBlinkUpdate);
			USBUIRTDlg.EnableChanged = new SettingChangedDelegate(EnabledUpdate);
			USBUIRTDlg.CaptureChanged = new SettingChangedDelegate(CaptureModeUpdate);
			USBUIRTDlg.TxCountChanged = new ValueChangedDelegate(TxCountUpdate);
			USBUIRTDlg.ShowDialog();
			// ShowDialog blocks until the dialog closes; clearing the field afterwards stops
			// callbacks from writing to a closed dialog.
			USBUIRTDialog ClosedDlg = USBUIRTDlg;
			USBUIRTDlg = null;
			ClosedDlg.Dispose();
			return 0;
		}

		public virtual int SendData(byte[] DataBuffer, int DataSize)
		{
			if (Connected && (DataBuffer != null) && (DataSize > 0))
			{
				UUIRTTransmitIR(hUSBUIRT, Encoding.ASCII.GetString(DataBuffer, 0, DataSize), UUIRTDRV_IRFMT_PRONTO, TxCount, 0, IntPtr.Zero, IntPtr.Zero, IntPtr.Zero);
			}
			return 0;
		}

		public virtual int SendDataString(string DataString)
		{
			return 0;
		}

		#endregion

		#region Plugin System methods and properties

		public virtual int InitPlugin()
		{
			CallbackLock = false;
			//Reset InputType. Vectir will check this every time we do send a message.
			NewDataType = 0;
			EventResult = "";
			// Defaults written to the registry when no value is stored yet: repeat count 2, both
			// LEDs blinking.
			Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath);
			TxCount = ReadSetting(RegKey, "TxCount", 2);
			TxBlink = (ReadSetting(RegKey, "TxBlink", 1) != 0);
			RxBlink = (ReadSetting(RegKey, "RxBlink", 1) != 0);
			RegKey.Close();

			hUSBUIRT = UUIRTOpen();
			Connected = (hUSBUIRT != (IntPtr)(-1));
			if (Connected)
			{
				UUIRTGetUUIRTInfo(hUSBUIRT, ref FWInfo);
				// The saved LED settings are written to the device when its config differs.
				uint config = 0;
				UUIRTGetUUIRTConfig(hUSBUIRT, ref config);
				if (config != LedConfig())
				{
					UUIRTSetUUIRTConfig(hUSBUIRT, LedConfig());
				}
				ReceiveCallback = new UUCALLBACKPROC(EventReceiver);
				UUIRTSetReceiveCallback(hUSBUIRT, ReceiveCallback, IntPtr.Zero);
			}
			return 0;
		}

		public virtual int ClosePlugin()
		{
			// Learning is aborted first, so no learn is pending on a closed handle.
			CaptureModeUpdate(false);
			if (Connected)
			{
				UUIRTClose(hUSBUIRT);
				Connected = false;
			}
			return 0;
		}

		public virtual int EnablePlugin()
		{
			Enabled = true;
			return 0;
		}

		public virtual int DisablePlugin()
		{
			Enabled = false;
			return 0;
		}

		private static int ReadSetting(Microsoft.Win32.RegistryKey RegKey, string Name, int Default)
		{
			if (RegKey.GetValue(Name) == null)
			{
				RegKey.SetValue(Name, Default);
				return Default;
			}
			return int.Parse(RegKey.GetValue(Name).ToString());
		}

		uint LedConfig()
		{
			return (RxBlink ? UUIRTDRV_CFG_LEDRX : 0) | (TxBlink ? UUIRTDRV_CFG_LEDTX : 0);
		}

		void TxBlinkUpdate(Boolean NewState)
		{
			if (TxBlink != NewState)
			{
				TxBlink = NewState;
				BlinkUpdate("TxBlink", NewState);
			}
		}

		void RxBlinkUpdate(Boolean NewState)
		{
			if (RxBlink != NewState)
			{
				RxBlink = NewState;
				BlinkUpdate("RxBlink", NewState);
			}
		}

		void BlinkUpdate(string Name, Boolean NewState)
		{
			if (Connected)
			{
				UUIRTSetUUIRTConfig(hUSBUIRT, LedConfig());
			}
			using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath))
				RegKey.SetValue(Name, NewState ? 1 : 0);
		}

		void TxCountUpdate(int NewCount)
		{
			TxCount = NewCount;
			using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(RegPath))
				RegKey.SetValue("TxCount", NewCount);
		}

		void EnabledUpdate(Boolean NewState)
		{
			Enabled = NewState;
		}

		void EventReceiver(string IREventStr, IntPtr userData)
		{
			// Codes are dropped while disabled or capturing, so a code being learned is not also
			// acted on as a command.
			if (!Enabled || CaptureOn)
				return;
			USBUIRTDialog _dlg = USBUIRTDlg;
			if (_dlg != null)
				_dlg.BeginInvoke(new Action<string>(_dlg.ShowEventString), IREventStr);
			// CallbackLock stays set from here until the host reads EventStr, so codes that
			// arrive before the host has picked up the previous one are shown but not reported.
			if (!CallbackLock)
			{
				CallbackLock = true;
				EventResult = IREventStr;
				if (!NotifyVectir())
					CallbackLock = false;
			}
		}

		/// <summary>
		/// Tells the host of new input (112, lParam = PluginID), retrying up to 10 times, 100 ms
		/// apart, until it answers 2.
		/// </summary>
		bool NotifyVectir()
		{
			// The cached host window handle is looked up again when unset or when the window
			// it named no longer exists.
			if ((VectirHandle == (IntPtr)0) || (!IsWindow(VectirHandle)))
			{
				VectirHandle = FindWindow(null, VectirInterface.ConstLib.VectirWindowText);
			}
			if (VectirHandle == (IntPtr)0)
				return false;
			int i = 0;
			while ((SendMessage(VectirHandle, WM_USER, (IntPtr)112, (IntPtr)PluginID) != (IntPtr)2) && (i++ < 10))
			{
				Thread.Sleep(100);
			}
			return (i < 10);
		}

		void CaptureModeUpdate(Boolean CaptureMode)
		{
			if (CaptureMode)
			{
				CaptureOn = true;
				LearnAbort = 0;
				LearnThrd = new Thread(new ThreadStart(LearnIR));
				LearnThrd.IsBackground = true;
				LearnThrd.Start();
			}
			else
			{
				CaptureOn = false;
				LearnAbort = 1;
				Thread _lt = LearnThrd;
				if (_lt != null)
					_lt.Join();
				// Clearing the data type stops the host from treating stale learned data as new
				// input.
				NewDataType = 0;
			}
		}

		/// <summary>
		/// Worker thread: learns codes one after another until capture mode is switched off. Each
		/// learned code becomes InputData and the host is told of it.
		/// </summary>
		unsafe void LearnIR()
		{
			StringBuilder IRCode = new StringBuilder(4096);
			fixed (int* pAbort = &LearnAbort)
			{
				while (CaptureOn && UUIRTLearnIR(hUSBUIRT, UUIRTDRV_IRFMT_PRONTO, IRCode, IntPtr.Zero, IntPtr.Zero, pAbort, 0, IntPtr.Zero, IntPtr.Zero))
				{
					LearnedData = Encoding.ASCII.GetBytes(IRCode.ToString());
					USBUIRTDialog _dlg = USBUIRTDlg;
					if (_dlg != null)
						_dlg.BeginInvoke(new Action<string>(_dlg.ShowEventString), IRCode.ToString() + "\r\n");
					// NewDataType 1 tells the host that learned data is waiting; it goes back to 0
					// only when capture mode is cancelled.
					NewDataType = 1;
					NotifyVectir();
				}
			}
		}

		#endregion

	}

}
