/*
 * Runs the main window that captures image pairs: a left image from a locally attached camera, and
 * a right image from either a second local camera or a networked slave reached through
 * masterControl. Each pair is filed under names and page numbers supplied by the capThumb strip. A
 * capture request from a key, menu item, countdown dialog or replayed Enter ends in DoubleCapture,
 * which closes capThumb.EnableCapture as a busy gate and triggers the cameras; in local two-camera
 * mode the left camera's LoadCompleted triggers the right camera, whose LoadCompleted writes the
 * thumbnail pair and opens the gate again. In network mode both halves start together, and the
 * LeftCap and RightCap flags let whichever half finishes second post SetThumb, guarded once per
 * pair by thumbseet. Crop, zoom, marker, replace and insert commands work on the two image views
 * and the newest thumbnail, and slave events are re-posted to the UI thread before they touch
 * controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.IO;

using System.Threading;
using System.Reflection;
using TCPConnect;
using TCPConnect.Command;
using CanonSDK;
using static CanonSDK.EDSDK;
using RenteRo.Parts;



namespace RenteRo
{
    public partial class FormMain : Form
    {
        #region Property 
        /// <summary>
        /// Decides what Enter and media play/pause do in ProcessCmdKey: Manual captures at once,
        /// Auto runs the crop worker first and captures when it completes. changeCropMode keeps the
        /// menu checks, the labels and lblCropMode's image index in step with the value; the field
        /// starts as Manual because that is the enum's zero value.
        /// </summary>
        private enum CropMode : int { Manual = 0, Auto = 1 }

        
        #endregion
        #region Controls
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.StatusStrip statusMain;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem statusBarToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tblCapture;
        private System.Windows.Forms.TableLayoutPanel tblView;
        private System.Windows.Forms.Panel pnLeft;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.Label lblCamLeft;
        private System.Windows.Forms.Label lblCamRight;
        /// <summary>
        /// One-shot delay started by WndProc when message 0x219 arrives; its tick disables it and
        /// reruns InitCam, so the camera list is read again after such a message.
        /// </summary>
        private System.Windows.Forms.Timer tmReCamera;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem fullScreenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showLogToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolStripMenuItem counterToolStripMenuItem;
        /// <summary>
        /// Left image view; its LiveViewChanged and CropPointChange events drive the left camera's
        /// live view and the linked crop size.
        /// </summary>
        private PictureControl.PicViewControl picLeft;
        private RenteRo.Parts.Battery batCamLeft;
        private RenteRo.Parts.Battery batCamRight;
        /// <summary>
        /// Drives the left camera through the SDK; its LoadProgressChanged, LoadCompleted and
        /// DeviceError events carry the left half of each capture in both modes.
        /// </summary>
        private CanonSDK.CameraControl cameraControl1;
        /// <summary>
        /// Drives the right camera when cameraMode is Local; in Network mode masterControl supplies
        /// the right half instead and this control is only restarted.
        /// </summary>
        private CanonSDK.CameraControl cameraControl2;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutRenteRoToolStripMenuItem;
        private PictureControl.PicViewControl picRight;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem showGridToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem captureToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem captureEnterToolStripMenuItem;
        /// <summary>
        /// Network link to a slave that operates the right camera in Network mode; most of its
        /// handlers below re-post themselves with BeginInvoke when InvokeRequired, because its
        /// events can arrive off the UI thread.
        /// </summary>
        private TCPConnect.Master.MasterControl masterControl;
        /// <summary>
        /// Countdown toggle; while UseTimer is true each finished pair calls TimeCapture, so shots
        /// repeat until the countdown dialog is cancelled or Escape clears it.
        /// </summary>
        private RenteRo.Parts.TimerButton timerBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        /// <summary>
        /// Shows and selects Local, Connecting or Network mode; nearly every capture path branches
        /// on CameraModeSelected.
        /// </summary>
        private RenteRo.Parts.CameraSwitchMode cameraMode;
        private RenteRo.Parts.CameraLCD camLCDLeft;
        private RenteRo.Parts.CameraLCD camLCDRight;
        private System.Windows.Forms.TableLayoutPanel tblLCDLeft;
        private System.Windows.Forms.TableLayoutPanel tblLCDRight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel8;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem testCaptureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem doubleReplaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem leftReplaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rightReplaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Timer tmReCam2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem resetCounterToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.ToolStripMenuItem connectToSlaveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem endLiveViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem checkUpdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newBookToolStripMenuItem;
        /// <summary>
        /// Bounds the wait in FormMain_FormClosing; its tick clears timeout and stops itself.
        /// </summary>
        private System.Windows.Forms.Timer tmTimer;
        private System.Windows.Forms.TableLayoutPanel tblMain;
        private System.Windows.Forms.TableLayoutPanel tblThumb;
        private System.Windows.Forms.Panel pnTopLeft;
        /// <summary>
        /// Replace and insert toggles; replace_cmd and insert_cmd keep at most one selected and set
        /// capThumb.CapMode to match. Their Enabled follows the matching menu items through the
        /// EnabledChanged handlers.
        /// </summary>
        private RenteRo.Parts.ToggleButton tgBtnReplace;
        private RenteRo.Parts.ToggleButton tgBtnInsert;
        /// <summary>
        /// Per-side status line showing camera readiness, transfer percentage, the saved file name
        /// or an error text.
        /// </summary>
        private RenteRo.Parts.ProgressLabel pgBarLeft;
        private RenteRo.Parts.ProgressLabel pgBarRight;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem bookInfomationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem captureSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem slaveConnectionToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem invertCameraToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem insertCaptureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceCaptureToolStripMenuItem;
        /// <summary>
        /// Thumbnail strip holding book 0; it supplies LeftName, RightName, page numbers and
        /// CapMode, and its EnableCapture flag is the busy gate every capture path checks and
        /// resets.
        /// </summary>
        private ThumbPagesControl.CaptureThumb capThumb;
        private System.Windows.Forms.ToolStripMenuItem activationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem deactivateToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem onlineSupportToolStripMenuItem;
        /// <summary>
        /// Replays a pending Enter: capThumb_CaptureEnabled starts it when haveEnter is set, and
        /// its tick captures once capture is enabled again.
        /// </summary>
        private System.Windows.Forms.Timer tmReEnter;
        private System.Windows.Forms.ToolStripSeparator toolStripSepVGlass;
        /// <summary>
        /// Lift items hidden until ProcessCmdKey sees the matching three-character key sequence;
        /// their handlers act only while the items are Available.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem liftUpVShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liftDownVShapeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMarkerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMarkerLRToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomInToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoomOutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem zoom50;
        private System.Windows.Forms.ToolStripMenuItem zoom75;
        private System.Windows.Forms.ToolStripMenuItem zoom100;
        private System.Windows.Forms.ToolStripMenuItem zoom150;
        private System.Windows.Forms.ToolStripMenuItem zoom200;
        private System.Windows.Forms.ToolStripMenuItem zoom300;
        private System.Windows.Forms.ToolStripMenuItem zoom400;
        private System.Windows.Forms.ToolStripMenuItem zoom500;
        private System.Windows.Forms.ToolStripMenuItem fitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem zoom25;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripMenuItem cropToolStripMenuItem;
        private System.Windows.Forms.TableLayoutPanel tblRight;
        private System.Windows.Forms.TableLayoutPanel tblLeft;
        private System.Windows.Forms.Panel pnCapture;
        private System.Windows.Forms.ToolStripMenuItem cropAndCaptureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem showMagnifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem manualCropModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem autoCropModeToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem cropToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem cropAndCaptureLREnterToolStripMenuItem;
        private System.Windows.Forms.Label lblCropMode;
        private System.Windows.Forms.Label lblAutoCrop;
        private System.Windows.Forms.Label lblManualCrop;
        /// <summary>
        /// Holds the two images lblCropMode shows, index 0 for Manual and 1 for Auto.
        /// </summary>
        private System.Windows.Forms.ImageList imgCropMode;
        #endregion
        #region Variable
        


        /// <summary>
        /// Static log shared by every handler here; the Show Log menu item opens it.
        /// </summary>
        public static LogManage.Logger logger = new LogManage.Logger();
        
        /// <summary>
        /// Splash shown in FormMain_Load before the camera start; objActivation_AnswerReturn closes
        /// it whatever the answer.
        /// </summary>
        private FormSplash frmSplash = new FormSplash();

        /// <summary>
        /// Answers CheckActivation through its AnswerReturn event, hooked in InitActivateEvent,
        /// which sets the activation menu items and can end the program.
        /// </summary>
        public Activation.Activation objActivation = new Activation.Activation();
        

        private bool activatedOnce = false;
        /// <summary>
        /// True while FormMain_FormClosing waits for the slave to disconnect; tmTimer_Tick sets it
        /// false to end the wait.
        /// </summary>
        private bool timeout = true;
        /// <summary>
        /// Sends key presses: SendSemi sends SCROLL and SendSemiCap sends CAPITAL, six of each per
        /// call that acts.
        /// </summary>
        private KeyboardSemi kb = new KeyboardSemi();
        /// <summary>
        /// Arms the two pulse senders in opposite senses: SendSemi acts only while it is false and
        /// then sets it true, SendSemiCap acts only while it is true and then sets it false.
        /// DoubleCapture sets it false for each new pair.
        /// </summary>
        private bool liftup = true;
        /// <summary>
        /// Rolling text of key names from ProcessCmdKey; its last three characters are compared
        /// with string table entries, and it is emptied on a match or once it passes 100
        /// characters.
        /// </summary>
        private string recmsg = "";
       
        /// <summary>
        /// Records a capture request that came while capture was busy; capThumb_CaptureEnabled and
        /// tmReEnter replay it, and DoubleCapture clears it.
        /// </summary>
        private bool haveEnter = false;
        /// <summary>
        /// Current book settings: destination folder, name prefix and suffix, digit count, start
        /// and step, page order and rotation.
        /// </summary>
        private CaptureControl.BookProperty bookProp = new CaptureControl.BookProperty();
        private CaptureControl.NetworkProperty netProp = new CaptureControl.NetworkProperty();
        /// <summary>
        /// Settings store; InitProp loads the saved settings and the default book from it.
        /// </summary>
        private CaptureControl pp = new CaptureControl();
        /// <summary>
        /// Page counter; each saved half adds bookProp.Step and the replace commands move it back.
        /// With Start 1 and Step 1, a full pair moves it from 1 to 3.
        /// </summary>
        private int CaptureCounter = 0;
        /// <summary>
        /// Loads and unloads the camera SDK and counts the attached cameras.
        /// </summary>
        private Canon canon = new Canon();
        private String fileLeft = "";
        private String fileRight = "";
        /// <summary>
        /// Set by a left device error and by a left replace, cleared when a left image finishes. It
        /// keeps LeftCroped unchanged in DoubleCapture and, in Network mode, stops the slave shot.
        /// </summary>
        private bool LeftCapError = false;
        /// <summary>
        /// Set by a right device or slave error and by a right replace; while set, DoubleCapture
        /// skips the left shot and shoots only the right side.
        /// </summary>
        private bool RightCapError = false;
        /// <summary>
        /// Marks a left-only replace, so the left completion skips the right camera and advances
        /// the counter by the second step itself.
        /// </summary>
        private bool LeftCapOnly = false;
        /// <summary>
        /// Set from the DeviceChange and CamInfoChanged events; DoubleCapture needs isCamLeft for
        /// the left shot and isCamRight for a direct right shot.
        /// </summary>
        private bool isCamLeft = false;
        private bool isCamRight = false;
        /// <summary>
        /// Set by InitCam and cleared on every activation of the form.
        /// </summary>
        private bool cam1init = false;
        private bool cam2init = false;
        /// <summary>
        /// Camera count read by InitCam; capture is enabled only when it is above zero, and the
        /// crop worker checks it to decide which sides must be free of errors.
        /// </summary>
        private int CamCount = 0;
        /// <summary>
        /// Set once a new book is accepted; the book shortcuts in ProcessCmdKey need it.
        /// </summary>
        private bool haveBookProject = false;
        /// <summary>
        /// Recent-file list handed from LoadRecentFile to SetThumbList across a BeginInvoke.
        /// </summary>
        private List<ThumbPagesControl.FileListManage.BothPages> fl = new List<ThumbPagesControl.FileListManage.BothPages>();
        /// <summary>
        /// Marks a test shot: the views show "Test", and the counter, thumbnails and capThumb file
        /// names are left alone.
        /// </summary>
        private bool isTest = false;
        private CanonSDK.CameraProperties.PropertyDescript camLeftPropDesc = new CanonSDK.CameraProperties.PropertyDescript();
        private CanonSDK.CameraProperties.PropertyDescript camRightPropDesc = new CanonSDK.CameraProperties.PropertyDescript();
        /// <summary>
        /// Countdown dialog reused by TimeCapture for every timed shot.
        /// </summary>
        private FormTimeCapture ft = new FormTimeCapture();
        /// <summary>
        /// Follows each camera's ImageQuality through isRawAndJpeg; while true, only a .CR2 file
        /// from a transfer is rotated and loaded into the view.
        /// </summary>
        private bool isRawJpegLeft = false;
        private bool isRawJpegRight = false;
        /// <summary>
        /// Network-mode meeting flags: DoubleCapture clears them, each completion sets its own, and
        /// the completion that finds the other already set finishes the pair.
        /// </summary>
        private bool LeftCap = false;
        private bool RightCap = false;
        /// <summary>
        /// Runs masterControl.Connect off the UI thread so the window stays responsive while
        /// connecting.
        /// </summary>
        private System.Threading.Thread thConnect;
        /// <summary>
        /// Path of the last right file from the slave, stored before loadRight is posted so that
        /// loadRight reads it on the UI thread.
        /// </summary>
        private string frload = "";
        /// <summary>
        /// One-shot guard re-armed by DoubleCapture and consumed by SetThumb, so a pair is written
        /// once even if both network completions post SetThumb. The network right completion also
        /// checks it before recording capThumb.FileRight.
        /// </summary>
        private bool thumbseet = true;
        private bool liveRight = false;
        /// <summary>
        /// Set when capThumb switches to Insert; on the return to New the views reload the last
        /// inserted thumbnail and the flag is cleared.
        /// </summary>
        private bool insertMode = false;
        /// <summary>
        /// Mark that each half has begun transferring; SendSemi and SendSemiCap fire only when both
        /// are true and then clear both.
        /// </summary>
        private bool takeLeft = false;
        private bool takeRight = false;

        /// <summary>
        /// Invoke Delegate
        /// </summary>
        public delegate void InvokeDelegate();
        public delegate void InvokeDelegateParam(string left, string right);

        #endregion
        #region Main Program

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region Main Function -- GUI and control
        private void InitActivateEvent()
        {
            // FormMain_Load hooks this up before ActivationSoftware calls CheckActivation, so an
            // answer raised by that check finds the handler attached.
            objActivation.AnswerReturn += new Activation.Activation.Answer_Return(objActivation_AnswerReturn);
        }

        void objActivation_AnswerReturn(Activation.Activation.ActivateAnswer answer)
        {
            // Full and Lite answers leave only Deactivate enabled; any other answer leaves only
            // Activation enabled.
            switch (answer)
            {
                case Activation.Activation.ActivateAnswer.Full:
                case Activation.Activation.ActivateAnswer.Lite:
                    activationToolStripMenuItem.Enabled = false;
                    deactivateToolStripMenuItem.Enabled = true;
                    break;
                default:
                    activationToolStripMenuItem.Enabled = true;
                    deactivateToolStripMenuItem.Enabled = false;
                    if (frmSplash != null)
                    {
                        frmSplash.Close();
                    }
                    break;

            }
            // The splash is closed after any answer, so it disappears once the check has replied.
            if (frmSplash != null)
            {
                frmSplash.Close();
            }

            // An Exit answer ends the application after the menu items are set.
            if (answer == Activation.Activation.ActivateAnswer.Exit)
            {
                Application.Exit();
            }
        }
        /// <summary>
        /// Passes the form, the product type and the executing assembly's four-part version string,
        /// then starts the check; the answer comes back through AnswerReturn.
        /// </summary>
        protected void ActivationSoftware()
        {
            // Send Form 
            objActivation.Form = this;

            objActivation.Product = Activation.Activation.ProductType.Capture;
            objActivation.ProductVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            objActivation.CheckActivation();

        }
        protected void DeactivationSoftware()
        {
            objActivation.Deactivate();
        }
        /// <summary>
        /// Groups text in fours for display, e.g. "ABCDEFGHIJKL" becomes "ABCD-EFGH-IJKL"; null or
        /// empty input returns "".
        /// </summary>
        private string AddSpliter(string message, string split)
        {
            if ((message != "") && (message != null))
            {
                int xx = 0;
                // The bound is read from the growing string on each pass, and xx counts separators
                // already inserted, so each insert point shifts by one per earlier insert,
                // matching a one-character separator like the "-" the About box uses. For length
                // 12 it inserts at 4 and 9, then stops because 12 < 10 fails.
                for (int i = 4; i < message.Length - 4; i += 4)
                {
                    message = message.Insert(i + xx, split);
                    xx += 1;
                }
            }
            else
            {
                message = "";
            }
            return message;
        }

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // Lays out the halves first, then shows and paints the splash so it is visible while
            // InitGUI starts the camera SDK, and only then hooks and runs activation.
            SizeControl();
            frmSplash.Show();
            frmSplash.Refresh();
            InitGUI();
            InitActivateEvent();            
            ActivationSoftware();
        }
        /// <summary>
        /// Splits pnCapture into two halves with a right shift, e.g. width 1001 gives 500 each with
        /// the odd pixel unused. TurnRightLeft swaps which table sits on the left, and the
        /// alignments are mirrored so each image stays against the centre line with its page label
        /// at the outer edge.
        /// </summary>
        private void SizeControl()
        {
            
            int halfwidth = pnCapture.Width >> 1;
            tblLeft.Size = new Size(halfwidth, pnCapture.Height);
            tblRight.Size= new Size(halfwidth, pnCapture.Height);
            if(bookProp.TurnRightLeft)
            {
                tblRight.Location = new Point(0, 0);                
                tblLeft.Location = new Point(halfwidth, 0);

                picLeft.LabelAlignment = ContentAlignment.TopRight;
                picLeft.ThumbAlign = ContentAlignment.TopLeft;
                picLeft.PicViewAlign = ContentAlignment.MiddleLeft;

                picRight.LabelAlignment = ContentAlignment.TopLeft;
                picRight.ThumbAlign = ContentAlignment.TopRight;
                picRight.PicViewAlign = ContentAlignment.MiddleRight;

            }
            else
            {
                tblLeft.Location = new Point(0, 0);               
                tblRight.Location = new Point(halfwidth, 0);

                picLeft.LabelAlignment = ContentAlignment.TopLeft;
                picLeft.ThumbAlign = ContentAlignment.TopRight;
                picLeft.PicViewAlign = ContentAlignment.MiddleRight;

                picRight.LabelAlignment = ContentAlignment.TopRight;
                picRight.ThumbAlign = ContentAlignment.TopLeft;
                picRight.PicViewAlign = ContentAlignment.MiddleLeft;

            }
        }
        private void InitGUI()
        {
            // Creates book 0, which every thumbnail access in this form indexes.
            capThumb.AddBook();
            capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
            // Battery and LCD panels stay disabled until a DeviceChange event reports a camera.
            batCamLeft.Enabled = false;
            batCamRight.Enabled = false;
            camLCDLeft.SetEnable(false);
            camLCDRight.SetEnable(false);
            
            // Camera Init
            InitCam();
            // Toggles the linked crop marker item; when neither marker item is checked, this
            // switches linked markers on.
            showMarkerLRToolStripMenuItem_Click(this, null);

        }

        /// <summary>
        /// Activated fires every time the form regains focus, so the new-book dialog is guarded by
        /// activatedOnce and opens only on the first activation.
        /// </summary>
        private void FormMain_Activated(object sender, EventArgs e)
        {
            if (activatedOnce == false)
            {
                activatedOnce = true;
                newBookToolStripMenuItem_Click(this, null);
            }
            // Clearing both flags on every activation means they are true only between an InitCam
            // call and the next activation.
            cam1init = false;
            cam2init = false;

            mItemSelected = fitToolStripMenuItem;
        }
        #endregion
        #region Variable declarations
        private int zoomPercent = 100;
        // ToolStripMenu Zoom
        private ToolStripMenuItem mItemSelected = null;
        /// <summary>
        /// Zoom ladder walked by zoom in and out; index 0 is fit page and zoomStack holds the
        /// current index, so from index 4 (100%) zoom in goes to index 5 (150%).
        /// </summary>
        private int[] zoomStep = new int[] { 0, 25, 50, 75, 100, 150, 200, 300, 400, 500 };
        private int zoomStack = 0;

        // Show Marker
        private bool showMarker = false;

        // BackgroundWorker 
        System.ComponentModel.BackgroundWorker bw = new BackgroundWorker();

        // Crop
        private bool Cropping = true;
        /// <summary>
        /// False after a new shot means that side has not been cropped yet; RunCrop crops only a
        /// side whose flag is false and then sets it true. Cropping above is the matching request
        /// flag: the crop items set it false, bw_DoWork works only while it is false, and RunCrop
        /// sets it back to true.
        /// </summary>
        private bool LeftCroped = true;
        private bool RightCroped = true;
        /// <summary>
        /// Set by crop-and-capture so that the crop worker's completion runs DoubleCapture once and
        /// clears it.
        /// </summary>
        private bool _cropshoot = false;
        private CropMode cropMode;




        
        /// <summary>
        /// Returns the last backslash-separated segment, e.g. "D:\scan\p0001.jpg" gives
        /// "p0001.jpg". Empty segments are dropped, so a trailing backslash yields the folder name,
        /// and an empty string leaves no segment, which throws IndexOutOfRangeException.
        /// </summary>
        private string GetNameOnly(string value)
        {
            string[] name = value.Split(new String[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);
            return name[name.Length - 1];
        }

        /// <summary>
        /// One-shot tick that ends the close wait even when the slave never reports the disconnect.
        /// </summary>
        private void tmTimer_Tick(object sender, EventArgs e)
        {
            timeout = false;
            tmTimer.Enabled = false;
            logger.AddLog("timeout waiting");
        }

        /// <summary>
        /// Asks the slave link to disconnect, then pumps messages every 500 ms until it reports
        /// disconnected or tmTimer clears timeout. DoEvents is what lets the disconnect event and
        /// the timer tick run on this same UI thread during the loop.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (masterControl.Connected)
            {
                masterControl.Disconnect();

                timeout = true;
                tmTimer.Enabled = true;
                while (masterControl.Connected && timeout)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Camera controls are disposed while the SDK is still loaded, and the SDK is stopped only
        /// if it was started.
        /// </summary>
        private void FormMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            cameraControl1.Dispose();
            cameraControl2.Dispose();

            if(canon.isLoadSDK)
            {
                canon.StopSDK();
            }
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {

            int statusWidth = statusMain.Width;
            // Lays out the two halves again on every resize.
            SizeControl();
        }

        /// <summary>
        /// Sends six SCROLL presses 75 ms apart, about 450 ms spent on the calling thread, but only
        /// while liftup is false and both halves have started. liftup is set true afterwards even
        /// when nothing was sent, so a further call does nothing until DoubleCapture or a progress
        /// handler sets it false again.
        /// </summary>
        private void SendSemi()
        {
            if (!liftup)
            {
                if (takeLeft && takeRight)
                {
                    takeLeft = false;
                    takeRight = false;

                    for (int i = 0; i < 6; i++)
                    {
                        kb.SendKeyboard(KeyboardSemi.Keybs.SCROLL);
                        System.Threading.Thread.Sleep(75);
                    }

                }
                liftup = true;
            }
        }

        /// <summary>
        /// Deselecting both LCD panels stops arrow keys, Tab and the mouse wheel from changing
        /// camera settings.
        /// </summary>
        private void endFocus()
        {
            if (camLCDLeft.IsSelected)
            {
                camLCDLeft.IsSelected = false;
            }
            if (camLCDRight.IsSelected)
            {
                camLCDRight.IsSelected = false;
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {

            // Keys.ToString gives the key name, so typing A, B, C appends "ABC"; a combined key
            // appends a longer name such as "A, Shift".
            recmsg += keyData.ToString();
            if (recmsg.Length >= 3)
            {
                // Compared case-insensitively with string table entries. A match on the first
                // reveals the lift items, selects the thumbnails and captures at once, or records
                // haveEnter if capture is busy.
                string key = recmsg.Substring(recmsg.Length - 3, 3);
                if (key.ToUpper() == StringTable.Get(45038))
                {
                    toolStripSepVGlass.Visible = true;
                    liftUpVShapeToolStripMenuItem.Visible = true;
                    liftDownVShapeToolStripMenuItem.Visible = true;
                    capThumb.Selected = true;
                    if (capThumb.EnableCapture)
                    {
                        DoubleCapture();

                    }
                    else
                    {
                        haveEnter = true;
                    }
                    recmsg = "";

                }
                else if (key.ToUpper() == StringTable.Get(45048))
                {
                    // The second table entry only resets the buffer.
                    recmsg = "";
                }
                // Keeps the buffer from growing without limit when no entry matches.
                if (recmsg.Length > 100)
                {
                    recmsg = "";
                }
            }
            // Escape turns the countdown off and releases LCD focus even when no book is open.
            if (keyData == Keys.Escape)
            {
                if (timerBtn.UseTimer == true)
                {
                    timerBtn.UseTimer = false;
                }               
                endFocus();
            }

            // Page Up and Page Down run the lift handlers, which act only while those items are
            // Available.
            if (keyData == Keys.Prior)
            {
                liftUpVShapeToolStripMenuItem_Click(this, null);

            }
            if (keyData == Keys.Next)
            {
                liftDownVShapeToolStripMenuItem_Click(this, null);

            }
            // Zoom and magnifier keys work regardless of capture state or an open book.
            if (keyData == Keys.I)
            {
                zoomInToolStripMenuItem_Click(this, null);
            }
            if (keyData == Keys.O)
            {
                zoomOutToolStripMenuItem_Click(this, null);
            }
            if (keyData == Keys.M)
            {
                showMagnifyToolStripMenuItem_Click(this, null);
            }

            // Keydown
            if (capThumb.CurrentThumb.EnableCapture)
            {
                // The book shortcuts below run only when the current thumbnail allows capture and
                // a book is open.
                if (haveBookProject)
                {
                    switch (keyData)
                    {
                        #region Autocrop manual crop
                        case Keys.C:
                            if (cropToolStripMenuItem.Enabled)
                            {
                                cropToolStripMenuItem_Click(this, EventArgs.Empty);
                            }
                            break;
                        #endregion
                        #region Escape
                        case Keys.Escape:
                            // Escape leaves Replace or Insert and returns to New only while the
                            // thumbnail strip has focus.
                            if (capThumb.Selected && capThumb.CapMode != ThumbPagesControl.CaptureThumb.CaptureMode.New)
                            {
                                capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
                                tgBtnReplace.Selected = false;
                                tgBtnInsert.Selected = false;
                            }
                            if (timerBtn.UseTimer)
                            {
                                timerBtn.UseTimer = false;
                            }
                            break;
                        #endregion
                        #region Capture
                        case Keys.Enter:
                        case Keys.MediaPlayPause:
                            capThumb.Selected = true;
                            // Auto crop mode routes Enter through crop-and-capture, whose worker
                            // completion calls DoubleCapture; Manual captures directly.
                            if (cropMode == CropMode.Auto)
                            {
                                cropAndCaptureToolStripMenuItem_Click(this, EventArgs.Empty);
                            }
                            else
                            {
                                DoubleCapture();
                            }
                            break;
                        #endregion  
                        #region Crop and capture
                        // Numpad 0 crops and captures in either crop mode.
                        case Keys.NumPad0:
                            cropAndCaptureToolStripMenuItem_Click(this, null);
                            break;
                        #endregion
                        #region Double Replace
                        // Each replace and test command has a numpad key and a Shift combination,
                        // e.g. numpad minus or Shift with the minus key both give a double
                        // replace.
                        case Keys.Subtract:
                        case Keys.Shift | Keys.OemMinus:
                            capThumb.Selected = true;
                            doubleReplaceToolStripMenuItem_Click(this, null);
                            break;
                        #endregion
                        #region Left Replace
                        case Keys.Divide:
                        case Keys.OemQuestion:
                            // Left and right replace act only while their menu items are enabled;
                            // a device error disables them until the next DoubleCapture.
                            if (leftReplaceToolStripMenuItem.Enabled)
                            {
                                capThumb.Selected = true;
                                leftReplaceToolStripMenuItem_Click(this, null);
                            }
                            break;
                        #endregion
                        #region Right Replace
                        case Keys.Multiply:
                        case Keys.Shift | Keys.D8:
                            if (rightReplaceToolStripMenuItem.Enabled)
                            {
                                capThumb.Selected = true;
                                rightReplaceToolStripMenuItem_Click(this, null);
                            }
                            break;
                        #endregion
                        #region Test-Capture
                        case Keys.Add:
                        case Keys.Shift | Keys.Oemplus:
                            capThumb.Selected = true;
                            testCaptureToolStripMenuItem_Click(this, null);
                            break;
                        #endregion
                        #region Tab
                        // Tab cycles the selected setting inside whichever LCD panel has focus.
                        case Keys.Tab:
                            if (camLCDLeft.IsSelected)
                            {
                                camLCDLeft.CircleSelect();
                            }

                            if (camLCDRight.IsSelected)
                            {
                                camLCDRight.CircleSelect();
                            }

                            break;
                        #endregion
                        #region Left
                        case Keys.Left:
                        case Keys.Down:
                            // Down also moves the thumbnail selection forward and Up moves it
                            // back, but only while the strip is selected; Left/Down and Right/Up
                            // step the focused LCD setting by -1 and +1.
                            if (keyData == Keys.Down)
                            {
                                if (capThumb.Selected)
                                {
                                    capThumb.Increment();
                                }
                            }
                            if (camLCDLeft.IsSelected)
                            {
                                camLCDLeft.ChangeParameter(-1);
                            }
                            if (camLCDRight.IsSelected)
                            {
                                camLCDRight.ChangeParameter(-1);
                            }
                            break;
                        #endregion
                        #region Right
                        case Keys.Right:
                        case Keys.Up:
                            if (keyData == Keys.Up)
                            {
                                if (capThumb.Selected)
                                {
                                    capThumb.Decrement();
                                }
                            }

                            if (camLCDLeft.IsSelected)
                            {
                                camLCDLeft.ChangeParameter(1);
                            }
                            if (camLCDRight.IsSelected)
                            {
                                camLCDRight.ChangeParameter(1);
                            }
                            break;
                        #endregion
                        #region Numpad Insert
                        case Keys.Insert:
                            // Insert and Delete act like clicks on the insert and replace toggles.
                            if (tgBtnInsert.Enabled)
                            {
                                tgBtnInsert_Click(null, null);
                            }
                            break;
                        #endregion
                        #region Numpad Del
                        case Keys.Delete:
                            if (tgBtnReplace.Enabled)
                            {
                                tgBtnReplace_Click(null, null);
                            }
                            break;
                        #endregion
                    }
                }
            }
            else if (haveBookProject)
            {

                // With capture busy, Return only records haveEnter, so the capture runs once
                // capThumb_CaptureEnabled and tmReEnter see capture enabled again.
                if (keyData == Keys.Return)
                {
                    haveEnter = true;
                }
            }


            // The base call lets the key continue to its normal handling and supplies the return
            // value, so the shortcuts above do not consume keys.
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Starts the SDK if needed and reads the camera count. Both controls are closed before
        /// camera 1 restarts, and camera 2 restarts only in Local mode because the slave supplies
        /// the right side in Network mode. Capture is enabled when at least one camera is found; if
        /// the SDK did not load, EnableCapture is left as it was.
        /// </summary>
        private void InitCam()
        {
            cam1init = true;
            if (canon.isLoadSDK == false)
            {
                canon.StartSDK();
            }
            CamCount = canon.CameraCount();
            if (canon.isLoadSDK)
            {
                cameraControl1.CloseControl();
                cameraControl2.CloseControl();
                cameraControl1.StartControl();
                if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
                {
                    cam2init = true;
                    cameraControl2.StartControl();
                }
                if (CamCount > 0)
                {
                    capThumb.EnableCapture = true;
                }
                else
                {
                    capThumb.EnableCapture = false;
                }
            }

        }

        #endregion

        private void tmReCam2_Tick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Loads saved settings and the default book, points masterControl at the book's folder,
        /// starts the counter at the book's Start and copies the naming to the thumbnails.
        /// </summary>
        private void InitProp()
        {
            pp.LoadSetting();
            bookProp = pp.DefaultBook();
            masterControl.LocalFolder = bookProp.Destination;
            netProp = pp.networkProperty;
            CaptureCounter = bookProp.Start;
            
            // change to capturethumb nameprop
            CloneNamePropToThumb(bookProp);
        }

        /// <summary>
        /// Copies the naming fields into capThumb, which derives LeftName, RightName and page
        /// numbers from them; it has to run after every change to bookProp, as the new-book and
        /// capture-setting handlers do.
        /// </summary>
        private void CloneNamePropToThumb(CaptureControl.BookProperty mainprop)
        {
            ThumbPagesControl.CaptureThumb.NamingProperty np = new ThumbPagesControl.CaptureThumb.NamingProperty();
            np.Destination = mainprop.Destination;
            np.Digit = mainprop.Digit;
            np.Prefix = mainprop.Prefix;
            np.Start = mainprop.Start;
            np.Step = mainprop.Step;
            np.Suffix = mainprop.Suffix;
            np.TurnRightLeft = mainprop.TurnRightLeft;
            
            capThumb.NameProp = np;

        }

        /// <summary>
        /// Builds a path from the counter: the format string is Digit zeros, so Digit 4 and number
        /// 7 give "0007", and Destination "D:/scan", Prefix "p" and Suffix "_a" give
        /// "D:/scan/p0007_a". The cast to uint turns a negative number into a large value, e.g. -1
        /// becomes 4294967295.
        /// </summary>
        private string FileNaming(int number)
        {
            string fileName = "";

            uint num = (uint)number;
            string zero = "";
            string procounter = num.ToString(zero.PadLeft(bookProp.Digit, '0'));
            // The "/" is appended to the stored Destination itself, so the change stays in
            // bookProp; an empty Destination makes Substring throw.
            if (bookProp.Destination.Substring(bookProp.Destination.Length - 1) != "/")
            {
                bookProp.Destination = bookProp.Destination + "/";
            }
            fileName = bookProp.Destination + bookProp.Prefix + procounter + bookProp.Suffix;
            return fileName;
        }

        /// <summary>
        /// With instant rotation the files are rotated on arrival, so the views and thumbnails show
        /// them unrotated; otherwise the files stay as shot and the views and thumbnails rotate by
        /// OrientLeft and OrientRight.
        /// </summary>
        private void SetDisplayOrientation()
        {
            RotateFlipType displayRotateLeft = RotateFlipType.RotateNoneFlipNone;
            RotateFlipType displayRotateRight = RotateFlipType.RotateNoneFlipNone;
            if (!bookProp.isInstantRotate)
            {
                displayRotateLeft = Int_RotateType(bookProp.OrientLeft);
                displayRotateRight = Int_RotateType(bookProp.OrientRight);
            }
            picLeft.RotateViewMode = displayRotateLeft;
            picRight.RotateViewMode = displayRotateRight;
            capThumb.LeftRotate = displayRotateLeft;
            capThumb.RightRotate = displayRotateRight;

        }

        /// <summary>
        /// Maps 0–3 clockwise quarter turns to RotateFlipType, e.g. 1 gives Rotate90FlipNone; any
        /// other value gives no rotation.
        /// </summary>
        private RotateFlipType Int_RotateType(int value)
        {
            RotateFlipType rotate = RotateFlipType.RotateNoneFlipNone;
            switch (value)
            {
                case 0:
                    rotate = RotateFlipType.RotateNoneFlipNone;
                    break;
                case 1:
                    rotate = RotateFlipType.Rotate90FlipNone;
                    break;
                case 2:
                    rotate = RotateFlipType.Rotate180FlipNone;
                    break;
                case 3:
                    rotate = RotateFlipType.Rotate270FlipNone;
                    break;
            }
            return rotate;
        }

        /// <summary>
        /// Inverse of Int_RotateType; flipped values match no case and give 0.
        /// </summary>
        private int Rotate_IntType(RotateFlipType value)
        {
            int iRotate = 0;
            switch (value)
            {
                case RotateFlipType.RotateNoneFlipNone:
                    iRotate = 0;
                    break;
                case RotateFlipType.Rotate90FlipNone:
                    iRotate = 1;
                    break;
                case RotateFlipType.Rotate180FlipNone:
                    iRotate = 2;
                    break;
                case RotateFlipType.Rotate270FlipNone:
                    iRotate = 3;
                    break;
            }
            return iRotate;
        }

        /// <summary>
        /// Only the low byte counts, e.g. 0x0103 gives 3, "Take Picture Error"; codes outside 1–8
        /// give "".
        /// </summary>
        private string GetCaptureErrStr(int er)
        {
            er &= 0xff;
            string err = "";
            switch (er)

            {
                case 1:
                    err = "Auto Focus Error";
                    break;
                case 2:
                    err = "Reset Device";
                    break;
                case 3:
                    err = "Take Picture Error";
                    break;
                case 4:
                    err = "Shutter Button Error";
                    break;
                case 5:
                    err = "Press Half Way Shutter Button Error";
                    break;
                case 6:
                    err = "Release Half Way Shutter Button Error";
                    break;
                case 7:
                    err = "Turn Dial Error";
                    break;
                case 8:
                    err = "Unknown Command Error";
                    break;
            }
            return err;
        }

        #region WndProc -Hook

        /// <summary>
        /// The base window procedure runs first; message 0x219 then starts tmReCamera. Setting
        /// Enabled on a running WinForms timer does not restart it, so several such messages before
        /// the tick lead to one InitCam.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x219)
            {
                tmReCamera.Enabled = true;
            }
        }

        private void tmReCamera_Tick(object sender, EventArgs e)
        {
            tmReCamera.Enabled = false;
            InitCam();
        }

        #endregion

        /// <summary>
        /// sender carries a bool. When it is false both controls close and camera 1 restarts with
        /// live view; when it is true camera 1's live view ends and its control is closed.
        /// </summary>
        private void picLeft_LiveViewChanged(object sender, EventArgs e)
        {
            bool flag = (bool)sender;
            
            if (flag == false)
            {
                cameraControl1.CloseControl();
                cameraControl2.CloseControl();
                cameraControl1.StartControl();
                cameraControl1.StartEvf();
            }
            else
            {
                cameraControl1.EndEvf();
                cameraControl1.CloseControl();
            }
        }

        /// <summary>
        /// Right view: in Local mode a false flag closes both controls and restarts camera 2 with
        /// live view, and a true flag ends its live view; in Network mode the request goes to the
        /// slave.
        /// </summary>
        private void picRight_LiveViewChanged(object sender, EventArgs e)
        {
            bool flag = (bool)sender;
            
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                if (flag == false)
                {
                    cameraControl1.CloseControl();
                    cameraControl2.CloseControl();
                    cameraControl2.StartControl();
                    cameraControl2.StartEvf();
                }
                else
                {
                    cameraControl2.EndEvf();
                }
            }
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                if (flag == false)
                {
                    masterControl.StartEvf();
                }
                else
                {
                    masterControl.EndEvf();
                }

            }
        }

        /// <summary>
        /// Shows the startup dialog for a new book. On OK the book settings, naming, layout,
        /// orientation and views are reset, book 0 is cleared and optionally refilled from recent
        /// files, and the book menus are shown. Capture is enabled by camera count whatever the
        /// dialog result.
        /// </summary>
        private void newBookToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormStartup f = new FormStartup();
            DialogResult result = f.ShowDialog();
            if (result == DialogResult.OK)
            {
                bookProp = f.bookProp;
                
                // Makes Destination end with a backslash, e.g. "D:\scan" becomes "D:\scan\",
                // because file names are appended to it directly.
                string sf = bookProp.Destination;
                if (sf.Substring(sf.Length - 1, 1) != "\\")
                {
                    bookProp.Destination += "\\";
                }
                CloneNamePropToThumb(bookProp);

                // Layout runs again to pick up a changed TurnRightLeft.
                SizeControl();
                masterControl.LocalFolder = bookProp.Destination;
                haveBookProject = true;
                SetDisplayOrientation();
                picLeft.ClearImage = true;
                picRight.ClearImage = true;
                picLeft.Caption = "";
                picRight.Caption = "";

                picLeft.AlertCaption = "";
                picRight.AlertCaption = "";
                capThumb.ClearThumb(0);
                tgBtnInsert.Selected = false;
                tgBtnReplace.Selected = false;
                replaceCaptureToolStripMenuItem.Enabled = false;
                insertCaptureToolStripMenuItem.Enabled = false;
                capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
                // Keeps the first three parts of the product version for the title, e.g. "a.b.c.d"
                // gives "a.b.c"; fewer than three parts would throw IndexOutOfRangeException.
                string pro_Version = Application.ProductVersion;
                string[] verssion = pro_Version.Split(new Char[] { '.' });
                string ver = verssion[0] + "." + verssion[1] + "." + verssion[2];
                
                this.Text = Application.ProductName + " - " + ver + " - [ " + bookProp.Name;
                // When the dialog asks for it and supplies files, the list is loaded into the
                // strip after this handler returns; otherwise the strip stays in New mode.
                List<ThumbPagesControl.FileListManage.BothPages> img = f.RecentFileList;
                if(f.NeedLoad && img.Count > 0)
                {
                    LoadRecentFile(img);
                }
                else
                {
                    capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
                }
                SetActiveMenu(true);

                if (CamCount > 0)
                {
                    capThumb.EnableCapture = true;
                }
                else
                {
                    capThumb.EnableCapture = false;
                }
                // Unchecking before the toggle makes linked markers end up switched on after every
                // new book.
                showMarkerLRToolStripMenuItem.Checked = false;                
                showMarkerLRToolStripMenuItem_Click(this, null);
            }
            else
            {
                if (CamCount > 0)
                {
                    capThumb.EnableCapture = true;
                }
                else
                {
                    capThumb.EnableCapture = false;
                }

            }

            // Cancelling before any book was opened keeps the view, setting and capture menus
            // hidden.
            if((result == DialogResult.Cancel)  && (haveBookProject == false))
            {
                SetActiveMenu(false);
            }
            
            // The network settings are taken from the dialog whatever its result, and orientation
            // is reapplied.
            netProp = f.netProp;
            SetDisplayOrientation();
            f.Dispose();

        }

        private void ChangRightToLeft()
        {
            
        }

        /// <summary>
        /// Shows or hides the three menus that need an open book.
        /// </summary>
        private void SetActiveMenu(bool value)
        {
            viewToolStripMenuItem.Visible = value;
            settingToolStripMenuItem1.Visible = value;
            captureToolStripMenuItem1.Visible = value;
        }

        /// <summary>
        /// A flist of another type throws in the cast, which is caught and logged. BeginInvoke
        /// defers SetThumbList until the current message has been handled.
        /// </summary>
        private void LoadRecentFile(Object flist)
        {
            try
            {
                fl = (List<ThumbPagesControl.FileListManage.BothPages>)flist;
                this.BeginInvoke(new InvokeDelegate(SetThumbList));
            }
            catch(Exception ex)
            {
                logger.AddLog(ex.Message);
            }

        }

        /// <summary>
        /// Fills book 0 and enables replace and insert, whose EnabledChanged handlers also enable
        /// the toggle buttons.
        /// </summary>
        private void SetThumbList()
        {
            capThumb.AddThumbList(0, fl);
            replaceCaptureToolStripMenuItem.Enabled = true;
            insertCaptureToolStripMenuItem.Enabled = true;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void settingToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }



        private void showLogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            logger.ShowLog();
        }

        /// <summary>
        /// Swaps which device index each control drives, so left and right exchange cameras; it
        /// needs more than one camera and Local mode. Capture is gated off during the restart,
        /// camera 2 starts 500 ms after camera 1, and any pending Enter is dropped.
        /// </summary>
        private void invertCameraToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if ((canon.CameraCount() > 1) && (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local))
            {
                capThumb.EnableCapture = false;
                cameraControl1.CloseControl();
                cameraControl2.CloseControl();
                int a = cameraControl1.DeviceIndex;
                cameraControl1.DeviceIndex = cameraControl2.DeviceIndex;
                cameraControl2.DeviceIndex = a;
                cameraControl1.StartControl();
                System.Threading.Thread.Sleep(500);
                cameraControl2.StartControl();
                haveEnter = false;
                capThumb.EnableCapture = true;
            }
        }

        private void resetCounterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Puts the counter back at the book's Start.
            CaptureCounter = bookProp.Start;
        }

        private void menuBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            menuBarToolStripMenuItem.Checked = !menuBarToolStripMenuItem.Checked;
            menuMain.Visible = menuBarToolStripMenuItem.Checked;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            statusBarToolStripMenuItem.Checked = !statusBarToolStripMenuItem.Checked;
            statusMain.Visible = statusBarToolStripMenuItem.Checked;
        }

        private void counterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = !counterToolStripMenuItem.Checked;
            counterToolStripMenuItem.Checked = flag;
            picLeft.ShowLabel = flag;
            picRight.ShowLabel = flag;
        }

        private void showGridToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = !showGridToolStripMenuItem.Checked;
            showGridToolStripMenuItem.Checked = flag;
            picLeft.ShowGrid = flag;
            picRight.ShowGrid = flag;
        }

        /// <summary>
        /// Toggles a borderless maximized window without the menu bar; when already maximized, the
        /// window is set to Normal first and maximized again after the border is removed.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool flag = !fullScreenToolStripMenuItem.Checked;
            fullScreenToolStripMenuItem.Checked = flag;
            if (flag)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }
                FormBorderStyle = FormBorderStyle.None;
                WindowState = FormWindowState.Maximized;
                menuMain.Visible = false;

            }
            else
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                WindowState = FormWindowState.Normal;
                menuMain.Visible = true;
            }
        }

        private void captureEnterToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // This menu item captures directly, whatever the crop mode.
            DoubleCapture();
        }

        /// <summary>
        /// Reshoots the last pair in Replace mode; it needs at least two thumbnails and capture
        /// enabled. The counter goes back two steps, e.g. Step 1 from 7 to 5; at or below Step it
        /// is reset to Start instead.
        /// </summary>
        private void doubleReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (capThumb.books[0].Thumb.Count > 1)
            {
                if (capThumb.EnableCapture)
                {
                    CaptureCounter -= (bookProp.Step << 1);
                    if (CaptureCounter <= bookProp.Step)
                    {
                        resetCounterToolStripMenuItem_Click(this, null);
                    }
                    capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.Replace;
                    DoubleCapture();
                }
            }
        }

        /// <summary>
        /// Reshoots only the left image with the same counter rule as a double replace. LeftCapOnly
        /// makes the left completion skip camera 2 and add the second step itself; LeftCapError
        /// keeps the slave from being triggered in Network mode.
        /// </summary>
        private void leftReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (capThumb.books[0].Thumb.Count > 1)
            {
                if (capThumb.EnableCapture)
                {
                    CaptureCounter -= (bookProp.Step << 1);
                    if (CaptureCounter <= bookProp.Step)
                    {
                        resetCounterToolStripMenuItem_Click(this, null);
                    }
                    LeftCapError = true;
                    LeftCapOnly = true;
                    capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.Replace;
                    DoubleCapture();
                    
                }
            }
        }

        /// <summary>
        /// Reshoots only the right image; it needs two local cameras or Network mode. The counter
        /// goes back one step with a floor of Step + 1, e.g. Step 1 from 2 gives 1, raised to 2.
        /// RightCapError makes DoubleCapture skip the left shot.
        /// </summary>
        private void rightReplaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (capThumb.books[0].Thumb.Count > 1)
            {
                if (capThumb.EnableCapture)
                {
                    if ((CamCount > 1) || (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network))
                    {
                        CaptureCounter -= (bookProp.Step);
                        if (CaptureCounter <= (bookProp.Step + 1))
                        {
                            CaptureCounter = (bookProp.Step + 1);
                        }
                        RightCapError = true;
                        capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.Replace;
                        DoubleCapture();  
                    }
                }
            }
        }



        private void testCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TestCapture();
        }

        



        private void aboutRenteRoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Formats the registration and activation codes in groups of four; any exception while
            // reading them is swallowed and the About box shows empty codes.
            string actCode = "";
            string regCode = "";
            try
            {
                regCode = AddSpliter(Activation.Activation.Data.RegistrationCode, "-");
                actCode = AddSpliter(Activation.Activation.Data.ActivationCode, "-");
            }
            catch
            {
            }
            AboutBox ab = new AboutBox();
            ab.RegCode = regCode;
            ab.ActivateCode = actCode;
            ab.ShowDialog();
        }

        private void activationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ActivationSoftware();
        }

        private void deactivateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeactivationSoftware();
        }

        private void checkUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            UpdateVersion f = new UpdateVersion();
            f.ShowDialog();
        }

        private void onlineSupportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the address from the string table with the shell's default handler.
            string url = StringTable.Get(45520);
            System.Diagnostics.Process.Start(url);
        }
        private void liveViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Starts live view on camera 1, and in Network mode on the slave as well.
            cameraControl1.StartControl();
            cameraControl1.StartEvf();
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                masterControl.StartEvf();
            }
        }

        private void endLiveViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            cameraControl1.EndEvf();
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                masterControl.EndEvf();
            }
        }

        #region Camera1 Event

        private void cameraControl1_DeviceChange(object sender, EventArgs e)
        {
            // sender is the model name, or "No device" when the left camera is gone; the battery
            // and LCD panels and status line follow it.
            string cam = (string)sender;
            if (cam != "No device")
            {
                isCamLeft = true;
                lblCamLeft.Text = cam;
                batCamLeft.Enabled = true;
                camLCDLeft.SetEnable(true);
                pgBarLeft.Caption = "Camera Ready - Left";
            }
            else
            {
                isCamLeft = false;
                lblCamLeft.Text = "Don't have Left camera.";
                pgBarLeft.Caption = "Don't have Left camera.";
                batCamLeft.Enabled = false;
                camLCDLeft.SetEnable(false);

            }

        }

        private void cameraControl1_LoadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (!capThumb.EnableCapture)
            {
                // Set capture is false for first capture.
                capThumb.EnableCapture = false;
            }
            // In Network mode the first left progress event of a shot marks takeLeft; if the right
            // transfer has already started, liftup is forced false so SendSemi sends its pulses
            // even if an earlier call had set it true.
            if ((takeLeft == false) && (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network))
            {
                takeLeft = true;

                if (takeRight)
                {
                    if (liftup == true)
                    {
                        liftup = false;
                    }
                    SendSemi();
                }
            }

            pgBarLeft.Value = e.ProgressPercentage;
            pgBarLeft.Caption = "Processing : " + e.ProgressPercentage.ToString() + " %";
        }

        private void cameraControl1_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // The bar is shown at 100 and then reset to 0 for the next shot.
            pgBarLeft.Value = 100;
            pgBarLeft.Value = 0;
            string file;
            // Full path of the saved file, with backslashes turned into the platform separator.
            file = (cameraControl1.FileNameSave + cameraControl1.FileExension).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            System.IO.FileInfo file1 = new System.IO.FileInfo(file);
            pgBarLeft.Caption = file1.Name;
            // Local mode: a normal shot captions the page number, adds one Step and hands the file
            // to capThumb; a test shot only captions "Test".
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                if (isTest)
                {
                    picLeft.Caption = "Test";
                }
                else
                {
                    picLeft.Caption = capThumb.CurrentThumb.PageLeftNumber.ToString();
                    CaptureCounter += bookProp.Step;
                    capThumb.FileLeft = file;
                }            
                // With raw plus JPEG only a .CR2 file is rotated and shown. With instant rotation
                // the file is overwritten in place with JPEG data turned by RotateLeft quarter
                // turns.
                if(isRawJpegLeft)
                {
                    if (file1.Extension.ToUpper() == ".CR2")
                    {
                        if (bookProp.isInstantRotate)
                        {
                            Image img = System.Drawing.Image.FromFile(file);
                            img.RotateFlip(Int_RotateType(bookProp.RotateLeft));
                            img.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        picLeft.LoadImage(file);
                    }
                }
                else
                {
                    if (bookProp.isInstantRotate)
                    {
                        Image img = System.Drawing.Image.FromFile(file);
                        img.RotateFlip(Int_RotateType(bookProp.RotateLeft));
                        img.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    picLeft.LoadImage(file);
                }

                // The left half is marked done and any left error is cleared.
                LeftCap = true;
                LeftCapError = false;
                // With one camera in Local mode a normal pair is written now, using whatever the
                // right view holds, and capture is reopened; a running countdown starts the next
                // shot.
                int camCount = canon.CameraCount();
                if (camCount == 1)
                {
                    if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
                    {
                        if (!isTest)
                        {
                            capThumb.MarkLastThumb();
                            capThumb.SetThumb(picLeft.ImageBitmap, picRight.ImageBitmap);
                            isTest = false;
                        }
                        capThumb.EnableCapture = true;
                        if (timerBtn.UseTimer)
                        {
                            TimeCapture();
                        }
                    }
                    else
                    {
                        if (RightCap)
                        {
                            capThumb.EnableCapture = true;
                            if (timerBtn.UseTimer)
                            {
                                TimeCapture();
                            }
                        }
                    }
                }
                // With two local cameras the right camera is triggered from here, so its shot
                // starts only after the left file has arrived. takeRight is cleared so SendSemi
                // waits for the right progress, and RightCroped is cleared so the new right image
                // can be cropped.
                if (camCount == 2)
                {
                    if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
                    {
                        if (!LeftCapOnly)
                        {
                            takeRight = false;
                            
                            if (RightCroped)
                            {
                                RightCroped = false;
                            }
                            if (!isTest)
                            {
                                cameraControl2.TakePicture(capThumb.NameProp.Destination + capThumb.RightName);
                            }
                            else
                            {
                                cameraControl2.TakePicture("Test");
                            }
                        }
                    }
                    // A left-only replace adds the step the skipped right page would have added,
                    // so Step 1 moves the counter two places in all, then writes the pair and
                    // reopens capture.
                    if (LeftCapOnly)
                    {
                        CaptureCounter += bookProp.Step;
                        if (!isTest)
                        {
                            capThumb.MarkLastThumb();
                            capThumb.SetThumb(picLeft.ImageBitmap, picRight.ImageBitmap);
                        }
                        capThumb.EnableCapture = true;
                    }
                }
                LeftCapOnly = false;
            }


            // Network mode: the caption and counter were set in DoubleCapture, so this records the
            // file, shows the image and, when the slave's half is already done, finishes the test
            // or posts SetThumb.
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                
                if (isTest)
                {
                    picLeft.Caption = "Test";
                }
                else
                {
                    capThumb.FileLeft = file;
                }
                if (isRawJpegLeft)
                {
                    if (file1.Extension.ToUpper() == ".CR2")
                    {
                        if (bookProp.isInstantRotate)
                        {
                            Image img = System.Drawing.Image.FromFile(file);
                            img.RotateFlip(Int_RotateType(bookProp.RotateLeft));
                            img.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        picLeft.LoadImage(file);
                    }
                }
                else
                {
                    if (bookProp.isInstantRotate)
                    {
                        Image img = System.Drawing.Image.FromFile(file);
                        img.RotateFlip(Int_RotateType(bookProp.RotateLeft));
                        img.Save(file, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    picLeft.LoadImage(file);
                }
                LeftCap = true;
                LeftCapError = false;
                if (RightCap)
                {
                    logger.AddLog("setThumb capture thumbnail from Camera 1");
                    if (isTest)
                    {
                        isTest = false;
                        capThumb.EnableCapture = true;                        
                    }
                    else
                    {
                        this.BeginInvoke(new InvokeDelegate(SetThumb));
                    }
                }
            }
            // As soon as either view holds an image the crop items are enabled and the left crop
            // marks follow showMarker.
            if (picLeft.ImageBitmap != null || picRight.ImageBitmap != null)
            {
                cropAndCaptureToolStripMenuItem.Enabled = true;
                cropToolStripMenuItem.Enabled = true;
                picLeft.ShowCrop = showMarker;
                picLeft.ShowCropMark = showMarker;
            } 
        }

        /// <summary>
        /// Shows the countdown modally, centred on the form and shifted right by half the strip's
        /// width, e.g. Left 0, Width 1200, dialog 200 and strip 200 give x = 500 + 100 = 600. OK
        /// captures again and that pair's completion calls this again, so timed shots repeat until
        /// the dialog is cancelled, which switches the timer off.
        /// </summary>
        private void TimeCapture()
        {
            ft.TimerDelay = timerBtn.TimeValue;
            int x = (this.Left + ((this.Width >> 1) - (ft.Width >> 1))) + (capThumb.Width >> 1);
            int y = this.Top + ((this.Height >> 1) - (ft.Height >> 1));            
            ft.Location = new Point(x, y);
            ft.BringToFront();
            ft.TopMost = true;
            if (ft.ShowDialog() == DialogResult.OK)
            {
                DoubleCapture();
            }
            else
            {
                timerBtn.UseTimer = false;
            }
        }

        /// <summary>
        /// Only the low 16 bits of the quality value count: any value other than 0xFF0F there is
        /// treated as raw plus JPEG, so 0x0013FF0F gives false.
        /// </summary>
        private bool isRawAndJpeg(uint data)
        {
            bool ret = false;

            uint val = data & 0xffff;
            if (val != 0xFF0F)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }
        private void cameraControl1_Property_Changed(CameraProperties.CameraSettingProperties CamSetProp, CameraProperties.CaptureProperties CapProp, EventArgs e)
        {
            // The battery indicator and tooltip change only when the level differs; a level of
            // exactly 1 shows the low-battery alert and any other level clears it. The LCD panel
            // and raw flag follow every event.
            if (batCamLeft.BatteryLevel != CamSetProp.BatteryLevel)
            {
                batCamLeft.BatteryLevel = CamSetProp.BatteryLevel;
                toolTip.SetToolTip(batCamLeft, (CamSetProp.BatteryLevel.ToString() + " %"));
                if (batCamLeft.BatteryLevel == 1)
                {
                    picLeft.AlertCaption = "Battery Low!";
                    picLeft.ShowAlert = true;
                }
                else
                {
                    picLeft.ShowAlert = false;
                    picLeft.AlertCaption = "";
                }
            }

            camLCDLeft.CamSetProperty = CamSetProp;

            camLCDLeft.CaptureProperty = CapProp;
            if (isRawAndJpeg(CamSetProp.ImageQuality))
            {
                isRawJpegLeft = true;
            }
            else
            {
                isRawJpegLeft = false;
            }
        }

        private void cameraControl1_Property_Desc_Changed(CameraProperties.PropertyDescript propertyDesc, EventArgs e)
        {
            // Keeps the left camera's allowed values and passes them to its LCD panel.
            camLeftPropDesc = propertyDesc;
            camLCDLeft.CamPropDesc = camLeftPropDesc;
        }

        private void cameraControl1_DeviceError(object sender, EventArgs e)
        {
            // sender carries the error code. The left half is marked failed, takeLeft cleared and
            // capture reopened so the user can retry; the replace items stay disabled until the
            // next DoubleCapture enables them.
            int err = (int)sender;
            pgBarLeft.Caption = GetCaptureErrStr(err);
            picLeft.AlertMessage(pgBarLeft.Caption);
            LeftCapError = true;
            takeLeft = false;
            capThumb.EnableCapture = true;

            leftReplaceToolStripMenuItem.Enabled = false;
            rightReplaceToolStripMenuItem.Enabled = false;
        }

        private void cameraControl1_DeviceWarning(object sender, EventArgs e)
        {
        }

        private void cameraControl1_DeviceStatus(object sender, EventArgs e)
        {
            // sender is a status text from the left camera.
            pgBarLeft.Caption = (string)sender;
        }

        
        private void cameraControl1_DeviceEvfDataChanged(object sender, EventArgs e, Bitmap bmp)
        {
            try
            {
                // Live-view frames from camera 1; a failure to show one is reported in a message
                // box.
                picLeft.LoadImage(bmp);
                
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Loads an image from the path in sender; any error is ignored.
        /// </summary>
        private void leftLiveView(Object sender)
        {
            try
            {
                string s = (string)sender;
                picLeft.LoadImage(s);
            }
            catch
            {
            }
        }

        private void cameraControl1_DeviceEvfCompatible(object sender, EventArgs e)
        {
        }
        #endregion

        #region Camera2 Event
        private void cameraControl2_DeviceChange(object sender, EventArgs e)
        {
            // Only Local mode updates the right labels here; in Network mode
            // masterControl_CamInfoChanged owns them.
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                string cam = (string)sender;
                lblCamRight.Text = cam;
                if (cam != "No device")
                {
                    isCamRight = true;
                    lblCamRight.Text = cam;
                    batCamRight.Enabled = true;
                    camLCDRight.Enabled = true;
                    pgBarRight.Caption = "Camera Ready - Right";
                }
                else
                {
                    isCamRight = false;
                    lblCamRight.Text = "Don't have Right camera.";
                    pgBarRight.Caption = "Don't have Right camera.";
                    batCamRight.Enabled = false;
                    camLCDRight.Enabled = false;

                }
            }
        }

        

        /// <summary>
        /// Right file finished. Outside a test shot, this page's step is added and the thumb pair
        /// is written from both views. capThumb.EnableCapture is set again after the test branch.
        /// If loading throws, the error is logged, the crop markers are restored and capture is
        /// enabled again.
        /// </summary>
        private void cameraControl2_LoadCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            try
            {
                // Full path of the right file, with backslashes turned into the platform
                // separator.
                fileRight = (cameraControl2.FileNameSave + cameraControl2.FileExension).Replace('\\', System.IO.Path.DirectorySeparatorChar);
                System.IO.FileInfo file1 = new System.IO.FileInfo(fileRight);
                pgBarRight.Caption = file1.Name;
                RightCapError = false;
                pgBarRight.Value = 0;
                bool need = false;
                if (!isTest)
                {
                    CaptureCounter += bookProp.Step;
                    picRight.Caption = capThumb.CurrentThumb.PageRightNumber.ToString();
                    capThumb.FileRight = fileRight;
                    need = true;
                }
                else
                {
                    picRight.Caption = "Test";
                    isTest = false;
                }

                // With raw plus JPEG only a .CR2 file is rotated and shown; rotation uses
                // RotateRight and overwrites the file in place with JPEG data.
                if (isRawJpegRight)
                {
                    if (file1.Extension.ToUpper() == ".CR2")
                    {
                        if (bookProp.isInstantRotate)
                        {
                            Image img = Image.FromFile(fileRight);
                            img.RotateFlip(Int_RotateType(bookProp.RotateRight));
                            img.Save(fileRight, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }

                        picRight.LoadImage(fileRight);
                    }

                }
                else
                {
                    if (bookProp.isInstantRotate)
                    {
                        Image img = Image.FromFile(fileRight);
                        img.RotateFlip(Int_RotateType(bookProp.RotateRight));
                        img.Save(fileRight, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }

                    picRight.LoadImage(fileRight);
                }
                    // need is true only for a normal shot, so a test shot never adds a thumbnail.
                    if (need)
                    {
                        capThumb.MarkLastThumb();
                        capThumb.SetThumb(picLeft.ImageBitmap, picRight.ImageBitmap);
                    }
                    capThumb.EnableCapture = true;
                // The crop marks follow showMarker for the new right image.
                picRight.ShowCrop = showMarker;
                picRight.ShowCropMark = showMarker;
                // A running countdown chains the next timed shot.
                if (timerBtn.UseTimer)
                {
                    TimeCapture();
                }
            }
            catch (Exception ex)
            {
                picRight.ShowCrop = showMarker;
                picRight.ShowCropMark = showMarker;
                logger.AddLog(ex.ToString());
                capThumb.EnableCapture = true;
            }
        }

        private void cameraControl2_LoadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (!capThumb.EnableCapture)
            {
                // Set capture is false for first capture.
                capThumb.EnableCapture = false;
            }
            // Local mode: DoubleCapture and the left completion leave both take flags false, so
            // the first right progress event sets both and calls SendSemi, and the pulses go out
            // once per pair when the right camera starts transferring.
            if ((takeLeft == false) && (takeRight == false) && (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local))
            {
                takeLeft = true;
                takeRight = true;

                SendSemi();
            }
            pgBarRight.Value = e.ProgressPercentage;
            pgBarRight.Caption = "Processing : " + e.ProgressPercentage.ToString() + " %";
        }

        private void cameraControl2_Property_Changed(CameraProperties.CameraSettingProperties CamSetProp, CameraProperties.CaptureProperties CapProp, EventArgs e)
        {
            // Unlike the left handler, the battery level is written on every event and no alert is
            // shown.
            batCamRight.BatteryLevel = CamSetProp.BatteryLevel;
            camLCDRight.CamSetProperty = CamSetProp;
            camLCDRight.CaptureProperty = CapProp;
            if (isRawAndJpeg(CamSetProp.ImageQuality))
            {
                isRawJpegRight = true;
            }
            else
            {
                isRawJpegRight = false;
            }
        }

        private void cameraControl2_Property_Desc_Changed(CameraProperties.PropertyDescript propertyDesc, EventArgs e)
        {
            // Keeps the right camera's allowed values and passes them to its LCD panel.
            camRightPropDesc = propertyDesc;
            camLCDRight.CamPropDesc = camRightPropDesc;
        }

        private void cameraControl2_DeviceError(object sender, EventArgs e)
        {
            // Marks the right half failed, so the next DoubleCapture skips the left camera and
            // reshoots the right one only; capture is reopened and the replace items disabled.
            int err = (int)sender;
            pgBarRight.Caption = GetCaptureErrStr(err);
            picRight.AlertMessage(pgBarRight.Caption);
            RightCapError = true;
            takeRight = false;
            
            capThumb.EnableCapture = true;

            leftReplaceToolStripMenuItem.Enabled = false;
            rightReplaceToolStripMenuItem.Enabled = false;
        }

        private void cameraControl2_DeviceWarning(object sender, EventArgs e)
        {
        }

        private void cameraControl2_DeviceStatus(object sender, EventArgs e)
        {
            // sender is a status text from the right camera.
            pgBarRight.Caption = (string)sender;
        }

        private void cameraControl2_DeviceEvfCompatible(object sender, EventArgs e)
        {

        }

        private void cameraControl2_DeviceEvfDataChanged(object sender, EventArgs e, Bitmap bmp)
        {
        }
        #endregion

        #region Function_2
        /// <summary>
        /// Starts a pair, or only the right half after a right error. Before any shot it arms
        /// SendSemi through liftup, drops a pending Enter, re-arms the SetThumb guard and
        /// re-enables the replace items.
        /// </summary>
        private void DoubleCapture()
        {

            liftup = false;

            haveEnter = false;
            thumbseet = true;
            leftReplaceToolStripMenuItem.Enabled = true;
            rightReplaceToolStripMenuItem.Enabled = true;

            // Releases LCD focus so keys go back to capture commands.
            endFocus();
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                // Local mode shoots only the left camera here; the right camera is triggered by
                // cameraControl1_LoadCompleted. After a right error the left shot is skipped and
                // RightCapture shoots the right side alone.
                if (capThumb.EnableCapture)
                {
                    if ((isCamLeft == true) && (RightCapError == false))
                    {
                        capThumb.EnableCapture = false;
                        takeLeft = false;
                        takeRight = false;
                        LeftCap = false;
                        // After a left replace LeftCapError is set, so LeftCroped keeps its state;
                        // otherwise the new left image is marked as not yet cropped.
                        if (LeftCroped && !LeftCapError)
                        {
                            LeftCroped = false;
                        }
                        cameraControl1.TakePicture(capThumb.NameProp.Destination + capThumb.LeftName);
                    }
                    // RightCapture finds capture still enabled here, because the left branch needs
                    // RightCapError false and so did not close the gate.
                    if ((isCamRight == true) && (RightCapError == true))
                    {
                        takeRight = false;
                        RightCapture();
                    }

                }
            }

            // Network mode triggers both halves at once. A left and a right error together are
            // cleared so a full pair is retried; a right error alone skips the left shot and is
            // then cleared; a left error stops the slave shot. Each half sent adds one Step, so
            // Step 1 moves the counter from 1 to 3 for a full pair.
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                if (capThumb.EnableCapture)
                {
                    capThumb.EnableCapture = false;
                    if ((LeftCapError == true) && (RightCapError == true))
                    {
                        LeftCapError = false;
                        RightCapError = false;
                    }
                    if ((isCamLeft == true) && (RightCapError == false))
                    {
                        takeLeft = false;
                        LeftCap = false;
                        if (LeftCroped && !LeftCapError)
                        {
                            LeftCroped = false;
                        }
                        cameraControl1.TakePicture(capThumb.NameProp.Destination + capThumb.LeftName);

                        if (!isTest)
                        {
                            picLeft.Caption = capThumb.CurrentThumb.PageLeftNumber.ToString();
                        }
                        else
                        {
                            picLeft.Caption = "Test";
                        }
                        CaptureCounter += bookProp.Step;
                    }
                    if (RightCapError == true)
                    {
                        RightCapError = false;
                    }
                    if ((isCamRight == true) && (LeftCapError == false))
                    {
                        takeRight = false;
                        RightCap = false;
                        if (RightCroped)
                        {
                            RightCroped = false;
                        }
                        // The slave receives only the right file name;
                        // masterControl_Load_Completed later joins the returned name with the
                        // local Destination.
                        masterControl.SendCommand(MasterCommand.MasterCapture, "FILE:" + capThumb.RightName);
                        if (!isTest)
                        {
                            picRight.Caption = capThumb.CurrentThumb.PageRightNumber.ToString();

                        }
                        else
                        {
                            picRight.Caption = "Test";
                        }
                        CaptureCounter += bookProp.Step;
                    }

                }
            }
        }

        /// <summary>
        /// Shoots only the right side, closing the capture gate first and doing nothing if it is
        /// already closed. In Local mode camera 2 shoots when exactly two cameras are counted; in
        /// Network mode the slave command is sent.
        /// </summary>
        private void RightCapture()
        {
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                if (capThumb.EnableCapture)
                {
                    capThumb.EnableCapture = false;
                    if (canon.CameraCount() == 2)
                    {
                        if (RightCroped)
                        {
                            RightCroped = false;
                        }
                        cameraControl2.TakePicture(capThumb.NameProp.Destination+ capThumb.RightName);
                    }
                }
            }

            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                if (capThumb.EnableCapture)
                {
                    capThumb.EnableCapture = false;
                    RightCap = false;
                    if (RightCroped)
                    {
                        RightCroped = false;
                    }
                    masterControl.SendCommand(MasterCommand.MasterCapture, "FILE:" + capThumb.RightName);
                }
            }
        }

        /// <summary>
        /// Takes a test pair saved under "Test". With any local camera and no right error the left
        /// camera shoots and, with two local cameras, its completion triggers camera 2; otherwise
        /// RightCapture shoots the right side only. In Network mode the slave also shoots, as
        /// "FILE:test", unless a left error is set.
        /// </summary>
        private void TestCapture()
        {
            if (capThumb.EnableCapture)
            {
                if ((canon.CameraCount() > 0) && !RightCapError)
                {
                    capThumb.EnableCapture = false;
                    LeftCap = false;
                    isTest = true;
                    cameraControl1.TakePicture("Test");
                }
                else
                {
                    RightCapture();
                }
                if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
                {
                    if(!LeftCapError)
                    {
                        RightCap = false;
                        if (RightCroped)
                        {
                            RightCroped = false;
                        }
                        masterControl.SendCommand(MasterCommand.MasterCapture, "FILE:test");
                    }
                }

            }

        }


        #endregion

        /// <summary>
        /// Ignored while a connection attempt runs. From Local it shows Connecting and runs
        /// masterControl.Connect on a new thread; masterControl_SlaveConnected later switches to
        /// Network. From Network it disconnects if connected, returns to Local and restarts camera
        /// 2.
        /// </summary>
        private void cameraMode_Click(object sender, EventArgs e)
        {
            if (!cameraMode.IsConnecting)
            {
                switch (cameraMode.CameraModeSelected)
                {
                    case CameraSwitchMode.CameraMode.Local:
                        cameraMode.CameraModeSelected = CameraSwitchMode.CameraMode.Connecting;
                        cameraMode.IsConnecting = true;
                        pgBarRight.Caption = netProp.IP + " - Connecting";
                        masterControl.IPAddress = netProp.IP;
                        thConnect = new System.Threading.Thread(masterControl.Connect);
                        thConnect.Start();
                        break;
                    case CameraSwitchMode.CameraMode.Network:
                        if (masterControl.Connected)
                        {
                            masterControl.Disconnect();
                            cameraMode.CameraModeSelected = CameraSwitchMode.CameraMode.Local;
                        }
                        cameraControl2.StartControl();
                        invertCameraToolStripMenuItem.Enabled = true;
                        break;
                }
            }
        }

        private void masterControl_CamInfoChanged(object sender, EventArgs e)
        {
            // Slave events can arrive on another thread, so the handler re-posts itself to the UI
            // thread and returns.
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.CamInfo_Changed(masterControl_CamInfoChanged), sender, e);
                return;
            }
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                try
                {
                    // sender is the slave camera's model name; a name marks the right side present
                    // and reopens capture, a blank marks it absent and disables its panels.
                    string cam = (string)sender; // Camera model name

                    if (cam.Trim() != "")
                    {
                        
                        isCamRight = true;
                        cameraMode.CamConnected = false;
                        lblCamRight.Text = cam;
                        batCamRight.Enabled = true;
                        pgBarRight.Caption = "Device Connect.";
                        capThumb.EnableCapture = true;
                        camLCDRight.Enabled = true;
                    }
                    else
                    {
                        isCamRight = false;
                        cameraMode.CamConnected = true;
                        lblCamRight.Text = "Don't have device connection.";
                        pgBarRight.Caption = "Don't have device connection.";
                        batCamRight.Enabled = false;
                        camLCDRight.Enabled = false;
                        
                    }
                }
                catch(Exception ex)
                {
                   logger.AddLog(ex.ToString());
                }
            }
        }

        private void masterControl_CamStatusChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.CamStatus_Changed(masterControl_CamStatusChanged), sender, e);
                return;
            }
            try
            {
                // Shows the slave's status text on the right status line.
                pgBarRight.Caption = (string)sender;
            }
            catch (Exception ex)
            {
                logger.AddLog(ex.ToString());
            }

        }

        private void masterControl_CamSetChanged(CameraProperties.CameraSettingProperties CamSetProp, CameraProperties.CaptureProperties CapProp, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.CamSet_Changed(masterControl_CamSetChanged), CamSetProp, CapProp, e);
                return;
            }
            // Slave camera settings update the right raw flag, battery and LCD panel, but only
            // while in Network mode.
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                try
                {
                    if (isRawAndJpeg(CamSetProp.ImageQuality))
                    {
                        isRawJpegRight = true;
                    }
                    else
                    {
                        isRawJpegRight = false;
                    }
                    // Battery Level
                    batCamRight.BatteryLevel = CamSetProp.BatteryLevel;
                    camLCDRight.CamSetProperty = CamSetProp;
                    camLCDRight.CaptureProperty = CapProp;
                }
                catch(Exception ex)
                {
                    logger.AddLog(ex.ToString());
                }
            }
        }

        private void masterControl_Property_Desc_Changed(CameraProperties.PropertyDescript propertyDesc, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.PropertyDescChanged(masterControl_Property_Desc_Changed), propertyDesc, e);
                return;
            }
            try
            {
                // Keeps the slave camera's allowed values for the right LCD panel.
                camRightPropDesc = propertyDesc;
                camLCDRight.CamPropDesc = camRightPropDesc;
            }
            catch(Exception ex)
            {
                logger.AddLog(ex.ToString());
            }

        }

        private void masterControl_Load_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.LoadProgressChanged(masterControl_Load_ProgressChanged), sender, e);
                return;
            }
            if (!capThumb.EnableCapture)
            {
                // Set capture is false for first capture.
                capThumb.EnableCapture = false;
            }
            // The first slave progress event of a shot marks takeRight; if the left transfer has
            // already started, liftup is forced false and SendSemi sends its pulses, so they fire
            // when the second of the two transfers begins.
            if (takeRight == false)
            {
                takeRight = true;


                if (takeLeft)
                {
                    if (liftup == true)
                    {
                        liftup = false;
                    }
                    SendSemi();
                }
            }

            pgBarRight.Value = e.ProgressPercentage;
            pgBarRight.Caption = "Processing : " + e.ProgressPercentage.ToString() + " %";
        }

        /// <summary>
        /// The slave finished sending the right file. sender is its file name, joined to
        /// Destination, e.g. "D:\scan" and "p0002.jpg" give "D:\scan\p0002.jpg". The path is kept
        /// in frload and the view load is posted to loadRight.
        /// </summary>
        private void masterControl_Load_Completed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.LoadCompleted(masterControl_Load_Completed), sender, e);
                return;
            }
            pgBarRight.Value = 100;


            pgBarRight.Caption = "Progress DONE.";
            if (bookProp.Destination.Substring(bookProp.Destination.Length - 1) != "\\")
            {
                bookProp.Destination = bookProp.Destination + "\\";
            }
            string fr = (bookProp.Destination + (string)sender).Replace('\\', System.IO.Path.DirectorySeparatorChar);
            frload = fr;

            System.IO.FileInfo file1 = new System.IO.FileInfo(fr);
            pgBarRight.Caption = file1.Name;

            try
            {
                RightCapError = false;
                pgBarRight.Value = 0;
                if (isTest)
                {
                    picRight.Caption = "Test";
                }
                else if (thumbseet)
                {
                    // The file is recorded for the thumbnail only while the pair's SetThumb has
                    // not yet run.
                    picRight.Caption = capThumb.CurrentThumb.PageRightNumber.ToString();
                    capThumb.FileRight = fr;
                }
                // With raw plus JPEG only a .CR2 file is posted for display.
                if (isRawJpegRight)
                {
                    if (file1.Extension.ToUpper() == ".CR2")
                    {
                        this.BeginInvoke(new InvokeDelegate(loadRight));
                    }
                }
                else
                {
                    this.BeginInvoke(new InvokeDelegate(loadRight));
                }
            }
            catch
            {
                logger.AddLog("MasterControl - Load image error.");
            }

            // The right half is marked done; if the left half is already done this completion
            // finishes a test or posts SetThumb, otherwise the left completion will.
            RightCap = true;
            if (LeftCap)
            {
                if (isTest)
                {
                    isTest = false;
                    capThumb.EnableCapture = true;
                }
                else
                {
                    this.BeginInvoke(new InvokeDelegate(SetThumb));
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread after a slave file arrives: rotates the file in place when instant
        /// rotation is on, shows it and restores the crop marks; errors are logged with the marks
        /// still restored.
        /// </summary>
        private void loadRight()
        {


            logger.AddLog("Right section load RIGHT.");
            try
            {
                if(frload != "")
                {
                    if (bookProp.isInstantRotate)
                    {
                        Image img = System.Drawing.Image.FromFile(frload);
                        img.RotateFlip(Int_RotateType(bookProp.RotateRight));
                        img.Save(frload, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    picRight.LoadImage(frload);
                }
                picRight.ShowCrop = showMarker;
                picRight.ShowCropMark = showMarker;

            }
            catch (Exception ex)
            {
                picRight.ShowCrop = showMarker;
                picRight.ShowCropMark = showMarker;
                logger.AddLog(ex.ToString());
            }
            logger.AddLog("Progress complete.");
        }

        /// <summary>
        /// Writes the captured pair as the newest thumbnail once per DoubleCapture, reopens capture
        /// and chains a timed shot. Both network completions can post it, and the thumbseet guard
        /// lets only the first one act; errors are logged.
        /// </summary>
        private void SetThumb()
        {
            try
            {
                if (thumbseet)
                {
                    thumbseet = false;
                    if (!isTest)
                    {
                        capThumb.MarkLastThumb();
                        capThumb.SetThumb(picLeft.ImageBitmap, picRight.ImageBitmap);
                    }
                    capThumb.EnableCapture = true;

                    if (timerBtn.UseTimer)
                    {
                        TimeCapture();
                    }

                }
                
            }
            catch (Exception ex)
            {
                 logger.AddLog(ex.ToString());
            }
        }

        private void masterControl_SlaveCaptureError(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.Slave_CaptureError(masterControl_SlaveCaptureError), sender, e);
                return;
            }
            // Same handling as a local right error, plus a log entry, so the next DoubleCapture
            // reshoots only the right side.
            int err = (int)sender;
            pgBarRight.Caption = GetCaptureErrStr(err);
            picRight.AlertMessage(pgBarRight.Caption);
            RightCapError = true;
            takeRight = false;

            capThumb.EnableCapture = true;

            leftReplaceToolStripMenuItem.Enabled = false;
            rightReplaceToolStripMenuItem.Enabled = false;
            logger.AddLog("Master control RIGHT error : " + pgBarRight.Caption);
        }

        private void masterControl_SlaveConnected(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.Slave_Connected(masterControl_SlaveConnected), sender, e);
                return;
            }
            // Switches to Network mode; camera inversion is disabled because it only swaps the two
            // local devices.
            pgBarRight.Caption = "Connected.";
            camLCDRight.Enabled = true;
            cameraMode.CameraModeSelected = CameraSwitchMode.CameraMode.Network;
            invertCameraToolStripMenuItem.Enabled = false;
            cameraMode.IsConnecting = false;
            logger.AddLog(pgBarRight.Caption);

        }

        private void masterControl_SlaveDisconnected(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.Slave_Disconnected(masterControl_SlaveDisconnected), sender, e);
                return;
            }
            try
            {
                // Returns to Local mode and marks the right side as having no device; inversion is
                // available again.
                cameraMode.CameraModeSelected = CameraSwitchMode.CameraMode.Local;
                cameraMode.IsConnecting = false;
                pgBarRight.Caption = "Disconnect.";
                batCamRight.Enabled = false;
                lblCamRight.Text = "Don't have device connection.";
                pgBarRight.Caption = "Don't have device connection.";
                camLCDRight.Enabled = false;
                invertCameraToolStripMenuItem.Enabled = true;
            }
            catch(Exception ex)
            {
                logger.AddLog(ex.Message);
            }
        }

        private void masterControl_EvfLoad_Completed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new TCPConnect.Master.MasterControl.EvfLoadCompleted(masterControl_EvfLoad_Completed), sender, e);
                return;
            }
             // sender is the path of a live-view image from the slave, shown in the right view.
             picRight.Caption =  "";
            picRight.LoadImage((string)sender);

        }

        private void masterControl_CamEvfChanged(object sender, EventArgs e)
        {
            // Stores the slave's live-view state and posts Live to the UI thread; a failure to
            // post, such as before the window handle exists, is logged.
            liveRight = (bool)sender;
            try
            {
                this.BeginInvoke(new InvokeDelegate(Live));
            }
            catch (Exception e1)
            {
                logger.AddLog(e1.Message);
            }
        }

        private void masterControl_Logger(string message, string value)
        {
            // Forwards slave log entries to the shared log.
            logger.AddLog(message, value);
        }

        private void Live()
        {
        }

        /// <summary>
        /// Writes a setting chosen on the left LCD panel: both controls are closed, camera 1 is
        /// restarted and the property ID and value are sent to it.
        /// </summary>
        private void camLCDLeft_Property_Changed(uint PropertyID, uint data)
        {
            cameraControl1.CloseControl();
            cameraControl2.CloseControl();

            cameraControl1.StartControl();
            cameraControl1.SetProperty(PropertyID, data);
        }

        /// <summary>
        /// Right LCD setting: in Local mode it goes to camera 2 directly; in Network mode it is
        /// sent as text, e.g. ID 1024 with value 3 gives "PROPERTYID:1024, DATA:3".
        /// </summary>
        private void camLCDRight_Property_Changed(uint PropertyID, uint data)
        {
            cameraControl1.CloseControl();
            cameraControl2.CloseControl();
            cameraControl2.StartControl();
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
            {
                cameraControl2.SetProperty(PropertyID, data);
            }
            if (cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
            {
                string cmd = "PROPERTYID:" + PropertyID.ToString() + ", DATA:" + data.ToString();
                masterControl.SendCommand(MasterCommand.MasterSetCameraSet, cmd);
            }
        }

        /// <summary>
        /// Focus on one LCD panel takes it from the other panel and the thumbnail strip, so arrow
        /// keys and the wheel change one camera only.
        /// </summary>
        private void camLCDLeft_Is_Focused(CameraLCD.ItemFocused focus)
        {
            camLCDRight.IsSelected = false;
            capThumb.Selected = false;
        }

        private void camLCDRight_Is_Focused(CameraLCD.ItemFocused focus)
        {
            camLCDLeft.IsSelected = false;
            capThumb.Selected = false;
        }

        /// <summary>
        /// Only the sign of Delta counts, so each wheel event moves the focused setting by one step
        /// whatever the notch size.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (e.Delta < 0)
            {
                if (camLCDLeft.IsSelected)
                {
                    camLCDLeft.ChangeParameter(-1);
                }
                if (camLCDRight.IsSelected)
                {
                    camLCDRight.ChangeParameter(-1);
                }
            }
            if (e.Delta > 0)
            {
                if (camLCDLeft.IsSelected)
                {
                    camLCDLeft.ChangeParameter(1);
                }
                if (camLCDRight.IsSelected)
                {
                    camLCDRight.ChangeParameter(1);
                }
            }
        }

        /// <summary>
        /// Keeps replace and insert exclusive: an active insert is toggled off through its click
        /// handler, then CapMode becomes Replace if the replace toggle is selected, or New if
        /// neither is.
        /// </summary>
        private void replace_cmd()
        {
            if (tgBtnInsert.Selected)
            {
                tgBtnInsert_Click(this, null);
            }
            if (tgBtnReplace.Selected)
            {
                tgBtnInsert.Selected = false;
                capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.Replace;
            }
            else
            {
                if (!tgBtnInsert.Selected)
                {
                    capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
                }
            }
        }

        /// <summary>
        /// Mirror of replace_cmd for insert: an active replace is toggled off first, then CapMode
        /// becomes Insert, or New if neither is selected.
        /// </summary>
        private void insert_cmd()
        {
            if (tgBtnReplace.Selected)
            {
                tgBtnReplace_Click(this, null);
            }
            if (tgBtnInsert.Selected)
            {
                tgBtnReplace.Selected = false;
                capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.Insert;
            }
            else
            {
                if (!tgBtnReplace.Selected)
                {
                    capThumb.CapMode = ThumbPagesControl.CaptureThumb.CaptureMode.New;
                }
            }
        }

        /// <summary>
        /// Edits the current book in Setting mode. On OK the destination gets its trailing
        /// backslash, naming and the slave's local folder are refreshed, orientation is reapplied,
        /// and the book is passed to UpdateAt(0, …) on a CaptureControl that has just loaded the
        /// saved settings.
        /// </summary>
        private void captureSettingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormStartup f = new FormStartup();
            f.bookProp = bookProp;
            f.ModeSelect = FormStartup.OperateMode.Setting;
            if(f.ShowDialog() == DialogResult.OK)
            {
                bookProp = f.bookProp;
                string sf = bookProp.Destination;
                if (sf.Substring(sf.Length - 1, 1) != "\\")
                {
                    bookProp.Destination += "\\";
                }
                CloneNamePropToThumb(bookProp);
                masterControl.LocalFolder = bookProp.Destination;

                SetDisplayOrientation();
                CaptureControl xc = new CaptureControl();
                xc.LoadSetting();
                xc.UpdateAt(0, bookProp);
            }
        }

        private void bookInfomationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the book metadata editor on the current book; its result is not used here.
            FormStartup f = new FormStartup();
            f.ModeSelect = FormStartup.OperateMode.Metadata;
            f.bookProp = bookProp;
            f.ShowDialog();
        }

        private void slaveConnectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RenteRo.Dialog.FormNetwork f = new RenteRo.Dialog.FormNetwork();
            f.netProp = netProp;
            // On OK the new network settings are kept and saved at once.
            if (f.ShowDialog() == DialogResult.OK)
            {
                netProp = f.netProp;
                SaveSetting();
            }
            f.Dispose();
        }

        private void SaveSetting()
        {
            // Saves through a fresh CaptureControl whose network property is the only one set
            // here.
            CaptureControl f = new CaptureControl();
            f.networkProperty = netProp;
            f.SaveSetting();
        }

        /// <summary>
        /// Turns an image file and overwrites it as JPEG, releasing the image afterwards.
        /// </summary>
        private void RotateSave(string Filename, System.Drawing.RotateFlipType rotate)
        {
            System.Drawing.Image img = System.Drawing.Image.FromFile(Filename);
            img.RotateFlip(rotate);
            img.Save(Filename, System.Drawing.Imaging.ImageFormat.Jpeg);
            img.Dispose();
        }

        private void insertCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tgBtnInsert_Click(sender, null);
        }

        private void replaceCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tgBtnReplace_Click(sender, null);
        }



        private void picLeft_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void picLeft_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {

        }

        private void picRight_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {

        }

        private void picRight_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void capThumb_AddBooks(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returning to New after an insert reloads the views from the last inserted thumbnail,
        /// including file names and status captions; Insert and Replace run insert_cmd and
        /// replace_cmd, which deselect the other toggle.
        /// </summary>
        private void capThumb_CaptureModeChanged(ThumbPagesControl.CaptureThumb.CaptureMode mode, EventArgs e)
        {
            switch (mode)
            {
                case ThumbPagesControl.CaptureThumb.CaptureMode.New:
                    if (insertMode)
                    {
                        int ind = capThumb.LastInsertThumbIndex;
                        picLeft.FileName = capThumb.books[0].Thumb[ind].FileLeft;
                        picRight.FileName = capThumb.books[0].Thumb[ind].FileRight;
                        pgBarLeft.Caption = capThumb.books[0].Thumb[ind].FileLeftName;
                        pgBarRight.Caption = capThumb.books[0].Thumb[ind].FileRightName;
                        insertMode = false;
                    }
                    tgBtnReplace.Selected = false;
                    tgBtnInsert.Selected = false;
                    break;
                case ThumbPagesControl.CaptureThumb.CaptureMode.Insert:
                        insertMode = true;
                        insert_cmd();
                    break;
                case ThumbPagesControl.CaptureThumb.CaptureMode.Replace:
                        replace_cmd();
                    break;
            }
        }

        private void capThumb_CommandBookRename(object sender, EventArgs e, int index)
        {

        }

        private void capThumb_CommandSetting(object sender, EventArgs e, int index)
        {

        }

        /// <summary>
        /// sender is the chosen thumbnail. Each side with a file name loads Destination plus that
        /// name and shows its page number; a side without one is cleared. Crop items are enabled
        /// when either view has an image.
        /// </summary>
        private void capThumb_ItemSelected(object sender, EventArgs e)
        {
            ThumbPagesControl.dThumb thumb = (ThumbPagesControl.dThumb)sender;
            if (thumb.FileLeftName != "")
            {
                picLeft.Caption = thumb.PageLeftNumber.ToString();
                pgBarLeft.Caption = thumb.FileLeftName;
                picLeft.LoadImage(@bookProp.Destination + thumb.FileLeftName);
            }
            else
            {
                picLeft.ClearImage = true;
            }
            if (thumb.FileRightName != "")
            {
                picRight.Caption = thumb.PageRightNumber.ToString();
                pgBarRight.Caption = thumb.FileRightName;
                picRight.LoadImage(@bookProp.Destination + thumb.FileRightName);
            }
            else
            {
                picRight.ClearImage = true;
            }
            if ((picLeft.ImageBitmap != null) || (picRight.ImageBitmap != null))
            {
                cropAndCaptureToolStripMenuItem.Enabled = true;
                cropToolStripMenuItem.Enabled = true;
            } 
        }

        private void capThumb_LoadCompleted(object sender, EventArgs e)
        {

        }

        private void capThumb_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void capThumb_LoadStart(object sender, EventArgs e, int index)
        {

        }

        private void capThumb_RemoveBooks(object sender, EventArgs e, int index)
        {

        }

        /// <summary>
        /// Runs on capThumb's CaptureEnabled event. The replace and insert items are enabled when
        /// book 0 has thumbnails and disabled when it has none; the replace toggle's Enabled
        /// mirrors the items, so it shows whether a change is needed. A pending Enter starts
        /// tmReEnter.
        /// </summary>
        private void capThumb_CaptureEnabled(object sender, EventArgs e)
        {
            bool value = (bool)sender;
            if (capThumb.books[0].Thumb.Count > 0)
            {
                if (!tgBtnReplace.Enabled)
                {
                    replaceCaptureToolStripMenuItem.Enabled = true;
                    insertCaptureToolStripMenuItem.Enabled = true;
                }
            }
            else
            {
                if (tgBtnReplace.Enabled)
                {
                    replaceCaptureToolStripMenuItem.Enabled = false;
                    insertCaptureToolStripMenuItem.Enabled = false;
                }
            }

            if (haveEnter)
            {
                tmReEnter.Enabled = true;
            }
        }

        /// <summary>
        /// Needs capture allowed on the current thumbnail and at least two thumbnails; the toggle
        /// flips and replace_cmd applies the new state.
        /// </summary>
        private void tgBtnReplace_Click(object sender, EventArgs e)
        {
            if (capThumb.CurrentThumb.EnableCapture && capThumb.books[0].Thumb.Count > 1)
            {
                capThumb.Selected = true;

                tgBtnReplace.Selected = !tgBtnReplace.Selected;
                replace_cmd();
            }
        }

        private void tgBtnInsert_Click(object sender, EventArgs e)
        {
            if (capThumb.CurrentThumb.EnableCapture && capThumb.books[0].Thumb.Count > 1)
            {
                capThumb.Selected = true;
                tgBtnInsert.Selected = !tgBtnInsert.Selected;
                insert_cmd();
            }
        }

        /// <summary>
        /// Keeps ticking while capture is busy and captures once it opens; if haveEnter was cleared
        /// meanwhile, nothing is shot.
        /// </summary>
        private void tmReEnter_Tick(object sender, EventArgs e)
        {
            if (haveEnter)
            {
                if (capThumb.EnableCapture)
                {
                    tmReEnter.Enabled = false;
                    DoubleCapture();
                }
            }
            
        }

        /// <summary>
        /// Works only while the item is Available, which ProcessCmdKey's key sequence brings about.
        /// Both take flags are set and liftup cleared, so SendSemi sends its SCROLL pulses at once.
        /// </summary>
        private void liftUpVShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (liftUpVShapeToolStripMenuItem.Available)
            {
                takeLeft = true;
                takeRight = true;

                liftup = false;
                SendSemi();
            }
        }

        /// <summary>
        /// Sets both take flags and liftup, so SendSemiCap sends its CAPITAL pulses at once.
        /// </summary>
        private void liftDownVShapeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (liftDownVShapeToolStripMenuItem.Available)
            {
                takeLeft = true;
                takeRight = true;

                liftup = true;
                SendSemiCap();
            }
        }

        /// <summary>
        /// Mirror of SendSemi: six CAPITAL presses 75 ms apart, only while liftup is true and both
        /// take flags are set; it clears the flags and sets liftup false either way.
        /// </summary>
        private void SendSemiCap()
        {
            if (liftup)
            {
                if (takeLeft && takeRight)
                {
                    takeLeft = false;
                    takeRight = false;

                    for (int i = 0; i < 6; i++)
                    {
                        kb.SendKeyboard(KeyboardSemi.Keybs.CAPITAL);
                        System.Threading.Thread.Sleep(75);
                    }

                }
                liftup = false;
            }
        }

        /// <summary>
        /// Red, solid, 2-pixel centred crop frames on both views.
        /// </summary>
        private void SetMarker()
        {
            picLeft.CropCenter = true;
            picLeft.CropColor = Color.Red;
            picLeft.CropDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            picLeft.CropLineWidth = 2f;
            picRight.CropCenter = true;
            picRight.CropColor = Color.Red;
            picRight.CropDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            picRight.CropLineWidth = 2f;
        }

        /// <summary>
        /// The single and linked marker items are exclusive. Clicking a checked item switches
        /// markers off; clicking an unchecked one checks it, unchecks the other and sets showMarker
        /// true, because inside that branch the condition always holds.
        /// </summary>
        private void showMarkerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showMarkerToolStripMenuItem.Checked)
            {
                showMarkerToolStripMenuItem.Checked = false;
                showMarker = false;
            }
            else
            {
                if (showMarkerLRToolStripMenuItem.Checked || ((!showMarkerToolStripMenuItem.Checked) && !showMarkerLRToolStripMenuItem.Checked))
                {
                    showMarkerToolStripMenuItem.Checked = true;
                    showMarkerLRToolStripMenuItem.Checked = false;
                    showMarker = true;
                }
            }
            SetMarker();
            picLeft.ShowCrop = showMarker;
            picRight.ShowCrop = showMarker;

        }

        /// <summary>
        /// Same for the linked item; while it is checked the crop-point handlers copy crop sizes
        /// between the views.
        /// </summary>
        private void showMarkerLRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (showMarkerLRToolStripMenuItem.Checked)
            {
                showMarkerLRToolStripMenuItem.Checked = false;
                showMarker = false;
            }
            else
            {
                if (showMarkerToolStripMenuItem.Checked || ((!showMarkerToolStripMenuItem.Checked) && !showMarkerLRToolStripMenuItem.Checked))
                {
                    showMarkerLRToolStripMenuItem.Checked = true;
                    showMarkerToolStripMenuItem.Checked = false;
                    showMarker = true;
                }
            }
            SetMarker();
            picLeft.ShowCrop = showMarker;
            picRight.ShowCrop = showMarker;
        }

        /// <summary>
        /// The magnifier needs the fit view, so a zoomed view returns to fit first, which also
        /// opens the zoom dialog; the right view copies the left view's magnifier state.
        /// </summary>
        private void showMagnifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showMagnifyToolStripMenuItem.Checked = !showMagnifyToolStripMenuItem.Checked;
            if (picLeft.ViewMode != PictureControl.PicViewControl.ViewType.FitPage)
            {
                fitToolStripMenuItem_Click(this, null);
            }
            picLeft.ShowMagnify = showMagnifyToolStripMenuItem.Checked;
            picRight.ShowMagnify = picLeft.ShowMagnify;
        }

        /// <summary>
        /// With linked markers only the crop width and height are copied to the right view, not its
        /// position.
        /// </summary>
        private void picLeft_CropPointChange(object sender, EventArgs e)
        {
            if (showMarkerLRToolStripMenuItem.Checked)
            {
                picRight.CropWidth = picLeft.CropWidth;
                picRight.CropHeight = picLeft.CropHeight;
                picRight.ShowCrop = showMarker;
            }
        }

        private void picRight_CropPointChange(object sender, EventArgs e)
        {
            if (showMarkerLRToolStripMenuItem.Checked)
            {
                picLeft.CropWidth = picRight.CropWidth;
                picLeft.CropHeight = picRight.CropHeight;
                picLeft.ShowCrop = showMarker;
            }
        }

        /// <summary>
        /// Zooms both views. 0 means fit page: the ladder index resets, marks can move together and
        /// the fit item shows the resulting percent, e.g. "Fit (37%)". Other values close the
        /// magnifier, stop marks moving together and set zoomStack to the matching ladder index; a
        /// value not in zoomStep leaves zoomStack as it was.
        /// </summary>
        private void ZoomTo(int percent, Object sender)
        {
            zoomPercent = percent;
            if (percent == 0)
            {
                zoomStack = 0;
                picLeft.ViewDisplay(PictureControl.PicViewControl.ViewType.FitPage);
                picRight.ViewDisplay(PictureControl.PicViewControl.ViewType.FitPage);
                picLeft.CanMoveAllMark = true;
                picRight.CanMoveAllMark = true;
                fitToolStripMenuItem.Text = "Fit (" + ((int)picLeft.ZoomPercent).ToString() + "%)";
            }
            else
            {
                if (showMagnifyToolStripMenuItem.Checked)
                {
                    showMagnifyToolStripMenuItem_Click(this, null);
                }
                picLeft.CanMoveAllMark = false;
                picRight.CanMoveAllMark = false;
                for (int i = 0; i < zoomStep.Length; i++)
                {
                    if (zoomStep[i] == percent)
                    {
                        zoomStack = i;
                    }
                }
                picLeft.ZoomToPercent(percent);
                picRight.ZoomToPercent(percent);
                picLeft.ViewDisplay(PictureControl.PicViewControl.ViewType.ZoomPercent);
                picRight.ViewDisplay(PictureControl.PicViewControl.ViewType.ZoomPercent);
            }
            zoomSelect(percent);
            // A modal dialog follows each zoom: OK zooms in and Abort zooms out, each calling back
            // here and showing the dialog again, so repeated steps nest until another result
            // closes it.
            FormPercent f = new FormPercent();
            int x = (this.Left + ((this.Width >> 1) - (f.Width >> 1))) + (capThumb.Width >> 1);
            int y = this.Top + ((this.Height >> 1) - (f.Height >> 1));
            f.Location = new Point(x, y);
            f.BringToFront();
            f.TopMost = true;
            f.Percent = percent;
            DialogResult r = f.ShowDialog();
            if (r == DialogResult.OK)
            {
                zoomInToolStripMenuItem_Click(this, null);
            }
            if (r == DialogResult.Abort)
            {
                zoomOutToolStripMenuItem_Click(this, null);
            }


        }

        /// <summary>
        /// Unchecks every zoom item, then checks the one matching percent; a percent not listed
        /// leaves none checked.
        /// </summary>
        private void zoomSelect(int percent)
        {
            bool flag = false;
            fitToolStripMenuItem.Checked = flag;
            zoom25.Checked = flag;
            zoom50.Checked = flag;
            zoom75.Checked = flag;
            zoom100.Checked = flag;
            zoom150.Checked = flag;
            zoom200.Checked = flag;
            zoom300.Checked = flag;
            zoom400.Checked = flag;
            zoom500.Checked = flag;
            switch (percent)
            {
                case 0:
                    fitToolStripMenuItem.Checked = true;
                    break;
                case 25:
                    zoom25.Checked = true;
                    break;
                case 50:
                    zoom50.Checked = true;
                    break;
                case 75:
                    zoom75.Checked = true;
                    break;
                case 100:
                    zoom100.Checked = true;
                    break;
                case 150:
                    zoom150.Checked = true;
                    break;
                case 200:
                    zoom200.Checked = true;
                    break;
                case 300:
                    zoom300.Checked = true;
                    break;
                case 400:
                    zoom400.Checked = true;
                    break;
                case 500:
                    zoom500.Checked = true;
                    break;
            }

        }

        /// <summary>
        /// Steps one rung up the ladder, e.g. index 4 (100%) to 5 (150%); at 500% only the enable
        /// state is refreshed.
        /// </summary>
        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zoomStack < zoomStep.Length - 1)
            {
                zoomStack++;
                ZoomTo(zoomStep[zoomStack], null);
            }
            zoomInOutActive();
        }

        /// <summary>
        /// Steps one rung down; from 25% it goes to fit page, and at fit page only the enable state
        /// is refreshed.
        /// </summary>
        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (zoomStack > 0)
            {
                zoomStack--;
                ZoomTo(zoomStep[zoomStack], null);
            }
            zoomInOutActive();
        }

        /// <summary>
        /// Greys out zoom out at fit page and zoom in at 500%.
        /// </summary>
        private void zoomInOutActive()
        {

            zoomOutToolStripMenuItem.Enabled = zoomStack == 0 ? false : true;
            zoomInToolStripMenuItem.Enabled = zoomStack == zoomStep.Length - 1 ? false : true;
        }

        #region Zoom Click
        private void zoom25_Click(object sender, EventArgs e)
        {

            ZoomTo(25, sender);

        }

        private void zoom50_Click(object sender, EventArgs e)
        {
            ZoomTo(50, sender);
        }

        private void zoom75_Click(object sender, EventArgs e)
        {
            ZoomTo(75, sender);
        }

        private void zoom100_Click(object sender, EventArgs e)
        {
            ZoomTo(100, sender);
        }


        private void zoom150_Click(object sender, EventArgs e)
        {
            ZoomTo(150, sender);
        }

        private void zoom200_Click(object sender, EventArgs e)
        {
            ZoomTo(200, sender);
        }


        private void zoom300_Click(object sender, EventArgs e)
        {
            ZoomTo(300, sender);
        }

        private void zoom400_Click(object sender, EventArgs e)
        {
            ZoomTo(400, sender);
        }

        private void zoom500_Click(object sender, EventArgs e)
        {
            ZoomTo(500, sender);
        }

        private void fitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ZoomTo(0, sender);
        }
        #endregion

        /// <summary>
        /// Requests a crop of the current pair by clearing Cropping, attaches the worker handlers
        /// and starts the shared worker.
        /// </summary>
        private void cropToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Cropping = false;

            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);
            
            bw.RunWorkerAsync();
        }

        void bw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Runs on the worker's thread. The crop needs the sides in use free of errors: one local
        /// camera needs no left error, while two local cameras or the slave need no error on either
        /// side and a right camera present.
        /// </summary>
        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            
            if (Cropping == false)
            {
                bool doing = false;
                if(cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Local)
                {
                    if((CamCount == 1) && !LeftCapError)
                    {
                        doing = true;
                    }
                    if((CamCount == 2) && !LeftCapError && !RightCapError  && isCamRight)
                    {
                        doing = true;
                    }
                }
                if(cameraMode.CameraModeSelected == CameraSwitchMode.CameraMode.Network)
                {
                    if(!LeftCapError && !RightCapError  && isCamRight)
                    {
                        doing = true;
                    }
                }
                if (doing)
                {
                    RunCrop();
                }
            }
        }

        /// <summary>
        /// After the worker finishes, a crop-and-capture request is consumed and the next pair is
        /// shot.
        /// </summary>
        void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (_cropshoot)
            {
                _cropshoot = false;
                DoubleCapture();
            }
        }
        /// <summary>
        /// Crops each view that holds an uncropped image, saves the result as JPEG and updates the
        /// newest thumbnail. With markers hidden it asks instead, and Yes toggles the linked marker
        /// item.
        /// </summary>
        private void RunCrop()
        {
            Cropping = true;
            
            if (showMarker)
            {
                string fLeft = "";
                string fRight = "";
                
                // The capture gate is closed while a side is cropped.
                if ((picLeft.ImageBitmap != null) && (LeftCroped == false))
                {
                    capThumb.EnableCapture = false;
                    System.IO.FileInfo ff = new System.IO.FileInfo(picLeft.FileName);
                    picLeft.StatusCaption = "Cropping...";
                    picLeft.ShowStatus = true;
                    // Raw files are cropped from the full raw image: the view's crop rectangle is
                    // scaled by raw width over view width, e.g. 5000 over 1250 gives 4, so (100,
                    // 50, 400, 600) becomes (400, 200, 1600, 2400). The result is shown and saved
                    // beside the raw file under a .jpg name.
                    if(ff.Extension.ToUpper() == ".CR2" || ff.Extension.ToUpper() == ".CRW")
                    {
                        fLeft = picLeft.FileName;
                        
                        CanonSDK.RAW.RAWtoBMP raw = new CanonSDK.RAW.RAWtoBMP();
                        Bitmap bmpLeft = raw.LoadBitmap(picLeft.FileName, EdsImageSource.RAWFullView);
                        float pCrLeft = (float)bmpLeft.Width / (float)picLeft.ImageBitmap.Width;
                        System.Drawing.Rectangle rCrLeft = picLeft.CropRectSrc;
                        rCrLeft.X = (int)(rCrLeft.X * pCrLeft);
                        rCrLeft.Y = (int)(rCrLeft.Y * pCrLeft);
                        rCrLeft.Width = (int)(rCrLeft.Width * pCrLeft);
                        rCrLeft.Height = (int)(rCrLeft.Height * pCrLeft);
                        Process.Imaging.Filters.Crop cropL = new Process.Imaging.Filters.Crop(rCrLeft);
                        Bitmap imgL = cropL.Apply(bmpLeft);
                        bmpLeft.Dispose();
                        picLeft.ShowCropMark = false;
                        picLeft.LoadImage(imgL);
                        fLeft = cr2jpg(fLeft);
                        SaveCrop(imgL, fLeft);
                        imgL.Dispose();
                        LeftCroped = true;
                    }
                    else
                    {
                        // Other files are cropped from the view's bitmap and saved under the same
                        // path, because cr2jpg leaves non-raw names unchanged.
                        Process.Imaging.Filters.Crop cLeft = new Process.Imaging.Filters.Crop(picLeft.CropRectSrc);
                        fLeft = picLeft.FileName;
                        Bitmap bmLeft = cLeft.Apply(picLeft.ImageBitmap);
                        picLeft.ShowCropMark = false;
                        picLeft.LoadImage(bmLeft);
                        fLeft = cr2jpg(fLeft);
                        SaveCrop(bmLeft, fLeft);
                        bmLeft.Dispose();
                        LeftCroped = true;
                    }

                    picLeft.StatusCaption = "";
                    picLeft.ShowStatus = false;
                    // With no right image the left crop reopens capture itself.
                    if (picRight.ImageBitmap == null)
                    {
                        capThumb.EnableCapture = true;
                    }
                }
                if ((picRight.ImageBitmap != null) && (RightCroped == false))
                {
                    capThumb.EnableCapture = false;
                    System.IO.FileInfo ff1 = new System.IO.FileInfo(picRight.FileName);
                    picRight.StatusCaption = "Cropping...";
                    picRight.ShowStatus = true;
                    
                    if (ff1.Extension.ToUpper() == ".CR2" || ff1.Extension.ToUpper() == ".CRW")
                    {
                        fRight = picRight.FileName;
                        CanonSDK.RAW.RAWtoBMP raw = new CanonSDK.RAW.RAWtoBMP();
                        Bitmap bmpRight = raw.LoadBitmap(picRight.FileName, EdsImageSource.RAWFullView);
                        float pCrRgt = (float)bmpRight.Width / (float)picRight.ImageBitmap.Width;
                        System.Drawing.Rectangle rCrRgt = picRight.CropRectSrc;
                        rCrRgt.X = (int)(rCrRgt.X * pCrRgt);
                        rCrRgt.Y = (int)(rCrRgt.Y * pCrRgt);
                        rCrRgt.Width = (int)(rCrRgt.Width * pCrRgt);
                        rCrRgt.Height = (int)(rCrRgt.Height * pCrRgt);
                        Process.Imaging.Filters.Crop cropR = new Process.Imaging.Filters.Crop(rCrRgt);
                        Bitmap imgR = cropR.Apply(bmpRight);
                        bmpRight.Dispose();
                        picRight.ShowCropMark = false;
                        picRight.LoadImage(imgR);
                        fRight = cr2jpg(fRight);
                        SaveCrop(imgR, fRight);
                        imgR.Dispose();
                        RightCroped = true;
                    }
                    else
                    {
                        Process.Imaging.Filters.Crop cRight = new Process.Imaging.Filters.Crop(picRight.CropRectSrc);
                        fRight = picRight.FileName;
                        Bitmap bmRight = cRight.Apply(picRight.ImageBitmap);
                        picRight.ShowCropMark = false;
                        picRight.LoadImage(bmRight);
                        fRight = cr2jpg(fRight);
                        SaveCrop(bmRight, fRight);
                        bmRight.Dispose();
                        RightCroped = true;
                    }
                    
                    picRight.StatusCaption = "";
                    picRight.ShowStatus = false;
                    capThumb.EnableCapture = true;
                }
                // fLeft or fRight stays "" for a side that was not cropped.
                capThumb.SetLastThumb(picLeft.ImageBitmap, picRight.ImageBitmap, fLeft, fRight);
                picLeft.StatusCaption = "";
                picLeft.ShowStatus = false;
                picRight.StatusCaption = "";
                picRight.ShowStatus = false;
            }
            else
            {
                if (MessageBox.Show(StringTable.Get(46674), StringTable.Get(46796), System.Windows.Forms.MessageBoxButtons.YesNoCancel) == System.Windows.Forms.DialogResult.Yes)
                {
                    showMarkerLRToolStripMenuItem_Click(this, null);
                }
            }
        }

        /// <summary>
        /// An existing raw file gets a .jpg name, e.g. "D:\scan\p1.CR2" gives "D:\scan\p1.jpg"; the
        /// last four characters are cut, so a three-letter extension is assumed. A missing file or
        /// another extension returns the path unchanged.
        /// </summary>
        private string cr2jpg(string path)
        {
            System.IO.FileInfo f = new System.IO.FileInfo(path);
            if (f.Exists)
            {
                if(f.Extension.ToUpper() == ".CR2" || f.Extension.ToUpper() == ".CRW")
                {
                    path = f.FullName.Substring(0, f.FullName.Length - 4) + ".jpg";
                }
            }
            return path;
        }

        /// <summary>
        /// Saves at quality 99 and 24-bit colour with the codec looked up by the string table's
        /// MIME type; a null or empty path saves nothing.
        /// </summary>
        private void SaveCrop(Bitmap image, string path)
        {


            if ((path != null) && (path != ""))
            {
                long quality = 99;
                ImageCodecInfo jpegCodec = this.GetEncoderInfo(StringTable.Get(46852));
                System.Drawing.Imaging.EncoderParameters param = new System.Drawing.Imaging.EncoderParameters(2);
                param.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                param.Param[1] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (long)24);
                image.Save(path, jpegCodec, param);
            }
        }

        /// <summary>
        /// Searches the codecs returned by GetImageDecoders for an exact MimeType match and returns
        /// null when none matches.
        /// </summary>
        private ImageCodecInfo GetEncoderInfo(String mineType)
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageDecoders();
            for (int j = 0; j < encoders.Length; j++)
            {
                if (encoders[j].MimeType == mineType)
                {
                    return encoders[j];
                }
            }
            return null;
        }

        private void cropAndCaptureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Marks the request so the crop worker's completion captures the next pair.
            _cropshoot = true;
            
            cropToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Mirrors the menu item's Enabled onto the toggle button, which capThumb_CaptureEnabled
        /// relies on.
        /// </summary>
        private void insertCaptureToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            tgBtnInsert.Enabled = insertCaptureToolStripMenuItem.Enabled;
        }

        private void replaceCaptureToolStripMenuItem_EnabledChanged(object sender, EventArgs e)
        {
            tgBtnReplace.Enabled = replaceCaptureToolStripMenuItem.Enabled;
        }

        /// <summary>
        /// Same request as the main crop item.
        /// </summary>
        private void cropToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            Cropping = false;

            bw.DoWork += new DoWorkEventHandler(bw_DoWork);
            bw.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bw_RunWorkerCompleted);
            bw.ProgressChanged += new ProgressChangedEventHandler(bw_ProgressChanged);

            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Switches only on a real change, then refreshes the mode controls.
        /// </summary>
        private void manualCropModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cropMode != CropMode.Manual)
            {
                cropMode = CropMode.Manual;
                changeCropMode();
            }
        }

        private void autoCropModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (cropMode != CropMode.Auto)
            {
                cropMode = CropMode.Auto;
                changeCropMode();
            }
        }

        /// <summary>
        /// Manual enables the plain Enter capture item and Auto enables the crop-and-capture Enter
        /// item; the label image and the black and grey captions show which mode is active.
        /// </summary>
        private void changeCropMode()
        {
            switch (cropMode)
            {
                case CropMode.Manual:
                    manualCropModeToolStripMenuItem.Checked = true;
                    autoCropModeToolStripMenuItem.Checked = false;
                    captureEnterToolStripMenuItem.Enabled = true;
                    cropAndCaptureLREnterToolStripMenuItem.Enabled = false;
                    lblCropMode.ImageIndex = 0;
                    lblManualCrop.ForeColor = Color.Black;
                    lblAutoCrop.ForeColor = Color.Gray;
                    break;
                case CropMode.Auto:
                    manualCropModeToolStripMenuItem.Checked = false;
                    autoCropModeToolStripMenuItem.Checked = true;
                    captureEnterToolStripMenuItem.Enabled = false;
                    cropAndCaptureLREnterToolStripMenuItem.Enabled = true;
                    lblCropMode.ImageIndex = 1;
                    lblManualCrop.ForeColor = Color.Gray;
                    lblAutoCrop.ForeColor = Color.Black;
                    break;
            }
        }

        /// <summary>
        /// Clicking the icon flips between the two modes.
        /// </summary>
        private void lblCropMode_Click(object sender, EventArgs e)
        {
            if (cropMode == CropMode.Manual)
            {
                cropMode = CropMode.Auto;
            }
            else
            {
                cropMode = CropMode.Manual;
            }
            changeCropMode();

        }

        private void lblManualCrop_Click(object sender, EventArgs e)
        {
            if (cropMode != CropMode.Manual)
            {
                cropMode = CropMode.Manual;
                changeCropMode();
            }
        }

        private void lblAutoCrop_Click(object sender, EventArgs e)
        {
            if (cropMode != CropMode.Auto)
            {
                cropMode = CropMode.Auto;
                changeCropMode();
            }
        }

    }
}
