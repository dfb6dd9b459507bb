/*
 * Hosts two capture paths: a network master control that sends MasterCommand values to a remote
 * slave, and a directly attached camera driven through the EDSDK. The SDK is initialized on Load,
 * and the first camera in the SDK's list is picked then and again on every WM_DEVICECHANGE
 * message. ConnectCamera registers the form's property, object and state handlers, opens a session
 * and tells the camera to save to the host. A transfer request then reaches handleObjectEvent,
 * which calls downloadPicture to write the file named by fileName and start tmLoadPic, whose tick
 * shows that file in picViewR. The shared err field holds the last SDK result.
 */
using System;
using System.Windows.Forms;
using TCPConnect.Master;
using static CanonSDK.CameraProperties;
using CanonSDK;
using System.ComponentModel;
using CanonSDK.Camera;
using TCPConnect.Command;

namespace TCPConnect
{
    public partial class frmMaster : Form
    {
        /// <summary>
        /// Windows message sent when devices are added or removed; WndProc rescans for cameras when
        /// it arrives.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;

        private IContainer components;
        private TextBox txtIP;
        private Button btnConnect;
        private Button btnDisconnect;
        private Button btnCapture;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel lblStatus;
        private Label lblSt;
        private ComboBox cmbCommand;
        private TextBox txtParam;
        private GroupBox groupBox1;
        private ProgressBar pgBar;
        private Label lblPercent;
        private PictureBox picView;
        private Timer tmLoadPic;
        private Label lblCameraName;
        private PictureBox picViewR;
        private Timer tmReCamera;
        private Button btnCap;
        private ProgressBar pgBarR;
        private Label lblCamNet;
        private Button button1;
        private MasterControl masterControl1;
        private FileProp file_prop;

        /// <summary>
        /// Last status code from an EDSDK call; the camera methods overwrite it, and the property
        /// and object handlers return it to the SDK.
        /// </summary>
        private uint err;
        //Camera
        private IntPtr CameraList = new IntPtr();
        /// <summary>
        /// Handle of the selected camera: IntPtr.Zero when none is found, set by AddCamera and
        /// replaced in ConnectCamera by the handle the CameraModel returns.
        /// </summary>
        private IntPtr Camera = new IntPtr();
        private EDSDK.EdsDeviceInfo CamInfo = new EDSDK.EdsDeviceInfo();
        private string deviceNames = "Camera Not Connected";
        /// <summary>
        /// True once EdsOpenSession has succeeded for the current Camera; AddCamera clears it when
        /// the handle changes so ConnectCamera opens a new session.
        /// </summary>
        private bool opensession = false;
        /// <summary>
        /// Path the download is written to and the same path tmLoadPic_Tick loads into picViewR, so
        /// both steps always agree on the file.
        /// </summary>
        private string fileName = "shoot";
        // Delegates handed to the SDK are kept here so they live as long as the form.
        private EDSDK.EdsPropertyEventHandler propertyEventHandler;
        private EDSDK.EdsObjectEventHandler objectEventHandler;
        private EDSDK.EdsStateEventHandler stateEventHandler;
        private EDSDK.EdsProgressCallback progressCallback;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        public frmMaster()
        {
            this.InitializeComponent();
            // Each handler is bound once here, so ConnectCamera and downloadPicture register these
            // same stored instances rather than fresh delegates.
            this.propertyEventHandler = this.handlePropertyEvent;
            this.objectEventHandler = this.handleObjectEvent;
            this.stateEventHandler = this.handleStateEvent;
            this.progressCallback = this.ProgressFunc;
        }

