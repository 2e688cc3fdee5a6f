/*
 * Implements the host's IVectir plug-in interface, mostly with fixed answers: the command and
 * lifecycle methods return 0 and the data properties report nothing. Two members do real work.
 * Icon rebuilds an image list from the dialog's resources and returns its first picture.
 * ShowPluginDialog shows the control dialog modally and reports the result both as its return
 * value and as a WM_USER message to a window handle held by the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using VectirControlDLL;
using VectirInterface;

 	  /// <summary>
 	  /// Every member is virtual, so a subclass can override a single answer without reimplementing
 	  /// the whole interface.
 	  /// </summary>
 	  public class VectirCntrlDLL: VectirInterface.IVectir
	  {
		    public VectirCntrlDLL()
		    {
		    }

        //*************************************
        // these commands are run by the host itself
        //*************************************
        public virtual int RunPluginCmnd(uint Command)
        {
            return 0;
        }

        //*************************************
        // this is the main function if the plug-in is a program
        //*************************************
        public virtual int RunExtPluginCmnd(uint Command, String CmndStr)
        {
            return 0;
        }
        
        //*************************************
        public virtual int PluginType
        {
            get {return 1;}
        }
        
        //*************************************
        public virtual UInt32 PluginID
        {
            get {return 5004;}
        }

        //*************************************
        public virtual System.Drawing.Image Icon
        {
            get 
            {
                System.Windows.Forms.ImageList myImageList = default(ImageList);

                System.Drawing.Image PluginIcon;

                // Resources come from the set tied to VectirCntrlDialog rather than to this class,
                // so the named image stream must exist in the dialog's resources.
                System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VectirCntrlDialog));

                myImageList = new ImageList();

                myImageList.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcon.ImageStream"));

                // Takes the first image, so an empty image stream makes this index throw.
                PluginIcon = myImageList.Images[0];

                myImageList.Dispose();

                return PluginIcon;
            }
        }

        //*************************************
        public virtual int InputDataType
        {
            get {return 0;}
        }

        //*************************************
        public virtual string EventStr
        {
            get {return "Empty";}
        }

        //*************************************
        public virtual System.Byte[] InputData
        {
            // Returns null rather than an empty array, which matches InputDataSize of 0, so
            // callers must check for null before reading.
            get {return null;}
        }

        //*************************************
        public virtual int InputDataSize
        {
            get {return 0;}
        }

        //*************************************
        public virtual int ShowPluginDialog()
        {
            Byte Status = 0;

            VectirCntrlDialog VctrControlDlg = new VectirCntrlDialog();
            DialogResult DlgRes = default(DialogResult);

            // Blocks until the dialog closes.
            DlgRes = VctrControlDlg.ShowDialog();

            // Any result other than OK or Cancel leaves Status at 0, and that 0 is still sent and
            // returned.
            if (DlgRes == DialogResult.OK)
            {
                Status = (byte)'m';
            }
            else if (DlgRes == DialogResult.Cancel)
            {
                Status = (byte)'o';
            }

            // Runs after the dialog has closed but before Dispose, while the dialog object's
            // handle field can still be read. SendMessage waits until the receiving window has
            // handled the message, which carries the status in wParam.
            NativeMethods.SendMessage(VctrControlDlg.hwndVectir, NativeMethods.WM_USER, (IntPtr)Status, IntPtr.Zero);
            VctrControlDlg.Dispose();

            return Status;
        }

        //*************************************
        public virtual int SendData(Byte[] DataBuffer, int DataSize)
        {
            return 0;
        }

        //*************************************
        public virtual int SendDataString(String DataString)
        {
            return 0;
        }

        //*************************************
        // initialize plugin
        //*************************************
        public virtual int InitPlugin()
        {
            return 0;
        }

        //*************************************
        // close plugin
        //*************************************
        public virtual int ClosePlugin()
        {
            return 0;
        }

        //*************************************
        // enable plugin
        //*************************************
        public virtual int EnablePlugin()
        {
            return 0;
        }

        //*************************************
        // disable plugin
        //*************************************
        public virtual int DisablePlugin()
        {
            return 0;
        }

	 }
