using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CanonSDK;
using TCPConnect.Command;
using TCPConnect.Slave;
using static CanonSDK.CameraProperties;

namespace TCPConnect
{
    /// <summary>
    /// The slave PC's window. It waits for the master (MasterControl) on port 8090, drives the
    /// camera of this PC and answers each master command. Replies are the SlaveCommand name with
    /// ",value" fields; images follow their command as raw bytes on the same socket.
    /// </summary>
    public partial class FormMain : Form
    {
        private Canon canon = new Canon();
        private SlaveControl slaveControl;
        /// <summary>
        /// Replies come from the UI thread and from the transfer threads, and image bytes must not
        /// be split by a reply, so every send takes this lock.
        /// </summary>
        private object sendLock = new object();
        private bool linked;
        private string cameraName = "No Camera Device";
        private CameraSettingProperties camSetProp;
        private CaptureProperties capProp;
        private PropertyDescript camPropDesc;
        private bool capturing;
        private bool setting;
        private string captureFile = "";
        private bool evfOn;
        private bool evfSending;
        private string evfFile = "";
        private int evfCount;

        public FormMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Folder where the shots asked for by the master are kept.
        /// </summary>
        public string CaptureFolder
        {
            get { return txtFolder.Text; }
            set { txtFolder.Text = value; }
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            if (CaptureFolder == "")
            {
                CaptureFolder = Path.Combine(Application.StartupPath, "Capture");
            }
            slaveControl = new SlaveControl();
            slaveControl.Port = 8090;
            slaveControl.TCP_Connection += new SlaveControl.TCPConnection(slaveControl_TCP_Connection);
            slaveControl.TCP_Connected += new SlaveControl.TCPConnected(slaveControl_TCP_Connected);
            slaveControl.TCP_DisConnected += new SlaveControl.TCPDisConnected(slaveControl_TCP_DisConnected);
            slaveControl.Client_Command += new SlaveControl.ClientCommand(slaveControl_Client_Command);
            slaveControl.StartSlave();

            canon.StartSDK();
            if (canon.isLoadSDK)
            {
                cameraControl1.StartControl();
            }
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            slaveControl.DisConnect();
            cameraControl1.CloseControl();
            if (canon.isLoadSDK)
            {
                canon.StopSDK();
            }
        }

        #region Link
        /// <summary>
        /// SlaveControl raises its events on its own threads; the window is updated on the UI
        /// thread, and a post to a closed window is dropped.
        /// </summary>
        private void OnUI(MethodInvoker method)
        {
            try
            {
                this.BeginInvoke(method);
            }
            catch (Exception)
            {
            }
        }

        private void slaveControl_TCP_Connection(object sender, EventArgs e)
        {
            OnUI(delegate { lblLink.Text = "Waiting for the master on " + slaveControl.SlaveIP + " port " + slaveControl.Port; });
        }

        private void slaveControl_TCP_Connected(object sender, EventArgs e)
        {
            linked = true;
            // The host name rides along so that the greeting stays one message even when it is
            // read together with SlaveControl's own "slave=" text.
            Send(SlaveCommand.SlaveConnected, Environment.MachineName);
            OnUI(delegate { lblLink.Text = "Master connected"; });
        }

        private void slaveControl_TCP_DisConnected(object sender, EventArgs e)
        {
            linked = false;
            OnUI(delegate
            {
                capturing = false;
                setting = false;
                evfOn = false;
                lblLink.Text = "Master disconnected, waiting on port " + slaveControl.Port;
            });
        }