        private void frmMaster_Load(object sender, EventArgs e)
        {
            // Adds the names of MasterCommand values 0 through 8 in order, so a combo index equals
            // the enum value that btnCapture_Click casts it back to.
            for (int i = 0; i < 9; ++i)
            {
                string commandName = ((MasterCommand)i).ToString();
                this.cmbCommand.Items.Add(commandName);
            }
            this.cmbCommand.SelectedIndex = 0;
            // The SDK and the first camera scan start only after the combo is filled.
            InitCam();
        }
        #region Master
        private void frmMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Disconnects the master control when the form closes, passing null event args.
            this.btnDisconnect_Click(this, null);
        }
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Disabled to block a second connect while one is active; btnDisconnect_Click enables
            // it again.
            this.btnConnect.Enabled = false;
            // The address must be set before Connect is called.
            this.masterControl1.IPAddress = this.txtIP.Text;
            this.masterControl1.Connect();
        }
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            this.masterControl1.Disconnect();
            this.btnConnect.Enabled = true;
            this.lblStatus.Text = "Disconnected";
        }
       
        private void btnCapture_Click(object sender, EventArgs e)
        {
            // Relies on the combo order set in frmMaster_Load: selecting index 2 sends
            // (MasterCommand)2.
            masterControl1.SendCommand((MasterCommand)(this.cmbCommand.SelectedIndex));

        }
        #endregion
        private void btnCap_Click(object sender, EventArgs e)
        {
            if (this.masterControl1.Connected)
            {
                // Stays disabled until tmLoadPic_Tick re-enables it after a picture download
                // finishes.
                this.btnCap.Enabled = false;
                this.masterControl1.SendCommand(MasterCommand.MasterCapture, "c:/capture");
            }
        }


        //Camera
        private void InitCam()
        {
            // The SDK must be initialized before AddCamera asks it for the camera list.
            this.err = EDSDK.EdsInitializeSDK();
            AddCamera();
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so normal message processing is not skipped.
            base.WndProc(ref m);
            if (m.Msg == WM_DEVICECHANGE)
            {
                this.AddCamera();
                // Besides the immediate scan, the timer triggers one more scan after its interval.
                tmReCamera.Enabled = true;                
            }
        }
        private void AddCamera()
        {
            int cameraCount = 0;
            // Kept to detect whether this scan selected a different camera.
            IntPtr previousCamera = this.Camera;

            err = EDSDK.EdsGetCameraList(out CameraList);
            err = EDSDK.EdsGetChildCount(CameraList, out cameraCount);

            if (cameraCount > 0)
            {
                // Only the first camera (index 0) is used; any others in the list are ignored.
                err = EDSDK.EdsGetChildAtIndex(CameraList, 0, out this.Camera);
                err = EDSDK.EdsGetDeviceInfo(this.Camera, out this.CamInfo);
                deviceNames = CamInfo.szDeviceDescription;
            }
            else
            {
                // With no camera, the handle, device info and label text reset to the
                // not-connected values.
                Camera = IntPtr.Zero;
                CamInfo = new EDSDK.EdsDeviceInfo();
                deviceNames = "Camera Not Connected";
            }
            // A new or lost handle invalidates the old session; an unchanged handle keeps it open.
            if (this.Camera != previousCamera)
                opensession = false;
            this.lblCameraName.Text = deviceNames;            
        }
        private void tmReCamera_Tick(object sender, EventArgs e)
        {
            AddCamera();
            // Disabling makes this a one-shot rescan per device-change message.
            tmReCamera.Enabled = false;
        }
        /// <summary>
        /// Prepares the current camera for shooting: each step runs only if the previous one
        /// returned EDS_ERR_OK, and the first failing code is shown in a message box and returned.
        /// Returns EDS_ERR_OK when every step succeeds.
        /// </summary>
        private uint ConnectCamera()
        {
            string caption = "";
            EDSDK.EdsDeviceInfo deviceInfo;
            err = EDSDK.EdsGetDeviceInfo(this.Camera, out deviceInfo);
            if (err == EDSDK.EDS_ERR_OK)
            {
                var cameraModel = new CameraModel(this.Camera);
                // cameraModelFactory picks the model class from the device sub-type, and its
                // camera object becomes the handle used from here on.
                cameraModel = this.cameraModelFactory(this.Camera, deviceInfo);
                this.Camera = cameraModel.getCameraObject();

                // The form's window handle is passed as the context for all three handlers.
                IntPtr parentwindros = this.Handle;
                err = EDSDK.EdsSetPropertyEventHandler(this.Camera, EDSDK.PropertyEvent_All, this.propertyEventHandler, parentwindros);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsSetObjectEventHandler(this.Camera, EDSDK.ObjectEvent_All, this.objectEventHandler, parentwindros);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EdsSetCameraStateEventHandler(this.Camera, EDSDK.StateEvent_All, this.stateEventHandler, parentwindros);
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            // A session already opened for this handle is reused; err then still
                            // holds EDS_ERR_OK from the state handler call, so the check below
                            // passes.
                            if (!this.opensession)
                                err = EDSDK.EdsOpenSession(this.Camera);

                            if (err == EDSDK.EDS_ERR_OK)
                            {
                                opensession = true;
                                // Saving to the host makes shots come to the PC as transfer
                                // requests handled in handleObjectEvent.
                                int saveTo = (int)EDSDK.EdsSaveTo.Host;
                                err = EDSDK.EdsSetPropertyData(this.Camera, EDSDK.PropID_SaveTo, saveTo, sizeof(int), saveTo);
                                if (err == EDSDK.EDS_ERR_OK)
                                    return err;
                            }
                        }
                    }
                }
            }
            MessageBox.Show(err.ToString(), caption);
            return err;
        }
        /// <summary>
        /// Receives property events; both recognized cases do nothing, and the current err value is
        /// returned.
        /// </summary>
        private uint handlePropertyEvent(uint inEvent, uint inPropertyID, uint inParam, IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.PropertyEvent_PropertyChanged:
                    break;
                case EDSDK.PropertyEvent_PropertyDescChanged:
                    break;
            }

            return err;
        }

        private uint propertyCamChanged()
        {
            return 0;
        }

        /// <summary>
        /// Only a transfer request acts: it downloads the item and stores the result in err, which
        /// is returned; every other event returns the previous err unchanged.
        /// </summary>
        private uint handleObjectEvent(uint inEvent, IntPtr inRef, IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.ObjectEvent_DirItemRequestTransfer:
                    err = downloadPicture(inRef, inContext);
                    break;
                case EDSDK.ObjectEvent_All:
                    break;
                case EDSDK.ObjectEvent_DirItemCreated:                    
                    break;
                case EDSDK.ObjectEvent_DirItemRemoved:
                    break;
                case EDSDK.ObjectEvent_DirItemInfoChanged:
                    break;
                case EDSDK.ObjectEvent_VolumeInfoChanged:
                    break;
                case EDSDK.ObjectEvent_VolumeUpdateItems:
                    break;
                case EDSDK.ObjectEvent_FolderUpdateItems:
                    break;
                case EDSDK.ObjectEvent_DirItemContentChanged:
                    break;
                case EDSDK.ObjectEvent_DirItemRequestTransferDT:
                    break;
                case EDSDK.ObjectEvent_DirItemCancelTransferDT:
                    break;
            }
            return err;
        }
        /// <summary>
        /// Writes the directory item to the file named by fileName, replacing any existing file
        /// (CreateAlways), with progress reported through ProgressFunc. Steps run in order, each
        /// only if the last returned EDS_ERR_OK; on success the item and stream are released and
        /// tmLoadPic is started, on failure a message box shows the code as its caption. Both paths
        /// return 0.
        /// </summary>
        private uint downloadPicture(IntPtr inRef, IntPtr inContext)
        {
            string message = "";
            IntPtr stream = new IntPtr();
            IntPtr ref2 = inRef;
            EDSDK.EdsDirectoryItemInfo inDirItemInfo;
            // The item info supplies Size, the byte count passed to EdsDownload.
            err = EDSDK.EdsGetDirectoryItemInfo(ref2, out inDirItemInfo);

            err = EDSDK.EdsCreateFileStream(fileName, EDSDK.EdsFileCreateDisposition.CreateAlways, EDSDK.EdsAccess.ReadWrite, out stream);
            if (err == EDSDK.EDS_ERR_OK)
            {
                // inContext is the form handle given at registration and is passed on to the
                // progress callback.
                err = EDSDK.EdsSetProgressCallback(stream, this.progressCallback, EDSDK.EdsProgressOption.Periodically, inContext);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsDownload(ref2, inDirItemInfo.Size, stream);
                    if (err == EDSDK.EDS_ERR_OK)
                    {
                        // Marks the transfer as finished for the camera before the handles are
                        // released.
                        err = EDSDK.EdsDownloadComplete(ref2);
                        if (err == EDSDK.EDS_ERR_OK)
                        {
                            if (ref2 != IntPtr.Zero)
                            {
                                err = EDSDK.EdsRelease(ref2);
                                inRef = IntPtr.Zero;
                            }

                            if (stream != IntPtr.Zero)
                            {
                                err = EDSDK.EdsRelease(stream);                                
                                stream = IntPtr.Zero;
                            }
                            // Loading into the picture box is left to the timer tick rather than
                            // done inside the SDK callback.
                            tmLoadPic.Enabled = true;
                            return 0;
                        }
                    }
                }
            }
            MessageBox.Show(message, err.ToString());
            return 0;
        }

        private void loadPic()
        {
        }
        /// <summary>
        /// Copies the SDK's percentage straight into pgBarR; outCancel is not changed, so the
        /// download is not cancelled from here.
        /// </summary>
        private uint ProgressFunc(uint inPercent, IntPtr inContext, ref bool outCancel)
        {
            pgBarR.Value = (int)inPercent;
            return 0;
        }

        /// <summary>
        /// Returns 0 for every state event; only InternalError shows a message.
        /// </summary>
        private uint handleStateEvent(uint inEvent, uint inParameter, IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.StateEvent_InternalError:
                    MessageBox.Show("EDSDK.StateEvent_WillSoonShutDown");
                    break;
                case EDSDK.StateEvent_All:
                    break;
                case EDSDK.StateEvent_ShutDown:
                    break;
                case EDSDK.StateEvent_JobStatusChanged:
                    break;
                case EDSDK.StateEvent_WillSoonShutDown:
                    break;
                case EDSDK.StateEvent_ShutDownTimerUpdate:
                    break;
                case EDSDK.StateEvent_CaptureError:
                    break;
            }
            return 0;
        }
        private CameraModel cameraModelFactory(IntPtr camera, EDSDK.EdsDeviceInfo deviceInfo)
        {
            // A sub-type of 0 selects CameraModelLegacy; any other value gets CameraModel.
            if (deviceInfo.DeviceSubType == 0)
                return new CameraModelLegacy(camera);
            else
                return new CameraModel(camera);
        }
        /// <summary>
        /// Runs only after ConnectCamera reports EDS_ERR_OK, then sends a status command, a command
        /// and another status command in that order, keeping only the last result in err.
        /// </summary>
        private void CaptureImage()
        {
            if (ConnectCamera() == EDSDK.EDS_ERR_OK)
            {
                this.err = EDSDK.EdsSendStatusCommand(this.Camera, 0, 0);
                this.err = EDSDK.EdsSendCommand(this.Camera, 0, 0);
                this.err = EDSDK.EdsSendStatusCommand(this.Camera, 1, 0);
            }
        }

        private void tmLoadPic_Tick(object sender, EventArgs e)
        {
            // Reads the downloaded file from disk; the timer is then disabled so each download
            // loads once, and the network capture button becomes usable again.
            this.picViewR.Load(this.fileName);
            this.tmLoadPic.Enabled = false;
            btnCap.Enabled = true;
        }

        private void button1_Click(object sender, EventArgs e)
        {
        }

        private void masterControl1_CamInfoChanged(object sender, EventArgs e)
        {

            // The event passes the text as sender; a sender that is not a string makes this cast
            // throw InvalidCastException.
            this.lblCamNet.Text = (string)sender;
        }

        private void masterControl1_CamSetChanged(CameraSettingProperties CamSetProp, CaptureProperties CapProp, EventArgs e)
        {

        }

        private void masterControl1_Load_Completed(object sender, EventArgs e)
        {
            
        }

        private void masterControl1_Load_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            
        }

        private void masterControl1_SlaveCaptureError(object sender, EventArgs e)
        {

        }

        private void masterControl1_SlaveConnected(object sender, EventArgs e)
        {
            // Status reads Connected only when the slave reports in, not when Connect is called.
            lblStatus.Text = "Connected";
        }

        private void masterControl1_SlaveDisconnected(object sender, EventArgs e)
        {

        }

     
    }
}
