/*
 * Windows Forms control that drives one Canon camera through the EDSDK. StartControl picks the
 * camera at DeviceIndex from the SDK camera list, builds a CameraModel for it, creates a fresh
 * CameraController, registers SDK event handlers and starts live view. StartEvf, EndEvf and
 * CheckEvfCompatible turn into controller.actionPerformed commands and do nothing while no
 * controller exists; TakePicture runs StartControl itself first. Results come back as observer
 * messages through UpdateWindow, which moves them onto the UI thread and re-raises them as this
 * control's events, caching property values and option lists on the way. controller, model,
 * FileName and fileExtension are static, so all instances share them and the last StartControl or
 * Dispose wins.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Threading;
using CanonSDK;
using CanonSDK.Camera;
using CanonSDK.Command;
using CanonSDK.Command.EVF;
using CanonSDK.Property;
using static CanonSDK.CameraProperties;

namespace CanonSDK
{
    public partial class CamsControl : System.Windows.Forms.Control, Observer
    {
        /// <summary>
        /// camSetProp and capProp hold the latest values cached by UpdateProperty; the same two
        /// objects go to every Property_Changed call, so a handler that keeps them sees later
        /// updates.
        /// </summary>
        private CameraSettingProperties camSetProp = new CameraSettingProperties();// 카메라 세팅 속성
        private CaptureProperties capProp = new CaptureProperties(); //캡쳐속성
        /// <summary>
        /// Option lists per property, filled by UpdatePropertyDesc and raised through
        /// Property_Desc_Changed once seven of its lists are set.
        /// </summary>
        private PropertyDescript camPropDest = new PropertyDescript();//카메라 속성
        /// <summary>
        /// Position in the SDK camera list used by StartControl and CloseControl; it must be a
        /// valid index into the connected cameras for the lookup to succeed.
        /// </summary>
        private int deviceIndex = new int();
        /// <summary>		///현재 카메라	/// </summary>
        IntPtr camera = new IntPtr();
        /// <summary>		///현재 검출 된 카메라 목록		/// </summary>
        IntPtr cameraList = new IntPtr();
        // 다운로드 완료 통지를 위한 Timer 객체를 선언
        System.Windows.Forms.Timer tmWating = new System.Windows.Forms.Timer();
        //초기화 문자열
        string evfFilename = "Image.JPG";
        // EVF를 지원하지 않는 Canon 카메라 모델 목록
        string[] modelNotEvf =
         {
         "PowerShot A510", "PowerShot A20",
         "PowerShot A30", "PowerShot S230"
         };
        /// <summary>
        /// Result of the last EDSDK call in StartControl or CloseControl; each step runs only while
        /// it equals EDS_ERR_OK, so the first failure skips the rest.
        /// </summary>
        uint err = 0;
        // Command class properties 
        public static CameraController controller = null;//카메라 취득 후 처리 
        private CameraController camcontrol = new CameraController();

        /// <summary>
        /// Target path for TakePicture, shared by all instances through the static field.
        /// </summary>
        public static string FileName = "";
        public static string fileExtension = "";
        /// <summary>
        /// Delegates handed to native SDK registration are held in fields so they stay reachable
        /// for the garbage collector while the SDK may call them.
        /// </summary>
        public EDSDK.EdsObjectEventHandler inObjectEventHandler;
        public EDSDK.EdsPropertyEventHandler inPropertyEventHandler;
        public EDSDK.EdsStateEventHandler inStateEventHandler;
        public EDSDK.EdsCameraAddedHandler inCameraAddedHandler;
        public static Hashtable m_cmbTbl = new Hashtable();
        /// <summary>
        /// Shared model set by StartControl and CloseControl through cameraModelFactory and read by
        /// UpdateWindow.
        /// </summary>
        public static CameraModel model = null; // Manage to accessing camera in separate thread
        /// <summary>
        ///Update device list 查看设备状态的委托事件
        /// </summary>
        public delegate void Device_Status(object sender, System.EventArgs e);
        public delegate void Device_Change(object sender, System.EventArgs e);
        public delegate void Device_Error(object sender, System.EventArgs e);
        public delegate void Device_Warning(object sender, System.EventArgs e);
        public delegate void Load_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e);
        public delegate void Load_Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e);
        public delegate void PropertyChanged(CameraSettingProperties CamSetProp, CaptureProperties CapProp, System.EventArgs e);
        public delegate void PropertyDescChanged(PropertyDescript propertyDesc, System.EventArgs e);
        public delegate void Device_EvfDataChanged(object sender, System.EventArgs e);
        public delegate void Device_EvfCompatible(object sender, System.EventArgs e);
        /// <summary>
        /// Signature matching UpdateWindow, used to re-queue it onto the UI thread with
        /// BeginInvoke.
        /// </summary>
        public delegate void UpdateDelegate(Observable from, int msg, int data, Bitmap bmp = null);

        /// <summary>
        /// DeviceStatus, DeviceChange, DeviceError, DeviceWarning, LoadProgressChanged and
        /// LoadCompleted are raised with no null check, so they throw NullReferenceException
        /// without a subscriber; Property_Changed, Property_Desc_Changed, DeviceEvfDataChanged and
        /// DeviceEvfCompatible are raised inside empty catch blocks, so a missing handler or a
        /// handler's exception is silently ignored.
        /// </summary>
        public event Device_Status DeviceStatus;
        public event Device_Change DeviceChange;
        public event Device_Error DeviceError;
        public event Device_Warning DeviceWarning;
        public event Load_ProgressChanged LoadProgressChanged;
        public event Load_Completed LoadCompleted;
        public event PropertyChanged Property_Changed;
        public event PropertyDescChanged Property_Desc_Changed;
        public event Device_EvfDataChanged DeviceEvfDataChanged;
        public event Device_EvfCompatible DeviceEvfCompatible;
        public CamsControl()
        {
            InitializeComponent();
        }

        //소멸자    
        ~CamsControl()
        {
            // controller is static, so finalizing any one instance clears the controller used by
            // all others.
            if (controller != null)
            {
                controller = null;
            }
        }
        /// <summary>
        /// 옵젝트 디바이스 넘버
        /// </summary>
        public int DeviceIndex
        {
            get { return deviceIndex;}
            set { deviceIndex = value; }
        }

        /// <summary>
        /// 저장할 파일 네임 바로 저장 글로벌 변수 
        /// </summary>
        public string FileNameSave
        {
            get { return CamsControl.FileName; }
            set { CamsControl.FileName = value; }
        }
        /// <summary>
        /// 취득한 파일의 확장자를 반환 
        /// </summary>
        public string FileExension
        {
            get { return CamsControl.fileExtension; }
        }
        /// <summary>
        /// 동영상:EVF image) 갱신처리용 타마 객체가 Tick로 발생하는 이벤트의 처리를 구현
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmWating_Tick(object sender, EventArgs e)
        {
            // 타이머의 사용을 금지
            this.tmWating.Enabled = false;
            // Raised with null event args one timer tick after UpdateWindow received the Completed
            // message.
            LoadCompleted(this, null);
        }

        /// <summary>
        /// 실제 카메라상의 이미지 취득을 CameraModel에 지정
        /// </summary>
        public void TakePicture(string filepath)
        {
            // Re-runs the full camera setup before every shot, so each call re-enumerates cameras,
            // replaces the controller and restarts live view; if setup fails, the previously
            // created controller, if any, is used.
            StartControl();
            if (controller != null)
            {
                // The status text is passed as the sender argument.
                DeviceStatus("TakePicture Satart...",null);
                // Stored in the shared static before the command is issued.
                CamsControl.FileName = filepath;
                controller.actionPerformed(CameraController.TAKE_PICTURE);
            }
        }
        /// <summary>
        /// EVF 기본 기능 실행의 시작 
        /// </summary>
        public void StartEvf()
        {
            if (controller != null)
                controller.actionPerformed(CameraController.START_LIVE_VIEW_WIN);
        }

        /// <summary>
        /// EVF 기본 기능 실행의 종료 
        /// </summary>
        ///
        public void EndEvf()
        {
            if (controller != null)
            {
                controller.actionPerformed(CameraController.STOP_LIVE_VIRE_WIN);
            }
        }

        /// <summary>
        /// EVF 동영상 출력의 가/부 체크   
        /// </summary>
        public void CheckEvfCompatible()
        {
            if (controller != null)
            {
                controller.actionPerformed("CheckEvf");
            }
        }
        /// <summary>
        /// 마지막에 상태요구 드레깅 이미지 경로 / 파일명으로 설정 및 취득 자
        /// </summary>
        /// 
        public string EvfFilename
        {
            get { return evfFilename; }
            set
            {
                // Forwarded to the current controller; StartControl also copies it into each new
                // controller, so a value set before StartControl still applies.
                evfFilename = value; if (controller != null) { controller.evfFilename = value; }
            }
        }
        /// <summary>
        /// Runs only with an open session: it looks up the camera at deviceIndex again and rebuilds
        /// the static model with cameraModelFactory, then sends CloseSession and clears opensession
        /// whether or not that lookup succeeded.
        /// </summary>
        public void CloseControl()
        {
            if (controller != null && controller.opensession)
            {
                // List all of the available cameras.
                cameraList = IntPtr.Zero;
                // The old handle is released only if the new lookup succeeded; afterwards camera
                // holds whatever the lookup returned.
                IntPtr previousCamera = camera;
                camera = IntPtr.Zero;
                int cameraCount = 0;
                err = EDSDK.EdsGetCameraList(out cameraList);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildCount(cameraList, out cameraCount);
                    if (cameraCount <= 0)
                        err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                }
                if (err == EDSDK.EDS_ERR_OK) { err = EDSDK.EdsGetChildAtIndex(cameraList, deviceIndex, out camera); }
                // The list handle is released as soon as the child is taken, before the device
                // info query.
                if (cameraList != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(cameraList);
                    cameraList = IntPtr.Zero;
                }
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                    if (err != EDSDK.EDS_ERR_OK) { err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND; }
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    model = cameraModelFactory(camera, deviceInfo);
                    if (model == null) { err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND; }
                }
                controller.actionPerformed("CloseSession");
                controller.opensession = false;
                if (err == EDSDK.EDS_ERR_OK && previousCamera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(previousCamera);
                }
            }
        }
        /// <summary>
        /// 카메라를 시동하고 
        /// </summary>
        /// 
        
        public void StartControl()
        {
            // 카메라 상의 이벤트를 처리하기 위해
            // EDSDKLib의 인스턴스를 정의와 이벤트 핸들러를 정의
            // CameraEventListener 클래스는 각 Camera 경유하여 이벤트를 수신
            // CameraEventListener 클래스는 별도의 스레드로 
            inPropertyEventHandler = new EDSDK.EdsPropertyEventHandler(CameraEventListener.handlePropertyEvent);
            inObjectEventHandler = new EDSDK.EdsObjectEventHandler(CameraEventListener.handleObjectEvent);
            inStateEventHandler = new EDSDK.EdsStateEventHandler(CameraEventListener.handleStateEvent);
            // List all of the available cameras.
            cameraList = IntPtr.Zero;
            // Kept so the handle from a previous StartControl can be released once a new camera
            // and model are ready.
            IntPtr previousCamera = camera;
            camera = IntPtr.Zero;
            
            int cameraCount = 0;
            // Enumeration runs camera list, child count, then the child at deviceIndex. Example:
            // with two cameras connected and DeviceIndex 1 the second camera is used; with none,
            // the count is 0 and err becomes EDS_ERR_DEVICE_NOT_FOUND.
            err = EDSDK.EdsGetCameraList(out cameraList);
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(cameraList, out cameraCount);
                if (cameraCount <= 0)
                    err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
            }
            if (err == EDSDK.EDS_ERR_OK) 
            { 
                err = EDSDK.EdsGetChildAtIndex(cameraList, deviceIndex, out camera);
                
            }
            if (cameraList != IntPtr.Zero)
            {
                EDSDK.EdsRelease(cameraList);
                cameraList = IntPtr.Zero;
            }
            EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();
            if (err == EDSDK.EDS_ERR_OK)
            {
                // Any failure reading device info is reported as EDS_ERR_DEVICE_NOT_FOUND,
                // replacing the SDK's own code.
                err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                if (err != EDSDK.EDS_ERR_OK) { err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND; }
            }
            // Camera Model 생성을 위한 정보 오픈
            if (err == EDSDK.EDS_ERR_OK)
            {
                model = cameraModelFactory(camera, deviceInfo);
                if (model == null) { err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND; }
            }
            //컨트롤러를 만들 때까지 자
            if (err == CanonSDK.EDSDK.EDS_ERR_OK)
            {
                // The previous session is closed before the new controller replaces the static
                // one.
                if (controller != null && controller.opensession == true)
                {
                    controller.actionPerformed("CloseSession");
                    controller.opensession = false;
                }
                if (previousCamera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(previousCamera);
                }
                // A new controller is built on every successful lookup; the old one receives no
                // further calls.
                controller = new CameraController(); // Manage to action on camera control
                //컨트롤러에 카메라 모델을 설정
                controller.setCameraModel(model);
                model.addObserver(this);
                // Register event handlers
                if (err == EDSDK.EDS_ERR_OK)
                { err = EDSDK.EdsSetPropertyEventHandler(camera, EDSDK.PropertyEvent_All, inPropertyEventHandler, IntPtr.Zero); }
                // Handlers are registered in order and stop at the first failure; DeviceChange
                // with the camera description fires only when all three succeed.
                if (err == EDSDK.EDS_ERR_OK)
                { err = EDSDK.EdsSetObjectEventHandler(camera, EDSDK.ObjectEvent_All, inObjectEventHandler, IntPtr.Zero); }
                if (err == EDSDK.EDS_ERR_OK)
                { err = EDSDK.EdsSetCameraStateEventHandler(camera, EDSDK.StateEvent_All, inStateEventHandler, IntPtr.Zero); }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    DeviceChange(deviceInfo.szDeviceDescription, null);
                }
            }
            
            //에러가 발생
            if (err != CanonSDK.EDSDK.EDS_ERR_OK)
            {
                // Any failure, including one during handler registration, reports "Local Device"
                // instead of a camera description.
                DeviceChange("Local Device", null);
            }
            // 카메라 재설정
            try
            {
                // Stops any live view and deletes old JPEGs; exceptions, including ClearEvfFile
                // reaching a null controller, are swallowed so setup continues.
                this.EndEvf();
                ClearEvfFile();
            }
            catch
            {
            }
            // Live view starts only when a controller exists and the whole setup succeeded.
            if (controller != null && err == CanonSDK.EDSDK.EDS_ERR_OK)
            {
                
                //EVF 이미지가 출력되기 전에 컨트롤러를 실행
                controller.run();
                //EVF 화상 보관 폴더의 경로 / 파일명을 지정
                controller.evfFolder = Application.StartupPath;
                //폴더 구분을 최후에 맞기
                if (controller.evfFolder.Substring(controller.evfFolder.Length - 1, 1) != @"\")
                {
                    // Example: a startup path of C:\App becomes C:\App\, and if C:\App\IMAGE
                    // exists the folder becomes C:\App\IMAGE, with no trailing separator.
                    controller.evfFolder += @"\";
                }
                if (Directory.Exists(controller.evfFolder + @"IMAGE"))
                {
                    controller.evfFolder += @"IMAGE";
                }
                controller.evfFilename = evfFilename;
                //출력 기능 시작
                controller.actionPerformed(CameraController.START_LIVE_VIEW_WIN);
            }
        }
        /// <summary>
        /// EVF 이미지를 임시 보관한 폴더를 소거
        /// </summary>
        public void ClearEvfFile()
        {
            // Deletes every *.jpg in the controller's EVF folder; a delete error ends the loop and
            // is ignored, leaving the remaining files. controller must be non-null, since this
            // check sits outside the try.
            if (Directory.Exists(controller.evfFolder))
            {
                try
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(controller.evfFolder);
                    FileInfo[] files = dirInfo.GetFiles("*.jpg");
                    foreach (FileInfo f in files)
                    {
                        f.Delete();
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// EVF 기능 탑재 모델인가 아닌가 
        /// </summary>
        /// <param name="deviceName">Canon 카메라 모델명</param>
        /// <returns> 기능과 모델인가 아닌가 (true: 탑재 모델 false 미탑재 모델)</returns>
        private bool CheckEvfModel(string deviceName)
        {
            // A null name counts as no EVF support; names are compared after trimming both sides,
            // exactly and case-sensitively.
            if (deviceName == null)
            {
                return false;
            }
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
        /// Picks the model class from deviceInfo.DeviceSubType: 0 gives CameraModelLegacy, any
        /// other value gives CameraModel.
        /// </summary>
        public CameraModel cameraModelFactory(IntPtr camera, EDSDK.EdsDeviceInfo deviceInfo)
        {
            //EOS 필름 카메라인가 
            if (deviceInfo.DeviceSubType == 0)
            {
                return new CameraModelLegacy(camera);
            }
            return new CameraModel(camera);
        }
        /// <summary>
        /// 속성을 변경하는 CameraController.action 
        /// </summary>
        /// <parma name="PropertyID">속성 코드</param>
        /// <param name="data"> 데이터</param>
        /// 
        public void SetProperty(uint PropertyID, uint data)
        {
            // Needs a controller from an earlier StartControl. data is cast to int in the default
            // unchecked context, so 0xFFFFFFFF arrives as -1.
            controller.actionPerformed("SetProperty", PropertyID, (int)data);
        }
        protected override void Dispose(bool disposing)
        {
            // CloseSession is sent only when both statics are set; the camera handle is then
            // released unconditionally and reset.
            if (controller != null && model != null)
            {
                controller.actionPerformed("CloseSession");
            }
            EDSDK.EdsRelease(camera);
            camera = new IntPtr();
            // Nulling the statics here affects every other CamsControl instance as well.
            if (model != null)
            {
                model = null;
            }
            if (controller != null)
            {
                controller = null;
            }
            base.Dispose(disposing);
        }
        public void UpdateWindow(Observable from, int msg, int data, Bitmap bmp = null)
        {
            // If came from another thread, re-execute the code in main thread.
            string message = System.Threading.Thread.CurrentThread.Name; 
            // Calls from other threads are re-queued with BeginInvoke and return at once; if
            // BeginInvoke throws, for example before the window handle exists, the message is
            // dropped.
            if (InvokeRequired)
            {
                UpdateDelegate d = new UpdateDelegate(UpdateWindow);
                try
                {
                    this.BeginInvoke(d, new object[] { from, msg, data, bmp });
                }
                catch (Exception)
                {
                }
            }
            else
            {
                switch (msg)
                {
                    // Error when downloading 
                    case commandName.Error:
                        // The error code itself is passed as the sender argument, boxed as int.
                        DeviceError(data, null);
                        break;
                    // Update download progress
                    case commandName.Progress:
                        {
                            // data is the percent from the download progress callback, passed as
                            // ProgressPercentage.
                            ProgressChangedEventArgs e = new ProgressChangedEventArgs(data, null);
                            LoadProgressChanged(this, e);
                        }
                        break;
                    // Notify specific operation complete.
                    case commandName.Completed: // for wating.
                        {
                            // Completion is deferred: tmWating_Tick disables the timer and raises
                            // LoadCompleted on a later tick, so this message returns first.
                            tmWating.Enabled = true;
                        }
                        break;
                    //Error message in the CameraModel set is received (HTTP server error message, etc.).
                    case commandName.Warning:
                        {
                            DeviceWarning(data, null);
                        }
                        break;
                    // Property update
                    case commandName.UpdateProperty:
                        {
                            // Retrieves the value and updates the window
                            if (model != null)
                            {
                                int propertyID = data;
                                // Reads the current value from the model; the uint is cast to int
                                // before caching.
                                int propertyData = (int)model.getPropertyUInt32((uint)propertyID);
                                this.UpdateProperty(propertyID, propertyData);
                            }
                        }
                        break;
                    // EDS_PROP_CHANGED, but the condition is different.
                    case commandName.UpdatePropertyList:
                        {
                            // Retrieves the value and updates the window
                            if (model != null)
                            {
                                int propertyID = data;
                                EDSDK.EdsPropertyDesc propDesc = model.getPropertyDesc((uint)propertyID);
                                this.UpdatePropertyDesc(propertyID, propDesc);
                            }
                        }
                        break;
                    // Update EVF image file 이미지 파일 갱신
                    case commandName.EvfDataChanged:
                        {
                            if (controller != null)
                            {
                                // Runs on the UI thread: DrawingEVF is issued, then the thread is
                                // held for 200 ms on each frame before handlers receive
                                // controller.evfPrevious.
                                controller.actionPerformed("DrawingEVF");
                                Thread.Sleep(200);
                                //파일 쓰기 충돌을 방지하기 위해 
                                try
                                {
                                    DeviceEvfDataChanged(controller.evfPrevious, null);
                                }
                                catch { }
                            }
                        }
                        break;
                    // EVF 기능 이용하기
                    case commandName.EvfCheckCompatible:
                        {
                            if (model != null)
                            {
                                bool evf = false;
                                // data is err from CheckEvfCompatible: its initial 0 when EVF mode
                                // was already nonzero, or the result of setting PropID_Evf_Mode.
                                // Only EDS_ERR_OK yields true; EDS_ERR_NOT_SUPPORTED and any other
                                // code yield false.
                                if (data == (int)EDSDK.EDS_ERR_NOT_SUPPORTED)
                                {
                                    evf = false;
                                }
                                if (data == (int)EDSDK.EDS_ERR_OK)
                                {
                                    evf = true;
                                }
                                try
                                {
                                    DeviceEvfCompatible(evf, null);
                                }
                                catch { }

                            }
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// 카메라 모델에 취득한 속성을 일시 보관 
        /// </summary>
        /// <param name="propertyID">속성 코드</param>
        /// <param name="data">속성값</param>
        /// 
        public void UpdateProperty(int propertyID, int data)
        {
            Hashtable propData = (Hashtable)CameraProperty.g_PropList[propertyID];
            // Only nine property IDs are cached; any other ID leaves both objects unchanged but
            // still raises Property_Changed.
            switch ((uint)propertyID)
            {
                case EDSDK.PropID_AEMode:
                    this.capProp.AEMode = (uint)data;
                    break;
                case EDSDK.PropID_ISOSpeed:
                    this.capProp.ISOSpeed = (uint)data;
                    break;
                case EDSDK.PropID_MeteringMode:
                    this.capProp.MeteringMode = (uint)data;
                    break;
                case EDSDK.PropID_Av:
                    this.capProp.Av = (uint)data;
                    break;
                case EDSDK.PropID_Tv:
                    this.capProp.Tv = (uint)data;
                    break;
                case EDSDK.PropID_ExposureCompensation:
                    this.capProp.ExposureCompensation = (uint)data;
                    break;
                case EDSDK.PropID_ImageQuality:
                    this.camSetProp.ImageQuality = (uint)data;
                    break;
                case EDSDK.PropID_BatteryLevel:
                    // Battery level and white balance are stored as signed ints, the other seven
                    // as uint.
                    this.camSetProp.BatteryLevel = data;
                    break;
                case EDSDK.PropID_WhiteBalance:
                    this.camSetProp.WhiteBalance = data;
                    break;
            }
            try
            {
                this.Property_Changed(this.camSetProp, this.capProp, null);
            }
            catch { }
        }
        /// <summary>
        /// 카메라 모델의 사전 획득 한 속성의 설명 목록을 일시적으로 저장
        /// </summary>
        /// <param name="propertyID">속성 코드</param>
        /// <param name="desc">속성 설명 배열</param>
        public void UpdatePropertyDesc(int propertyID, EDSDK.EdsPropertyDesc desc)
        {
            // Copies the first NumElements entries of desc.PropDesc; with NumElements 0 the list
            // becomes empty, not null.
            int n = desc.NumElements;
            int[] data = new int[n];
            if (n > 0)
            {
                for (int i = 0; i < n; i++)
                {
                    data[i] = desc.PropDesc[i];
                }
            }
            switch ((uint)propertyID)
            {
                case EDSDK.PropID_AEMode:
                    this.camPropDest.AEMode = new List<int>(data);
                    break;
                case EDSDK.PropID_ISOSpeed:
                    this.camPropDest.ISOSpeed = new List<int>(data);
                    break;
                case EDSDK.PropID_MeteringMode:
                    this.camPropDest.MeteringMode = new List<int>(data);
                    break;
                case EDSDK.PropID_Av:
                    this.camPropDest.Av = new List<int>(data);
                    break;
                case EDSDK.PropID_Tv:
                    this.camPropDest.Tv = new List<int>(data);
                    break;
                case EDSDK.PropID_ExposureCompensation:
                    this.camPropDest.ExposureCompensation = new List<int>(data);
                    break;
                case EDSDK.PropID_ImageQuality:
                    this.camPropDest.ImageQuality = new List<int>(data);
                    break;
                case EDSDK.PropID_WhiteBalance:
                    this.camPropDest.WhiteBalance = new List<int>(data);
                    break;
                case 0x401: // DriveMode
                    break;
                case 0x404: // AFMode
                    break;
            }
            try
            {
                // Fires only once option lists for AEMode, ISOSpeed, MeteringMode, Av, Tv,
                // ExposureCompensation and WhiteBalance have all arrived; ImageQuality is not
                // required. Example: after only AEMode and ISOSpeed, nothing is raised; once the
                // seventh arrives, every later call raises it.
                if (this.camPropDest.AEMode != null && this.camPropDest.ISOSpeed != null && this.camPropDest.MeteringMode != null && this.camPropDest.Av != null && this.camPropDest.Tv != null && this.camPropDest.ExposureCompensation != null && this.camPropDest.WhiteBalance != null)
                {
                    this.Property_Desc_Changed(this.camPropDest, null);
                }
            }
            catch { }

        }
    }
}
