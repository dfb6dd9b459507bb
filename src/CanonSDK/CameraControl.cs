/*
 * Wraps a Canon EDSDK camera in a Windows Forms control. StartControl enumerates the connected
 * cameras, opens the one at DeviceIndex, builds a CameraModel and a new CameraController,
 * registers native event callbacks and starts live view. Public methods such as TakePicture and
 * SetProperty forward named actions to that controller. The model, which has this control added as
 * an observer, reports back through UpdateWindow; that method moves each message to the UI thread
 * and turns it into one of the control's events. The controller, model, file name and extension
 * are static, so all instances share one session, and whichever control starts or disposes a
 * session replaces or clears it for every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using CanonSDK.Property;
using CanonSDK.Camera;
using CanonSDK.Command;
using static CanonSDK.CameraProperties;
using CanonSDK;

namespace CanonSDK
{
	public partial class CameraControl : Control, Observer
	{
        #region Define

        #region Attribute
        /// <summary>
        /// Holds the latest reported values, changed in place by UpdateProperty and passed whole,
        /// together with capProp, to every Property_Changed subscriber.
        /// </summary>
        private CameraSettingProperties camSetProp = new CameraSettingProperties();
        private CaptureProperties capProp = new CaptureProperties();
        /// <summary>
        /// Collects the allowed-value list for each property; Property_Desc_Changed is held back
        /// until seven of these lists have been filled.
        /// </summary>
        private PropertyDescript camPropDest = new PropertyDescript();
        /// <summary>
        /// Zero-based position in the EDSDK camera list that StartControl and CloseControl open, so
        /// set it before calling either of them.
        /// </summary>
        private int deviceIndex;
        /// <summary>
        /// Native handle of the opened camera; StartControl releases the earlier handle only once a
        /// replacement has been found, and Dispose releases it.
        /// </summary>
        private IntPtr camera = new IntPtr();
        /// <summary>
        /// Temporary handle to the camera list, released and zeroed as soon as the chosen child has
        /// been taken from it.
        /// </summary>
        private IntPtr cameraList = new IntPtr();
        /// <summary>
        /// One-shot timer: the Completed message starts it, and its tick raises LoadCompleted.
        /// </summary>
        private System.Windows.Forms.Timer tmWating = new System.Windows.Forms.Timer();
        /// <summary>
        /// Base name copied to the controller whenever a session starts or EvfFilename is set.
        /// </summary>
        private string evfFilename = "Image";
        /// <summary>
        /// Device descriptions for which CheckEvfModel reports no live view; both sides are trimmed
        /// before comparing, so spaces at either end do not matter.
        /// </summary>
        private string[] modelNotEvf = {"Canon EOS 7D",
                                        "Canon EOS 5D Mark III",
                                        "Canon EOS-1D X",
                                        "Canon EOS-1D C"};
        #endregion

        /// <summary>
        /// Result of the last EDSDK call in StartControl or CloseControl; each step runs only while
        /// this is still EDS_ERR_OK, so the first failure skips all later steps.
        /// </summary>
        private uint err;
        /// <summary>
        /// Shared by all instances and replaced on every successful StartControl; Dispose and the
        /// finalizer set it back to null.
        /// </summary>
        public static CameraController controller = null;
        private CameraController camcontrol = new CameraController();
        /// <summary>
        /// Static target path that TakePicture stores before sending its action, so it is shared by
        /// every instance.
        /// </summary>
        public static String FileName = "";
        public static String fileExtension = "";
        /// <summary>
        /// Kept in fields so the delegates stay referenced while the native SDK holds the callbacks
        /// that StartControl registers.
        /// </summary>
        public EDSDK.EdsObjectEventHandler inObjectEventHandler;
        public EDSDK.EdsPropertyEventHandler inPropertyEventHandler;
        public EDSDK.EdsStateEventHandler inStateEventHandler;
        public EDSDK.EdsCameraAddedHandler inCameraAddedHandler;
        /// <summary>
        /// Model of the current camera, shared like controller; UpdateWindow skips property
        /// messages while it is null.
        /// </summary>
        public static CameraModel model;
        public static Hashtable m_cmbTbl = new Hashtable();
        #endregion

        #region Declare delegate and event

        #region Declare delegate


        /// <summary>
        /// Define delegate for Triggering "DeviceStatus" event.
        /// </summary>
        public delegate void Device_Status(Object sender, System.EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "DeviceChange" event.
        /// </summary>
        public delegate void Device_Change(Object sender, System.EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "DeviceError" event.
        /// </summary>
        public delegate void Device_Error(Object sender, System.EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "DeviceWarning" event.
        /// </summary>
        public delegate void Device_Warning(Object sender, System.EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "DeviceProgressChanged" event.
        /// </summary>
        public delegate void Load_ProgressChanged(object sender, ProgressChangedEventArgs e);
        /// <summary>
        /// Define delegate for Triggering "DeviceProgressCompleted" event.
        /// </summary>
        public delegate void Load_Completed(object sender, AsyncCompletedEventArgs e);
        /// <summary>
        /// Define delegate for Triggering "PropertyChanged" event.
        /// </summary>
        public delegate void PropertyChanged(CameraSettingProperties CamSetProp, CaptureProperties CapProp, EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "PropertyDescChanged" event.
        /// </summary>
        public delegate void PropertyDescChanged(PropertyDescript propertyDesc, EventArgs e);
        /// <summary>
        /// Define delegate for Triggering "EvfDataChanged" event.
        /// </summary>
        public delegate void Device_EvfDataChanged(Object sender, EventArgs e, Bitmap bmp);
        /// <summary>
        /// Define delegate for Triggering "EvfCompatible" event.
        /// </summary>
        public delegate void Device_EvfCompatible(Object sender, EventArgs e);
        /// <summary>
        /// Define delegate for marshalling "UpdateWindow" to the UI thread.
        /// </summary>
        public delegate void UpdateDelegate(Observable from, int msg, int data, [Optional]Bitmap bmp);
        #endregion

        #region Declare event
        /// <summary>
        /// Represents device status.
        /// </summary>
        private Device_Status deviceStatusHandler;
        /// <summary>
        /// Each event keeps its subscribers in a private delegate field through Delegate.Combine
        /// and Delegate.Remove. Most places that raise an event call that field without a null
        /// check, so the matching event needs a subscriber before it can be raised.
        /// </summary>
        public event Device_Status DeviceStatus
        {
            add { deviceStatusHandler = (Device_Status)Delegate.Combine(deviceStatusHandler, value); }
            remove { deviceStatusHandler = (Device_Status)Delegate.Remove(deviceStatusHandler, value); }
        }

        /// <summary>
        /// Represents dtatus change of device.
        /// </summary>
        private Device_Change deviceChangeHandler;
        public event Device_Change DeviceChange
        {
            add { deviceChangeHandler = (Device_Change)Delegate.Combine(deviceChangeHandler, value); }
            remove { deviceChangeHandler = (Device_Change)Delegate.Remove(deviceChangeHandler, value); }
        }

        /// <summary>
        /// Represents device error.
        /// </summary>
        private Device_Error deviceErrorHandler;
        public event Device_Error DeviceError
        {
            add { deviceErrorHandler = (Device_Error)Delegate.Combine(deviceErrorHandler, value); }
            remove { deviceErrorHandler = (Device_Error)Delegate.Remove(deviceErrorHandler, value); }
        }

        /// <summary>
        /// Represents device warning.
        /// </summary>
        private Device_Warning deviceWarningHandler;
        public event Device_Warning DeviceWarning
        {
            add { deviceWarningHandler = (Device_Warning)Delegate.Combine(deviceWarningHandler, value); }
            remove { deviceWarningHandler = (Device_Warning)Delegate.Remove(deviceWarningHandler, value); }
        }

        /// <summary>
        /// Represents device's progress.
        /// </summary>
        private Load_ProgressChanged loadProgressChangedHandler;
        public event Load_ProgressChanged LoadProgressChanged
        {
            add { loadProgressChangedHandler = (Load_ProgressChanged)Delegate.Combine(loadProgressChangedHandler, value); }
            remove { loadProgressChangedHandler = (Load_ProgressChanged)Delegate.Remove(loadProgressChangedHandler, value); }
        }

        /// <summary>
        /// Represents device's progress completed message.
        /// </summary>
        private Load_Completed loadCompletedHandler;
        public event Load_Completed LoadCompleted
        {
            add { loadCompletedHandler = (Load_Completed)Delegate.Combine(loadCompletedHandler, value); }
            remove { loadCompletedHandler = (Load_Completed)Delegate.Remove(loadCompletedHandler, value); }
        }

        /// <summary>
        /// Represents properties of camera and picture's size.
        /// </summary>
        private PropertyChanged propertyChangedHandler;
        public event PropertyChanged Property_Changed
        {
            add { propertyChangedHandler = (PropertyChanged)Delegate.Combine(propertyChangedHandler, value); }
            remove { propertyChangedHandler = (PropertyChanged)Delegate.Remove(propertyChangedHandler, value); }
        }

        /// <summary>
        /// Represents properties data.
        /// </summary>
        private PropertyDescChanged propertyDescChangedHandler;
        public event PropertyDescChanged Property_Desc_Changed
        {
            add { propertyDescChangedHandler = (PropertyDescChanged)Delegate.Combine(propertyDescChangedHandler, value); }
            remove { propertyDescChangedHandler = (PropertyDescChanged)Delegate.Remove(propertyDescChangedHandler, value); }
        }

        /// <summary>
        /// Represents EVF data.
        /// </summary>
        private Device_EvfDataChanged deviceEvfDataChangedHandler;
        public event Device_EvfDataChanged DeviceEvfDataChanged
        {
            add { deviceEvfDataChangedHandler = (Device_EvfDataChanged)Delegate.Combine(deviceEvfDataChangedHandler, value); }
            remove { deviceEvfDataChangedHandler = (Device_EvfDataChanged)Delegate.Remove(deviceEvfDataChangedHandler, value); }
        }

        /// <summary>
        /// Represents camera's EVF capability.
        /// </summary>
        private Device_EvfCompatible deviceEvfCompatibleHandler;
        public event Device_EvfCompatible DeviceEvfCompatible
        {
            add { deviceEvfCompatibleHandler = (Device_EvfCompatible)Delegate.Combine(deviceEvfCompatibleHandler, value); }
            remove { deviceEvfCompatibleHandler = (Device_EvfCompatible)Delegate.Remove(deviceEvfCompatibleHandler, value); }
        }
        #endregion

        #endregion

        #region Constructor And Destructor
        /// <summary>
        /// No camera is contacted here; a session begins only with StartControl or with a method
        /// that calls it.
        /// </summary>
        public CameraControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears the static controller when this object is finalized, which also takes it away
        /// from any other instance still using it.
        /// </summary>
        ~CameraControl()
        {
            if (CameraControl.controller != null)
                CameraControl.controller = null;
        }
        #endregion

        #region Program body

        #region Properties
        /// <summary>
        /// Get or set camera index.
        /// </summary>
        public int DeviceIndex
        {
            get { return deviceIndex; }
            set { deviceIndex = value; }
        }

        /// <summary>
        /// Get or set image file name.
        /// </summary>
        public String FileNameSave
        {
            // Reads and writes the static FileName, so setting it on one control changes it for
            // all controls.
            get { return FileName; }
            set { FileName = value; }
        }

        public String FileExension
        {
            get { return fileExtension; }
        }
        #endregion

        #region Handle event
        /// <summary>
        /// Handle the tick event of "tmWating" timer and raise the "LoadCompleted" event.
        /// </summary>
        private void tmWating_Tick(object sender, System.EventArgs e)
        {
            // The timer is disabled first so it fires once per Completed message; LoadCompleted is
            // raised with null event args and needs a subscriber.
            this.tmWating.Enabled = false;
            loadCompletedHandler(this, null);
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Save image conveniently.
        /// </summary>
        public void TakePicture(string filepath)
        {
            // Every shot restarts the session: StartControl enumerates the cameras again, closes
            // any open session and builds a new controller before the action is sent.
            StartControl();
            if (controller != null)
            {
                // DeviceStatus carries its message as the sender argument, with null event args.
                deviceStatusHandler("Start take picture", null);
                // Stored in the static FileName before the action is sent, so it is already set
                // when the controller acts.
                FileName = filepath;
                controller.actionPerformed("TakePicture");
            }
        }

        /// <summary>
        /// Press the shutter button of the camera.
        /// </summary>
        public void CameraPressButton()
        {
            // Restarts the session in the same way as TakePicture before sending
            // PressShutterButton.
            StartControl();
            if (controller != null)
            {
                deviceStatusHandler("Try Start Zoom Mode", null);
                controller.actionPerformed("PressShutterButton");
            }
        }

        /// <summary>
        /// Doanload picture from camera.
        /// </summary>
        public void DownloadImage()
        {
            // Unlike TakePicture, this does not restart anything: it acts on the current
            // controller and does nothing when there is none.
            if (controller != null)
            {
                deviceStatusHandler("Download image ", null);
                controller.actionPerformed("DownloadFile");
            }
        }

        /// <summary>
        /// Available with camera that support EVF.
        /// </summary>
        public void StartEvf()
        {
            // Does nothing before a successful StartControl, which itself sends STARTEVF once the
            // session is ready.
            if (controller != null)
            {
                controller.actionPerformed("STARTEVF");
            }
        }

        /// <summary>
        /// Available with camera that support EVF.
        /// </summary>
        public void EndEvf()
        {
            if (controller != null)
            {
                controller.actionPerformed("ENDEVF");
            }
        }

        /// <summary>
        /// Check EVF is compatible or not.
        /// </summary>
        public void CheckEvfCompatible()
        {
            if (controller != null)
            {
                controller.actionPerformed("CHKEVF");
            }
        }

        /// <summary>
        /// Get or set the file name used for EVF images.
        /// </summary>
        public String EvfFilename
        {
            get { return evfFilename; }
            // Also passed to the current controller, so a running session picks up the new name
            // without a restart.
            set { evfFilename = value; if (controller != null) controller.evfFilename = value; }
        }

        /// <summary>
        /// close connection with the camera.
        /// </summary>
        public void CloseControl()
        {
            // Runs only while a session is open; it looks up the camera at deviceIndex again, with
            // the same steps as StartControl, and then closes the session.
            if (CameraControl.controller != null && controller.opensession)
            {
                // Kept so the old handle is released only if the new lookup succeeds.
                IntPtr previousCamera = camera;
                cameraList = IntPtr.Zero;
                camera = IntPtr.Zero;
                int c = 0;
                err = EDSDK.EdsGetCameraList(out cameraList);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildCount(cameraList, out c);
                    // An empty list counts as not found; for example, c = 0 sets err, so the index
                    // lookup is skipped.
                    if (c < 1)
                    {
                        err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                    }
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(cameraList , deviceIndex , out camera);
                }
                if (cameraList != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(cameraList);
                    cameraList = IntPtr.Zero;
                }
                EDSDK.EdsDeviceInfo edsDeviceInfo = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out edsDeviceInfo);
                    // Any failure to read the device info is turned into EDS_ERR_DEVICE_NOT_FOUND.
                    if (err != EDSDK.EDS_ERR_OK)
                    {
                        err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                    }
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    model = this.cameraModelFactory(camera, edsDeviceInfo);
                    if (model == null)
                    {
                        err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                    }
                }
                // The session is closed and marked closed whether or not the lookup above
                // succeeded.
                controller.actionPerformed("CloseSession");
                controller.opensession = false;
                // previousCamera is released only when the lookup succeeded; camera now holds the
                // newly looked-up handle.
                if (err == EDSDK.EDS_ERR_OK && previousCamera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(previousCamera);
                }
            }
        }
        /// <summary>
        /// Start connect with the camera. This is referenced if camera has exist in system.
        /// </summary>
        public void StartControl()
        {
            // New delegates are stored in fields before they are registered, so the native
            // callbacks keep a live target; they lead to the static CameraEventListener handlers.
            this.inPropertyEventHandler = new EDSDK.EdsPropertyEventHandler(CameraEventListener.handlePropertyEvent);
            this.inObjectEventHandler = new EDSDK.EdsObjectEventHandler(CameraEventListener.handleObjectEvent);
            this.inStateEventHandler = new EDSDK.EdsStateEventHandler(CameraEventListener.handleStateEvent);

            // Saved so the handle from an earlier run is released only after a replacement camera
            // is confirmed.
            IntPtr previousCamera = camera;
            cameraList = IntPtr.Zero;
            camera = IntPtr.Zero;
            int c = 0;
            // Lookup chain: list, count, child at deviceIndex, device info, model; each step runs
            // only while err is still OK. For example, with two cameras and deviceIndex 1, the
            // second child is opened.
            err = EDSDK.EdsGetCameraList(out cameraList);
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(cameraList, out c);
                // A count below 1 becomes EDS_ERR_DEVICE_NOT_FOUND, so no index lookup is tried on
                // an empty list.
                if (c < 1)
                {
                    err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                }
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildAtIndex(cameraList , deviceIndex , out camera);
            }
            // The list is released once the child handle has been taken, whether or not the lookup
            // succeeded.
            if (cameraList != IntPtr.Zero)
            {
                EDSDK.EdsRelease(cameraList);
                cameraList = IntPtr.Zero;
            }
            EDSDK.EdsDeviceInfo edsDeviceInfo = new EDSDK.EdsDeviceInfo();
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetDeviceInfo(camera, out edsDeviceInfo);
                if (err != EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                }
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // Picks the legacy or the standard model by device subtype and stores it in the
                // static model before any controller is built.
                model = this.cameraModelFactory(camera, edsDeviceInfo);
                if (model == null)
                {
                    err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                }
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                // An open session is closed only after a new camera has been confirmed, so a
                // failed lookup leaves the current controller and its session in place.
                if (controller != null && controller.opensession)
                {
                    controller.actionPerformed("CloseSession");
                    controller.opensession = false;
                }
                if (previousCamera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(previousCamera);
                }

                // A new controller is built on each start and is given the model before anything
                // is sent to it; addObserver routes the model's notifications into UpdateWindow.
                controller = new CameraController();
                controller.setCameraModel(model);
                model.addObserver(this);

                // The three handler registrations run in order and stop at the first failure,
                // which then leads to the No device branch below.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsSetPropertyEventHandler(camera, EDSDK.PropertyEvent_All, inPropertyEventHandler, IntPtr.Zero);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsSetObjectEventHandler(camera, EDSDK.ObjectEvent_All, inObjectEventHandler, IntPtr.Zero);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsSetCameraStateEventHandler(camera, EDSDK.StateEvent_All, inStateEventHandler, IntPtr.Zero);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // On success, DeviceChange receives the camera description as its sender.
                    deviceChangeHandler(edsDeviceInfo.szDeviceDescription, null);
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                // Any failure along the chain reports No device, including a failed handler
                // registration after the new controller has been built.
                deviceChangeHandler("No device", null);
            }
            // Stops live view and deletes leftover EVF frames; exceptions are swallowed, which
            // also covers the case where no controller exists yet.
            try
            {
                this.EndEvf();
                this.ClearEvfFile();
            }
            catch
            {
            }

            // Live view is started only when the whole chain has succeeded.
            if (controller != null && err == EDSDK.EDS_ERR_OK)
            {
                controller.run();
                controller.evfFolder = Application.StartupPath;
                // Adds a trailing backslash if one is missing; for example, C:\App becomes C:\App\
                // before anything else is appended.
                if (controller.evfFolder.Substring(controller.evfFolder.Length - 1, 1) != "\\")
                {
                    controller.evfFolder += "\\";
                }
                // When an image\tmp folder exists under the startup folder, \image\ is appended to
                // the folder string.
                if (Directory.Exists(controller.evfFolder + "image\\tmp"))
                {
                    controller.evfFolder += "\\image\\";
                }
                // The file name and folder are both assigned before STARTEVF is sent.
                controller.evfFilename = this.evfFilename;
                controller.actionPerformed("STARTEVF");
            }
        }

        /// <summary>
        /// Deletes every file matching EVF*.JPG in the controller's EVF folder. A missing folder is
        /// skipped and delete errors are swallowed, but controller must not be null, because
        /// evfFolder is read outside the try.
        /// </summary>
        public void ClearEvfFile()
        {
            if (Directory.Exists(controller.evfFolder))
            {
                try
                {
                    DirectoryInfo evfFolderInfo = new DirectoryInfo(controller.evfFolder);
                    FileInfo[] files = evfFolderInfo.GetFiles("EVF*.JPG");
                    foreach (FileInfo file in files)
                    {
                        file.Delete();
                    }                    
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Returns false for a null name or for one of modelNotEvf once both are trimmed, and true
        /// otherwise; for example, "Canon EOS 7D " returns false.
        /// </summary>
        private bool CheckEvfModel(String deviceName)
        {
            if (deviceName == null)
                return false;

            for (int i = 0; i < modelNotEvf.Length; i++)
            {
                if (modelNotEvf[i].Trim() == deviceName.Trim())
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Try to find a model that supports getting your device
        /// </summary>
        public CameraModel cameraModelFactory(IntPtr camera, EDSDK.EdsDeviceInfo deviceInfo)
        {
            // Subtype 0 selects CameraModelLegacy and every other subtype the standard
            // CameraModel; a new model object is created on each call.
            if (deviceInfo.DeviceSubType == 0)
            {
                return new CameraModelLegacy(camera);
            }
            else
            {
                return new CameraModel(camera);
            }
        }
        /// <summary>
        /// Setting the properties of camera.
        /// </summary>
        /// <param name="PropertyID">FORMAT:0x02254323</param>
        public void SetProperty(uint PropertyID, uint data)
        {
            // Needs a started controller, which is used here without a null check; data is cast to
            // Int32 for the action.
            controller.actionPerformed("SetCameraPropery", PropertyID, (int)data);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Closes the session when both controller and model exist, releases the camera handle,
        /// then clears the static model and controller for every instance before the base Control
        /// is disposed.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (controller != null && model != null)
            {
                controller.actionPerformed("CloseSession");
            }
            EDSDK.EdsRelease(camera);
            camera = new IntPtr();
            if (CameraControl.model != null)
            {
                CameraControl.model = null;
            }
            if (CameraControl.controller != null)
            {
                CameraControl.controller = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private Methods 
        /// <summary>
        /// Observer callback. On a worker thread it posts itself again with BeginInvoke and returns
        /// at once; on the UI thread it turns the message code into an event.
        /// </summary>
        public void UpdateWindow(Observable from, int msg, int data, [Optional]Bitmap bmp)
        {
            String threadName = Thread.CurrentThread.Name;
            if (InvokeRequired)
            {
                UpdateDelegate updateDelegate = new UpdateDelegate(this.UpdateWindow);
                try
                {
                    // The post is not awaited; if it fails, for example because the window handle
                    // does not exist yet, the exception is swallowed and the message is lost.
                    IAsyncResult asy = this.BeginInvoke(updateDelegate, from, msg, data, bmp);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                ProgressChangedEventArgs eve;
                Int32 propertyID, dataValue;
                EDSDK.EdsPropertyDesc ds;
                switch (msg)
                {
                    // The error code is passed to DeviceError as its sender.
                    case commandName.Error: // device error
                        deviceErrorHandler(data, null);
                        break;
                    // Code 1, which both commands send for failures other than busy, falls through
                    // with StartDownload and raises nothing.
                    case 1:
                    case commandName.StartDownload:
                        break;
                    case commandName.Progress: // progress report
                        // data becomes the progress percentage in ProgressChangedEventArgs.
                        eve = new ProgressChangedEventArgs(data, null);
                        loadProgressChangedHandler(this, eve);
                        break;
                    case commandName.Completed: // start waiting timer
                        // LoadCompleted is raised later, by the timer tick, not here.
                        tmWating.Enabled = true;
                        break;
                    case commandName.Warning: // device warning
                        // Passes on the error code, for example the device-busy code that both
                        // commands send.
                        deviceWarningHandler(data, null);
                        break;
                    case commandName.UpdateProperty: // property value changed
                        if (CameraControl.model != null)
                        {
                            propertyID = data;
                            // The message carries only the property ID; the current value is read
                            // from the model and cast to Int32.
                            dataValue = (int)CameraControl.model.getPropertyUInt32((uint)propertyID);
                            this.UpdateProperty(propertyID, dataValue);
                        }
                        break;
                    case commandName.UpdatePropertyList: // property description changed
                        if (CameraControl.model != null)
                        {
                            propertyID = data;
                            // Reads from the model the description of allowed values for the
                            // reported ID.
                            ds = CameraControl.model.getPropertyDesc((uint)propertyID);
                            this.UpdatePropertyDesc(propertyID, ds);
                        }
                        break;
                    case commandName.EvfDataChanged: // EVF data changed
                        // Handles live-view updates only when they come from the current static
                        // model; other observables are ignored.
                        if (CameraControl.controller != null && from == CameraControl.model)
                        {
                            controller.actionPerformed("DevEVFProcess");

                            // Blocks the UI thread for 200 ms after DevEVFProcess, before the
                            // frame event is raised.
                            Thread.Sleep(200);

                            try
                            {
                                // The sender is the controller's evfPrevious value and the bitmap
                                // comes from the message; exceptions from subscribers are
                                // swallowed.
                                deviceEvfDataChangedHandler(controller.evfPrevious, null, bmp);
                            }
                            catch { }
                        }
                        break;

                    case commandName.EvfCheckCompatible: // EVF availability
                        if (CameraControl.model != null)
                        {
                            Boolean evfCompatible = false;
                            // Only data 0 reports compatible; 7 and every other value report
                            // false. The Boolean is delivered as the sender.
                            if (data == 7L)
                            {
                                evfCompatible = false;
                            }
                            if (data == 0L)
                            {
                                evfCompatible = true;
                            }
                            try
                            {
                                deviceEvfCompatibleHandler(evfCompatible, null);
                            }
                            catch { }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the value in capProp (exposure settings) or camSetProp (quality, battery, white
        /// balance) according to the ID, then raises Property_Changed with both objects. Unknown
        /// IDs still raise the event with the objects unchanged, and exceptions from subscribers
        /// are swallowed.
        /// </summary>
        public void UpdateProperty(Int32 propertyID, Int32 data)
        {
            Hashtable values = (Hashtable)CameraProperty.g_PropList[propertyID];
            switch ((uint)propertyID)
            {
                case EDSDK.PropID_AEMode: capProp.AEMode = (uint)data;
                    break;
                case EDSDK.PropID_ISOSpeed: capProp.ISOSpeed = (uint)data;
                    break;
                case EDSDK.PropID_MeteringMode: capProp.MeteringMode = (uint)data;
                    break;
                case EDSDK.PropID_Av: capProp.Av = (uint)data;
                    break;
                case EDSDK.PropID_Tv: capProp.Tv = (uint)data;
                    break;
                case EDSDK.PropID_ExposureCompensation: capProp.ExposureCompensation = (uint)data;
                    break;

                case EDSDK.PropID_ImageQuality: camSetProp.ImageQuality = (uint)data;
                    break;
                // Battery level and white balance keep the signed value; the other fields get it
                // cast to uint.
                case EDSDK.PropID_BatteryLevel: camSetProp.BatteryLevel = data;
                    break;
                case EDSDK.PropID_WhiteBalance: camSetProp.WhiteBalance = data;
                    break;
            }
            try
            {
                propertyChangedHandler(camSetProp, capProp, null);
            }
            catch { }
        }

        /// <summary>
        /// Copies the first NumElements entries of PropDesc into a new list for the matching ID,
        /// replacing any earlier list for that property.
        /// </summary>
        public void UpdatePropertyDesc(Int32 propertyID, EDSDK.EdsPropertyDesc desc)
        {
            Int32 numElements;
            Int32 i;
            numElements = desc.NumElements;
            // A NumElements of 0 gives an empty list, which still counts as received in the check
            // below.
            Int32[] p = new Int32[numElements];

            if (numElements > 0)
            {
                for (i = 0; i < numElements; i++)
                {
                    p[i] = desc.PropDesc[i];
                }
            }

            switch ((uint)propertyID)
            {
                case EDSDK.PropID_AEMode: camPropDest.AEMode = new List<Int32>(p);
                    break;
                case EDSDK.PropID_ISOSpeed: camPropDest.ISOSpeed = new List<Int32>(p);
                    break;
                case EDSDK.PropID_MeteringMode: camPropDest.MeteringMode = new List<Int32>(p);
                    break;
                case EDSDK.PropID_Av: camPropDest.Av = new List<Int32>(p);
                    break;
                case EDSDK.PropID_Tv: camPropDest.Tv = new List<Int32>(p);
                    break;
                case EDSDK.PropID_ExposureCompensation: camPropDest.ExposureCompensation = new List<Int32>(p);
                    break;
                case EDSDK.PropID_ImageQuality: camPropDest.ImageQuality = new List<Int32>(p);
                    break;
                case EDSDK.PropID_WhiteBalance: camPropDest.WhiteBalance = new List<Int32>(p);
                    break;
            }
            try
            {
                // Nothing is raised until seven lists, every one except ImageQuality, have been
                // received at least once; after that, each description update raises the event.
                if (camPropDest.AEMode != null && camPropDest.ISOSpeed != null && camPropDest.MeteringMode != null && camPropDest.Av != null &&
                    camPropDest.Tv != null && camPropDest.ExposureCompensation != null && camPropDest.WhiteBalance != null)
                {
                    propertyDescChangedHandler(camPropDest, null);
                }
            }
            catch { }
        }
        #endregion

        #endregion
    }
}