        /// <summary>
        /// Commands can arrive joined in one read, so the text is split on the "Master" prefix,
        /// as the master splits the replies on "Slave".
        /// </summary>
        private void slaveControl_Client_Command(object sender, EventArgs e)
        {
            string[] list = ((string)sender).Split(new[] { "Master" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in list)
            {
                string msg = "Master" + part;
                OnUI(delegate { DoCommand(msg); });
            }
        }

        private void Send(SlaveCommand command, params string[] values)
        {
            if (!linked)
                return;
            lock (sendLock)
            {
                if (values.Length == 0)
                {
                    slaveControl.SendCommand(command);
                }
                else
                {
                    slaveControl.SendCommand(command, "," + String.Join(",", values));
                }
            }
        }

        /// <summary>
        /// Sends the command, then the file's bytes. The master reads the bytes straight from the
        /// socket after a pause of its own, so they must not come in the same read as the text:
        /// bytes read with the text are lost and the link stalls. The wait leaves room for a
        /// master that is slow to read.
        /// </summary>
        private void SendFile(SlaveCommand command, string file)
        {
            byte[] data = File.ReadAllBytes(file);
            Thread th = new Thread(delegate()
            {
                lock (sendLock)
                {
                    if (!linked)
                        return;
                    slaveControl.SendCommand(command);
                    Thread.Sleep(1000);
                    slaveControl.SendBytes(data);
                }
            });
            th.IsBackground = true;
            th.Start();
        }
        #endregion

        #region Master commands
        private void DoCommand(string msg)
        {
            // The longest matching name wins, since MasterGetImage begins MasterGetImageEvf.
            string name = "";
            foreach (MasterCommand c in Enum.GetValues(typeof(MasterCommand)))
            {
                if (msg.StartsWith(c.ToString()) && c.ToString().Length > name.Length)
                {
                    name = c.ToString();
                }
            }
            if (name == "")
                return;
            MasterCommand command = (MasterCommand)Enum.Parse(typeof(MasterCommand), name);
            string param = msg.Substring(name.Length);
            lblCommand.Text = msg;

            switch (command)
            {
                case MasterCommand.MasterGetCameraInfo:
                    Send(SlaveCommand.SlaveCameraInfoReturn, cameraName);
                    break;
                case MasterCommand.MasterGetCameraSet:
                    SendCameraSet();
                    break;
                case MasterCommand.MasterGetCameraDesc:
                    Send(SlaveCommand.SlaveCameraDescReturn, DescText(camPropDesc.AEMode), DescText(camPropDesc.ISOSpeed),
                        DescText(camPropDesc.MeteringMode), DescText(camPropDesc.Av), DescText(camPropDesc.Tv),
                        DescText(camPropDesc.ExposureCompensation), DescText(camPropDesc.ImageQuality), DescText(camPropDesc.WhiteBalance));
                    break;
                case MasterCommand.MasterCapture:
                    // FILE:<name>, without extension: the camera adds its own.
                    string file = Path.GetFileName(param.Substring(param.IndexOf(':') + 1).Trim());
                    Directory.CreateDirectory(CaptureFolder);
                    capturing = true;
                    pgBar.Value = 0;
                    cameraControl1.TakePicture(Path.Combine(CaptureFolder, file));
                    // TakePicture does nothing when no camera is found.
                    if (CameraControl.controller == null)
                    {
                        capturing = false;
                        Send(SlaveCommand.SlaveCapture, EDSDK.EDS_ERR_DEVICE_NOT_FOUND.ToString());
                    }
                    break;
                case MasterCommand.MasterGetFileProp:
                    FileInfo info = new FileInfo(captureFile);
                    Send(SlaveCommand.SlaveFilePropReturn, info.Name, info.Length.ToString());
                    break;
                case MasterCommand.MasterGetImage:
                    SendFile(SlaveCommand.SlaveImageSend, captureFile);
                    break;
                case MasterCommand.MasterDisconnect:
                    evfOn = false;
                    Send(SlaveCommand.SlaveDisconnected);
                    break;
                case MasterCommand.MasterSetCameraSet:
                    // PROPERTYID:<id>, DATA:<value>; the new values go back when the camera
                    // reports the change.
                    string[] values = param.Split(',');
                    setting = true;
                    cameraControl1.SetProperty(UInt32.Parse(values[0].Split(':')[1].Trim()), UInt32.Parse(values[1].Split(':')[1].Trim()));
                    break;
                case MasterCommand.MasterGetEvfCompatible:
                    cameraControl1.CheckEvfCompatible();
                    break;
                case MasterCommand.MasterStartEvf:
                    evfOn = true;
                    evfSending = false;
                    cameraControl1.StartEvf();
                    break;
                case MasterCommand.MasterEndEvf:
                    evfOn = false;
                    cameraControl1.EndEvf();
                    break;
                case MasterCommand.MasterGetImageEvf:
                    SendFile(SlaveCommand.SlaveEvfImageSend, evfFile);
                    break;
                case MasterCommand.MasterGetEvfComplete:
                    evfSending = false;
                    break;
            }
        }

        /// <summary>
        /// AEMode, ISO, metering, Av, Tv, exposure compensation, image quality, battery, white
        /// balance: the nine values MasterControl reads, in its order.
        /// </summary>
        private void SendCameraSet()
        {
            Send(SlaveCommand.SlaveCameraSetReturn, capProp.AEMode.ToString(), capProp.ISOSpeed.ToString(),
                capProp.MeteringMode.ToString(), capProp.Av.ToString(), capProp.Tv.ToString(),
                capProp.ExposureCompensation.ToString(), camSetProp.ImageQuality.ToString(),
                camSetProp.BatteryLevel.ToString(), camSetProp.WhiteBalance.ToString());
        }

        private string DescText(System.Collections.Generic.List<Int32> list)
        {
            if (list == null)
                return "";
            return String.Join("/", list);
        }
        #endregion

        #region Camera
        private void cameraControl1_DeviceChange(object sender, EventArgs e)
        {
            string name = (string)sender;
            cameraName = (name == "No device") ? "No Camera Device" : name;
            lblCamera.Text = cameraName;
        }

        private void cameraControl1_DeviceStatus(object sender, EventArgs e)
        {
            lblStatus.Text = (string)sender;
            if (capturing)
            {
                Send(SlaveCommand.SlaveCameraStatusReturn, (string)sender);
            }
        }

        private void cameraControl1_DeviceError(object sender, EventArgs e)
        {
            lblStatus.Text = "Camera error " + sender.ToString();
            if (capturing)
            {
                capturing = false;
                Send(SlaveCommand.SlaveCapture, sender.ToString());
            }
        }

        private void cameraControl1_DeviceWarning(object sender, EventArgs e)
        {
            lblStatus.Text = "Camera warning " + sender.ToString();
        }

        private void cameraControl1_LoadProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pgBar.Value = e.ProgressPercentage;
        }

