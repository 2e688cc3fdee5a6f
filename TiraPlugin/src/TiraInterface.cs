using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace TiraPlugin
{
	public class TiraInterface : VectirInterface.IVectir
	{
		#region win32 stuff

		[DllImport("User32.dll", EntryPoint = "FindWindow", SetLastError = true)]
		private static extern IntPtr FindWindow(String lpClassName, String lpWindowName);
		[DllImport("User32.dll", EntryPoint = "IsWindow", SetLastError = true)]
		private static extern bool IsWindow(IntPtr hWnd);
		const int WM_USER = 0x0400;
		[DllImport("User32.dll", EntryPoint = "SendMessage", SetLastError = true)]
		private static extern IntPtr SendMessage(
 IntPtr hWnd,      // handle to destination window
 int Msg,          // message to send
 int wParam,       // first message parameter
 int lParam        // second message parameter
);

		#endregion

		#region private variables

		private TiraDialog TiraDlg;

		private TiraController tc = null;
		
		private string InstallDir;
		
		private IntPtr VectirHandle;
		
		private bool CallbackLock;
		
		private string EventResult;
				
		private int NewDataType;
		
		private Timer StartupTimer;
		private Timer CaptureEnableTmr;
		
		private bool StartupOK;
	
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
		
		public virtual string PluginName
		{
			get
			{
				Version AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
				return ("Vectir Tira Plugin " + AssemblyVersion.ToString());
			}
		}
		
		public virtual uint PluginID
		{
			get
			{
				return 2001;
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
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TiraDialog));
				list.ImageStream = 
    (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTira.ImageStream"));
				Image image = list.Images[2];
				list.Dispose();
				return image;
			}
		}
		
		public virtual string DisplayName
		{
			get
			{
				return "Tira";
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
				// The controller reference is copied once so the null check and the use see the
				// same object.
				TiraController _tc = tc;
				if ((_tc != null) && (_tc.CapturedData != null))
				{
					// While still in capture mode, each read of the captured data schedules a
					// restart of capture 2 seconds later.
					if (_tc.InCaptureMode)
					{
						StartCaptureTimer();
					}
					return tc.CapturedData;
				}
				else
					return null;
			}
		}
		
		public virtual string InputDataString
		{
			get
			{
				return "";
			}
		}
		
		public virtual int InputDataSize
		{
			get
			{
				
				TiraController _tc = tc;
				if (_tc != null)
				{
				    return _tc.DataSize;
				}
                return 0;
			}
		}
		
		public virtual int ShowPluginDialog()
		{
			TiraController _tc = tc;
			if (_tc != null)
			{
				TiraDlg = new TiraDialog(_tc.Connected, _tc.Enabled, _tc.InCaptureMode, _tc.ComPort, _tc.TxRepeatCount, _tc.TiraDriverOk);
		        TiraDlg.ComPortChangedDelegate = new TiraDialog.ComPortNotify(ComPortUpdate);
		        TiraDlg.TxRepeatChangedDelegate = new TiraDialog.TxRepeatNotify(TxCountUpdate);
                TiraDlg.EnabledChanged = new TiraDialog.EnabledNotify(EnabledUpdate);
		        TiraDlg.CaptureModeDelegate = new TiraDialog.CaptureNotify(CaptureModeUpdate);
		        TiraDlg.ShowDialog();
		        // ShowDialog blocks until the dialog closes; clearing the field afterwards stops
		        // callbacks from writing to a closed dialog.
		        TiraDialog ClosedDlg = TiraDlg;
		        TiraDlg = null;
		        ClosedDlg.Dispose();
		    }
		    else
			{
				MessageBox.Show("Tira dialog cannot be displayed as there was an error with the Tira driver. \nPlease restart Vectir and if problems persist contact Vectir support.", "Vectir",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);	
			}
			return 0;
		}
		
		public virtual int SendData(byte[] DataBuffer, int DataSize)
		{
			TiraController _tc = tc;
			if (_tc != null)
			{
			    // Sends are capped at 512 bytes; the buffer is passed unchanged, only the count is
			    // cut.
			    if (DataSize > 512)
			    {
					DataSize = 512;
				}
			    _tc.SendData(DataBuffer, DataSize);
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
			StartupOK = false;
			//need to delay the startup system event from when we know all the other plugins have started
			StartupTimer = new Timer();
			StartupTimer.Tick += new EventHandler(StartupTimer_Tick);
			StartupTimer.Interval = 30000;
			StartupTimer.Start();

			CallbackLock = false;
			//Reset InputType. Vectir will check this every time we do send a message.
			NewDataType = 0;
			EventResult = "";
			// Port 2 and repeat count 2 are the defaults written to the registry when no value is
			// stored yet; stored values that are not integers make int.Parse throw here, outside
			// the try block.
			int dev_num = 2;
			Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Hardware\Tira");
			if (RegKey.GetValue("CommPort") == null)
			{
				RegKey.SetValue("CommPort", 2);
			}
			else 
				dev_num = int.Parse(RegKey.GetValue("CommPort").ToString());
			int tx_rep_cnt = 2;
			if (RegKey.GetValue("TxCount") == null)
			{
				RegKey.SetValue("TxCount", 2);
			}
			else 
				tx_rep_cnt = int.Parse(RegKey.GetValue("TxCount").ToString());
			RegKey.Close();
			
			try
			{
		        // Event, capture and connection callbacks are only hooked up when the driver
		        // reported OK, so a failed driver never calls back into this class.
		        tc = new TiraController(true, dev_num, tx_rep_cnt);
				if (tc.TiraDriverOk)
				{
                    tc.EventHandler = new TiraController.EventNotifier(EventReceiver);
                    tc.CaptureHandler = new TiraController.CaptureNotifier(CaptureMessenger);
                    tc.ConStateHandler = new TiraController.ConnectedStateNotifier(ConnectionUpdate);
				}
			}
			catch (Exception ex)
			{		
				MessageBox.Show("Error initialising Tira plugin - " + ex.Message, "Vectir",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);		
			}
					
			return 0;
		}
		
	    public virtual int ClosePlugin()
		{
            TiraController _tc = tc;
            if (_tc != null)
			{
                if (_tc.TiraDriverOk)
				{
                    _tc.CloseTira();
				}
			}
			return 0;
		}
		
	    public virtual int EnablePlugin()
		{
            TiraController _tc = tc;
            if (_tc != null)
			{
                if (_tc.TiraDriverOk)
				{
                    _tc.Start();
				}
			}
		    return 0;
		}
		
	    public virtual int DisablePlugin()
		{
            TiraController _tc = tc;
            if (_tc != null)
			{
                if (_tc.TiraDriverOk)
				{
                   _tc.Enabled = false;
				}
			}
		    return 0;
		}
		
        void ComPortUpdate(int NewPort)
		{
			TiraController _tc = tc;
			if (_tc != null)
			{
				// The controller is stopped before the port changes and restarted after, and the
				// new port is saved only after the restart returns.
				_tc.Stop();
				tc.ComPort = NewPort;
				tc.Start();
				using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Hardware\Tira"))
					RegKey.SetValue("CommPort", NewPort);
			}
		}
        
		void TxCountUpdate(int NewCount)
		{
			TiraController _tc = tc;
			if (_tc != null)
			{
				_tc.TxRepeatCount = NewCount;
				using (Microsoft.Win32.RegistryKey RegKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Vectir\Plugins\Hardware\Tira"))
					RegKey.SetValue("TxCount", NewCount);
			}
		}
		
        void ConnectionUpdate(Boolean NewState)
        {
			TiraDialog _td = TiraDlg;
			if (_td != null)
                _td.SetConnectedState(NewState);
        }
        
        void EnabledUpdate(Boolean NewState)
        {
			TiraController _tc = tc;
			if (_tc != null)
            	_tc.Enabled = NewState;
        }
        
        void EventReceiver(String EventString)
		{
			TiraDialog tdlg = TiraDlg;
            if (tdlg != null)
                tdlg.ShowEventText(EventString);
			// CallbackLock stays set from here until the host reads EventStr, so events that
			// arrive before the host has picked up the previous one are shown in the dialog but
			// not reported.
			if (!CallbackLock)
			{
				CallbackLock = true;
				EventResult = EventString;

				// The cached host window handle is looked up again when unset or when the window
				// it named no longer exists.
				if ((VectirHandle == (IntPtr)0) || (!IsWindow(VectirHandle)))
				{
					VectirHandle = FindWindow(null, VectirInterface.ConstLib.VectirWindowText);
				}
				if (VectirHandle != (IntPtr)0)
				{
	            	try
	            	{
		            	int i = 0;
			        	// Retries the host notification up to 10 times, 100 ms apart, until it
			        	// returns 2; i ends above 10 only when every try failed, so a 1-second
			        	// wait blocks this callback thread at worst.
			        	while ((SendMessage(VectirHandle, WM_USER, 112, 0x7D1) != (IntPtr)2) && (i++ < 10))
                      	{
							System.Threading.Thread.Sleep(100);
                      	}
                      	if (i > 10)
                      	{
				            CallbackLock = false;
				            // Failures inside the first 30 seconds after InitPlugin are swallowed
				            // so the host is not shown errors while other plugins are still
				            // starting; the lock is released either way so later events can still
				            // be reported.
				            if (StartupOK)
				            {
								throw new Exception("Failed to report new event.");
							}
						}
		        	}
		        	catch (Exception se)
		        	{
			        	MessageBox.Show("Tira error! " + se.Message, "Vectir",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);		
					}
				}
				else
                 	CallbackLock = false;
		    }
		}
        
        void CaptureMessenger(Boolean CaptureOK)
        {
        	String disp = null;
         	if (CaptureOK)
         	{
	        	if (TiraDlg != null)
	        	{
					byte[] B = tc.CapturedData;
	            	// Bytes are joined as decimal numbers with no separator, so 1, 23 shows as
	            	// "123"; this text is for display only.
	            	for (int i = 0; i < B.Length; ++i)
	            	{
	            		disp = disp + B[i];
	            	}
	            	disp = disp + "\r\n";
	            	TiraDlg.ShowEventText(disp);
              		StartCaptureTimer();
                }
	        	// If the handle lookup fails, a warning is shown but the message below is still
	        	// sent to the zero handle.
	        	if ((VectirHandle == (IntPtr)0) || (!IsWindow(VectirHandle)))
	        	{
					VectirHandle = FindWindow(null, VectirInterface.ConstLib.VectirWindowText);
		        	if (VectirHandle == (IntPtr)0)
		        	{
			        	MessageBox.Show("Tira Vectir Handle fail!", "Vectir",
							MessageBoxButtons.OK, MessageBoxIcon.Warning);		
		        	}
				}
	        	// NewDataType 1 tells the host that captured data is waiting; it goes back to 0
	        	// only when capture mode is cancelled.
	        	NewDataType = 1;
	        	SendMessage(VectirHandle, WM_USER, 112, 0x7D1);
	    	}
        }
        
        void CaptureModeUpdate(Boolean CaptureMode)
        {
			TiraController _tc = tc;
			if (_tc != null)
			{
	        	if (CaptureMode)
	        	{
				        _tc.StartCapture();
				}
				else
				{
					_tc.CancelCapture(false);
                    // Clearing the data type stops the host from treating stale captured data as
                    // new input.
                    NewDataType = 0;
				}
			}
        }
        
        void StartupTimer_Tick(System.Object sender, EventArgs e)
        {
            // Fires once: StartupOK turns on 30 seconds after InitPlugin and stays on.
            StartupTimer.Stop();
            StartupOK = true;
        }
        
        /// <summary>
        /// One timer is reused and restarted, so repeated calls push the capture restart back to 2
        /// seconds after the latest call instead of stacking restarts.
        /// </summary>
        void StartCaptureTimer()
        {
		    // Trigger out back to a ready to capture state
		    if (CaptureEnableTmr == null)
		    {
                CaptureEnableTmr = new Timer();
                CaptureEnableTmr.Tick += new EventHandler(CaptureTimer_Tick);
		    }
            CaptureEnableTmr.Interval = 2000;
            CaptureEnableTmr.Start();
        }

        void CaptureTimer_Tick(System.Object sender, EventArgs e)
        {
            CaptureEnableTmr.Stop();
            TiraController _tc = tc;
			// Capture restarts only if capture mode is still on when the timer fires, so
			// cancelling within the 2 seconds takes effect.
			if ( _tc.InCaptureMode)
			{
				_tc.StartCapture();
			}
        }
        
		#endregion

	}

}
