using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;

namespace TiraPlugin
{
    public class TiraController : IDisposable
    {
        // ********************************
        #region DLL externals

        [DllImport("Tira2.dll", EntryPoint = "tira_init", CharSet = CharSet.Auto, CallingConvention=CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_init();

        [DllImport("Tira2.dll", EntryPoint = "tira_cleanup", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_cleanup();

        [DllImport("Tira2.dll", EntryPoint = "tira_start", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_start(int PortID);

        [DllImport("Tira2.dll", EntryPoint = "tira_set_handler", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_set_handler(SixByteCallback cb);

        [DllImport("Tira2.dll", EntryPoint = "tira_stop", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_stop();

        [DllImport("Tira2.dll", EntryPoint = "tira_start_capture", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_start_capture();

        [DllImport("Tira2.dll", EntryPoint = "tira_get_captured_data", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private unsafe static extern int t_tira_get_captured_data(ref byte* data, ref int size);

        [DllImport("Tira2.dll", EntryPoint = "tira_cancel_capture", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_cancel_capture();

        [DllImport("Tira2.dll", EntryPoint = "tira_delete", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private unsafe static extern int t_tira_delete(byte* ptr);

        [DllImport("Tira2.dll", EntryPoint = "tira_transmit", CharSet = CharSet.Auto, CallingConvention = CallingConvention.StdCall, SetLastError = true)]
        private static extern int t_tira_transmit(
                                                    Int32 Repeat,
                                                    Int32 Frequency,
                                                    byte[] DataBuffer,
                                                    Int32 DataSize
                                                  );

        #endregion
        // ********************************

        unsafe delegate int SixByteCallback(sbyte* eventstring);

        // ********************************
        #region Local Variables

        public EventNotifier      EventHandler;
        public CaptureNotifier    CaptureHandler;
        public ConnectedStateNotifier ConStateHandler;

        private bool driverOk;          // true if driver init ok, false if driver could not be loaded
        private bool TiraConnected;     // true if driver initialised and Tira connected and communicating, false otherwise
        private bool TiraEnabled;       // true if driver enabled - used to activate / deactivate driver operation - only sends events and
                                        // captures data when TiraEnabled is true
        private bool Disposed;          // true after dispose called
        private Int32 TiraComPort;      // Com Port to talk to tira
        private Int32 TxRepeat;         // Transmitter repeat count
        private byte[] CaptureBuffer;   // The Captured Infrared Data
        /// <summary>
        /// Memory owned by the driver. It is freed only through tira_delete.
        /// </summary>
        private unsafe byte* CaptureDataPtr;   // Pointer used by driver to send captured Infrared Data
        private Int32 CaptureDataSize;  // Size of Captured Data
        private bool CaptureOn;         // true if in Capture Mode, false if not
        private Int32 LastCaptureSize;  // Size of last capture

        private System.Windows.Forms.Timer TiraTimer;

        private Int32 NumComPorts;

        /// <summary>
        /// Written once in Initialise and never cleared, so the callback stays valid until the
        /// object itself is unreachable.
        /// </summary>
        SixByteCallback CallbackReceiver;   // pointer to unmanaged callback function that will be called by driver
        #endregion
        // ********************************

        // ********************************
        #region Delegates used for notification of Tira events

        /// <summary>
        /// User defined delegate used to notify the client of Tira events.
        /// </summary>
        /// <param name="EventString">
        /// The event string received from the driver.
        /// </param>
        public delegate void EventNotifier(string EventString);

        /// <summary>
        /// Delegate used to notify the client that a Tira capture is complete.
        /// </summary>
        /// <param name="CaptureOK">
        /// True if capture data can be read, false if capture is aborted or cancelled.
        /// </param>
        public delegate void CaptureNotifier([MarshalAs(UnmanagedType.U1)] bool CaptureOK);

        /// <summary>
        /// Called after each Start with the resulting connection state.
        /// </summary>
        public delegate void ConnectedStateNotifier([MarshalAs(UnmanagedType.U1)] bool State);

        #endregion
        // ********************************


        // **********************************
        #region Constructors

        public TiraController(
                                [MarshalAs(UnmanagedType.U1)] bool EnabledState,
                                Int32 comPort,
                                Int32 txRepeat
                              )
        {
            // This gates only incoming events and captures. It has no effect on transmit.
            TiraEnabled = EnabledState;

            TiraComPort = comPort;
            TxRepeat = txRepeat;
            CaptureOn = false;
            LastCaptureSize = 0;
            // Taken before Initialise starts the timer, so the first tick reconnects only if the
            // count has changed since construction. The constructor does not call Start.
            NumComPorts = GetNumComPorts();
            this.Initialise();
        }

        #endregion
        // ********************************

        // ********************************
        #region Tira Functions

        // intialise the Tira driver
        unsafe public void Initialise()
        {
            driverOk = true;

            try
            {
                Int32 Error;

                // Any failure here leaves driverOk false. Start, Stop and tira_cleanup then do
                // nothing, and no port polling happens.
                if (((Error = t_tira_init()) != 0))
                {
                    throw new Exception("tira_init returned error code " + Error);
                }

                // The field keeps this delegate reachable for as long as the driver holds it. A
                // delegate passed only as a local could be garbage-collected while the driver
                // still calls it.
                CallbackReceiver = new SixByteCallback(this.TiraCallback);

                if ((Error = t_tira_set_handler(CallbackReceiver)) != 0)
                {
                    t_tira_cleanup();
                    throw new Exception("t_tira_set_handler returned error code " + Error);
                }

                // A Windows Forms timer raises Tick on the thread that created it, which needs a
                // message loop. Reconnects and capture polling therefore run on that thread. No
                // timer is created if init or set_handler fails.
                TiraTimer = new System.Windows.Forms.Timer();
                TiraTimer.Tick += new System.EventHandler(TiraTimer_Tick);
                TiraTimer.Interval = 1000;
                TiraTimer.Enabled = true;
                TiraTimer.Start();

            }
            catch (Exception)
            {
                driverOk = false;
                return;
            }

        }

        public void Start()
        {
            try
            {
                if (driverOk)
                {
                    // Any nonzero result counts as not connected. The handler is told the result
                    // on every Start, whether or not it changed.
                    if (t_tira_start(TiraComPort) != 0)
                    {
                        TiraConnected = false;
                    }
                    else TiraConnected = true;

                    ConnectedStateNotifier CH;

                    if ((CH = this.ConStateHandler) != null)
                    {
                        CH(TiraConnected);
                    }
                }
            }
            catch (Exception e)
            {
                TiraConnected = false;
                MessageBox.Show("Error initialising Tira - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void Stop()
        {
            try
            {
                if (driverOk)
                {

                    Int32 Error;

                    // TiraConnected is not cleared here. Only Start updates it.
                    if (((Error = t_tira_stop()) != 0))
                    {
                        throw new Exception("t_tira_stop returned error code " + Error);
                    }

                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error stopping Tira - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void StartCapture()
        {
            try
            {
                Int32 Error;

                if (((Error = t_tira_start_capture()) != 0))
                {
                    throw new Exception("t_tira_start_capture returned error code " + Error);
                }

                // This is reached only if the driver accepted the start, so a failed start leaves
                // CaptureOn as it was.
                CaptureDataSize = 0;
                CaptureOn = true;
            }
            catch (Exception e)
            {
                MessageBox.Show("Error starting Tira capture - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        unsafe public void CancelCapture([MarshalAs(UnmanagedType.U1)] bool StayInCaptureMode)
        {
            try
            {
                Int32 Error;

                // This releases the driver buffer returned by the last tira_get_captured_data. If
                // it fails, tira_cancel_capture is skipped, but the local state below is still
                // reset.
                if ((Error = t_tira_delete(CaptureDataPtr)) != 0)
                {
                    throw new Exception("t_tira_delete returned error code " + Error);
                }
                CaptureDataPtr = null;

                if ((Error = t_tira_cancel_capture()) != 0)
                {
                    throw new Exception("t_tira_cancel_capture returned error code " + Error);
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("Error cancelling Tira capture - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // True is used after a successful read, where the caller still wants events
            // suppressed. False fully leaves capture mode.
            if (StayInCaptureMode == false)
            {
                CaptureOn = false;
            }

            CaptureDataSize = 0;
        }


        public void SendData(byte[] DataBuffer, Int32 DataSize)
        {
            try
            {
                Int32 Error = 0;

                if (DataBuffer != null)
                {
                    if (DataSize > 0)
                    {
                        // DataSize is passed as given and is not checked against
                        // DataBuffer.Length. The repeat count is read at send time, so changes to
                        // TxRepeatCount apply to the next send.
                        if ((Error = t_tira_transmit(TxRepeat, -1, DataBuffer, DataSize)) != 0)
                        {
                            throw new Exception("t_tira_transmit returned error code " + Error);
                        }
                    }
                    else
                        throw new Exception("Data size is zero");
                }
                else
                    throw new Exception("DataBuffer object reference is not valid");


            }
            catch (Exception e)
            {
                MessageBox.Show("Error sending Tira data - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
        // ********************************

        // ********************************
        #region Externally accessible functions

        public void CloseTira()
        {
            // Set first so any callback arriving during shutdown is ignored.
            TiraEnabled = false;

            if (TiraTimer != null && driverOk)
            {
                TiraTimer.Stop();
                TiraTimer.Enabled = false;
            }

            // The timer is stopped first on the calling thread so no tick touches the driver
            // during cleanup. Dispose then runs on a separate thread.
            new Thread(new ThreadStart(this.CloseTiraThread)).Start();

            return;

        }

        public void CloseTiraThread()
        {
            // Call Dispose explicitly so that a TiraController object can be created after
            // the current one has closed Tira.
            Dispose();
            return;
        }

        /// <summary>
        /// Right, heres how this works.
        /// The Vectir app registers a callback function in the driver using the
        /// tira_set_handler tira API function. This function receives data in the form
        /// of a simple zero terminated 8 bit ascii string containing the event.
        /// If the client has set an event handler with delegate variable EventHandler
        /// then this function calls that with the ascii string as parameter.
        /// </summary>
        unsafe public Int32 TiraCallback(sbyte* eventstring)
        {
            // Events are dropped while disabled or capturing, so a signal being learned is not
            // also acted on as a command. The string is read up to its zero terminator.
            if (EventHandler != null && eventstring != null && TiraEnabled == true && CaptureOn == false)
            {
                EventHandler(new string(eventstring));
            }

            // The return value is always 0, whatever the outcome.
            return 0;
        
        }

        #endregion
        // ********************************

        // ********************************
        #region Public Properties

        public bool Connected
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return TiraConnected; }
        }

        /// <summary>
        /// Used to tell TiraController whether or not it should be accting on inputs
        /// received from the driver. This is distinct from the initialisation of the driver
        /// and has not effect on the send Tx subfunction.
        /// </summary>
        public bool Enabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return TiraEnabled; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { TiraEnabled = value; }
        }

        public bool InCaptureMode
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return CaptureOn; }
        }

        /// <summary>
        /// Returns the array itself rather than a copy. Each capture allocates a new array, so
        /// references taken earlier keep the older data.
        /// </summary>
        public byte[] CapturedData
        {
            get { return CaptureBuffer; }
        }

        /// <summary>
        /// A new port takes effect only at the next Start, whether called directly or by a tick
        /// after the port count changes.
        /// </summary>
        public Int32 ComPort
        {
            get { return TiraComPort; }
            set { TiraComPort = value; }
        }

        public Int32 TxRepeatCount
        {
            get { return TxRepeat; }
            set { TxRepeat = value; }
        }

        /// <summary>
        /// This equals the length of CapturedData after a successful capture, and 0 before any
        /// capture.
        /// </summary>
        public Int32 DataSize
        {
            get { return LastCaptureSize; }
        }

        public bool TiraDriverOk
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return (driverOk); }
        }

        #endregion
        // ********************************
        #region IDisposable Members

        public void Dispose() 
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both branches release driver resources. Disposed is set only on an explicit Dispose.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                // Release all resources held by members:
                Free_Resources();
                // finally, flag that the object has been disposed.
                Disposed = true;
            }
            else {

                Free_Resources();
            }
        }
       
        unsafe private void Free_Resources()
        {
            // Release your resources
            try
            {
                // The driver is stopped before tira_cleanup is called.
                Stop();

                if (driverOk)
                {
                    Int32 Error;

                    if (((Error = t_tira_cleanup()) != 0))
                    {
                        throw new Exception("t_tira_cleanup returned error code " + Error);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Error closing Tira - " + e.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Cleared so the pointer cannot refer to driver memory after cleanup.
            CaptureDataPtr = null;
        }

        #endregion

        unsafe private void TiraTimer_Tick(object sender, System.EventArgs e)
        {
            Int32 ComPortCount;

            // Only the count of ports is compared, so replacing one port with another of the same
            // count does not trigger a reconnect. On a change, Stop is called before Start so the
            // driver is reopened on TiraComPort.
            if (NumComPorts != (ComPortCount = GetNumComPorts()))
            {
                NumComPorts = ComPortCount;
                this.Stop();
                this.Start();
            }

            // Polling happens only when connected, so a capture started while the port is
            // unavailable is not read.
            if (CaptureOn == true && TiraConnected == true)
            {
                try
                {
                    Int32 Error;

                    if (((Error = t_tira_get_captured_data(ref CaptureDataPtr, ref CaptureDataSize)) != 0))
                    {
                        throw new Exception("t_tira_get_captured_data returned error code " + Error);
                    }

                    Int32 Size = CaptureDataSize;

                    // A size of 0 means nothing has been captured yet, and polling continues on
                    // the next tick.
                    if (Size > 0)
                    {
                        LastCaptureSize = Size;
                        CaptureDataSize = 0;
                        // The bytes are copied out of driver memory before CancelCapture frees
                        // that memory through tira_delete. After that call, CaptureDataPtr must
                        // not be read.
                        CaptureBuffer = new byte[LastCaptureSize];

                        for (Int32 i = 0; i < LastCaptureSize; i++)
                        {
                            CaptureBuffer[i] = *(CaptureDataPtr + i);
                        }
                
                        // Passing true keeps CaptureOn set, so incoming events stay suppressed and
                        // later ticks keep polling until CancelCapture(false) is called.
                        this.CancelCapture(true);

                        CaptureNotifier CC;

                        if ((CC = this.CaptureHandler) != null)
                        {
                            CC(true);
                        }
                    }
                }
                catch (Exception er)
                {
                    MessageBox.Show("Tira capture data error - " + er.Message, "Vectir", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

        }

        private Int32 GetNumComPorts()
        {
            string[] portarray = null;
            try
            {
                // A Win32Exception is treated as zero ports. The count is used only to detect
                // changes.
                portarray = System.IO.Ports.SerialPort.GetPortNames();
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                System.Windows.Forms.MessageBox.Show(e.Message);
                portarray = new string[0];
            }

            return portarray.Length;
        }
    }
}