        private void cameraControl1_LoadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (capturing)
            {
                capturing = false;
                captureFile = cameraControl1.FileNameSave + cameraControl1.FileExension;
                lblStatus.Text = captureFile;
                Send(SlaveCommand.SlaveCapture, "0");
            }
        }

        private void cameraControl1_Property_Changed(CameraSettingProperties CamSetProp, CaptureProperties CapProp, EventArgs e)
        {
            camSetProp = CamSetProp;
            capProp = CapProp;
            if (setting)
            {
                setting = false;
                SendCameraSet();
            }
        }

        private void cameraControl1_Property_Desc_Changed(PropertyDescript propertyDesc, EventArgs e)
        {
            camPropDesc = propertyDesc;
        }

        /// <summary>
        /// While the master wants live view, each frame is saved and announced; the next one goes
        /// only after the master has fetched this one (MasterGetEvfComplete). The master keeps the
        /// frame's folder and file name, so the path is sent with '\' separators.
        /// </summary>
        private void cameraControl1_DeviceEvfDataChanged(object sender, EventArgs e, Bitmap bmp)
        {
            picView.Image = bmp;
            if (evfOn && !evfSending && !capturing && linked)
            {
                string folder = Path.Combine(Application.StartupPath, "image");
                Directory.CreateDirectory(folder);
                // Two names in turn, so the master never writes over the frame it is showing.
                evfFile = Path.Combine(folder, "EVF" + (evfCount++ % 2) + ".JPG");
                bmp.Save(evfFile, ImageFormat.Jpeg);
                evfSending = true;
                Send(SlaveCommand.SlaveEvfReturn, evfFile.Replace(Path.DirectorySeparatorChar, '\\'), new FileInfo(evfFile).Length.ToString());
            }
        }

        private void cameraControl1_DeviceEvfCompatible(object sender, EventArgs e)
        {
            Send(SlaveCommand.SlaveEvfCompatible, sender.ToString());
        }
        #endregion
    }
}
