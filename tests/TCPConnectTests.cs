using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using CanonSDK;
using TCPConnect;
using TCPConnect.Command;
using TCPConnect.Master;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The slave program as a user starts it: TCPConnect.FormMain on its own UI thread, listening
    /// on port 8090, with the simulated camera.
    /// </summary>
    public sealed class TCPConnectSlave : IDisposable
    {
        public FormMain Form;
        public string Folder = Path.Combine(Path.GetTempPath(), "tcpslave-" + Guid.NewGuid().ToString("N"));
        private Thread thread;

        public TCPConnectSlave()
        {
            var shown = new ManualResetEvent(false);
            thread = new Thread(() =>
            {
                Form = new FormMain();
                Form.CaptureFolder = Folder;
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(shown.WaitOne(30000), "slave window did not open");
            var until = DateTime.Now.AddSeconds(30);
            while (!IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpListeners().Any(p => p.Port == 8090))
            {
                Assert.True(DateTime.Now < until, "slave does not listen on 8090");
                Thread.Sleep(100);
            }
        }

        public void Dispose()
        {
            Form.Invoke(new MethodInvoker(Form.Close));
            thread.Join(10000);
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    /// <summary>
    /// A MasterControl on loopback with every event recorded; MasterControl raises its events
    /// without a null check, so all twelve are hooked, as RenteRo does.
    /// </summary>
    public sealed class TCPConnectMaster : IDisposable
    {
        public MasterControl Control = new MasterControl();
        public string Folder = Path.Combine(Path.GetTempPath(), "tcpmaster-" + Guid.NewGuid().ToString("N"));
        public BlockingCollection<string> Events = new BlockingCollection<string>();
        public BlockingCollection<int> Progress = new BlockingCollection<int>();
        public CameraProperties.CaptureProperties CapProp;
        public CameraProperties.PropertyDescript Desc;

        public TCPConnectMaster()
        {
            Directory.CreateDirectory(Folder);
            Control.IPAddress = "127.0.0.1";
            Control.LocalFolder = Folder;
            Control.Logger += (m, v) => { };
            Control.SlaveConnected += (s, e) => Events.Add("SlaveConnected");
            Control.SlaveDisconnected += (s, e) => Events.Add("SlaveDisconnected");
            Control.CamInfoChanged += (s, e) => Events.Add("CamInfo:" + s);
            Control.CamStatusChanged += (s, e) => Events.Add("CamStatus:" + s);
            Control.CamSetChanged += (c, p, e) => { CapProp = p; Events.Add("CamSet:" + p.Tv); };
            Control.Property_Desc_Changed += (d, e) => { Desc = d; Events.Add("Desc"); };
            Control.SlaveCaptureError += (s, e) => Events.Add("CaptureError:" + s);
            Control.Load_ProgressChanged += (s, e) => Progress.Add(e.ProgressPercentage);
            Control.Load_Completed += (s, e) => Events.Add("Loaded:" + s);
            Control.EvfLoad_Completed += (s, e) => Events.Add("Evf:" + s);
            Control.CamEvfChanged += (s, e) => Events.Add("EvfCompatible:" + s);
        }

        /// <summary>
        /// Waits for the first event that starts with prefix, skipping others; returns it.
        /// </summary>
        public string WaitFor(string prefix, int seconds = 30)
        {
            var until = DateTime.Now.AddSeconds(seconds);
            string ev;
            while (Events.TryTake(out ev, Math.Max(0, (int)(until - DateTime.Now).TotalMilliseconds)))
            {
                if (ev.StartsWith(prefix))
                    return ev;
            }
            throw new TimeoutException("no " + prefix + " from the slave");
        }

        /// <summary>
        /// Connects and waits for the handshake to end with the property descriptions.
        /// </summary>
        public void ConnectAll()
        {
            Control.Connect();
            WaitFor("Desc");
        }

        public void Dispose()
        {
            if (Control.Connected)
            {
                Control.Disconnect();
                WaitFor("SlaveDisconnected");
            }
            Directory.Delete(Folder, true);
        }
    }

    public class TCPConnectTests : IClassFixture<TCPConnectSlave>
    {
        private TCPConnectSlave slave;

        public TCPConnectTests(TCPConnectSlave slave)
        {
            this.slave = slave;
        }

        [Fact]
        public void Connect_SlaveConnectedThenCameraName()
        {
            using (var master = new TCPConnectMaster())
            {
                master.Control.Connect();
                Assert.Equal("SlaveConnected", master.WaitFor("Slave"));
                string info = master.WaitFor("CamInfo:");
                Assert.StartsWith("CamInfo:Canon", info);
                master.WaitFor("Desc");
                Assert.True(master.Control.Connected);
            }
        }

        [Fact]
        public void Capture_NamedFileArrivesInMasterFolder()
        {
            using (var master = new TCPConnectMaster())
            {
                master.ConnectAll();
                master.Control.SendCommand(MasterCommand.MasterCapture, "FILE:0001R");
                string loaded = master.WaitFor("Loaded:", 60);
                Assert.Equal("Loaded:0001R.JPG", loaded);
                byte[] sent = File.ReadAllBytes(Path.Combine(slave.Folder, "0001R.JPG"));
                byte[] got = File.ReadAllBytes(Path.Combine(master.Folder, "0001R.JPG"));
                Assert.Equal(sent, got);
                Assert.NotEmpty(master.Progress);
            }
        }

        [Fact]
        public void LiveView_FrameReachesMaster()
        {
            // Both sides keep frames in an "image" folder beside the program.
            string frames = Path.Combine(Application.StartupPath, "image");
            bool had = Directory.Exists(frames);
            try
            {
                using (var master = new TCPConnectMaster())
                {
                    master.ConnectAll();
                    master.Control.StartEvf();
                    string frame = master.WaitFor("Evf:").Substring(4);
                    master.Control.EndEvf();
                    using (var img = Image.FromFile(frame))
                    {
                        Assert.True(img.Width > 0);
                    }
                }
            }
            finally
            {
                if (!had && Directory.Exists(frames))
                    Directory.Delete(frames, true);
            }
        }

        [Fact]
        public void SetCameraSet_NewValueComesBack()
        {
            using (var master = new TCPConnectMaster())
            {
                master.ConnectAll();
                int tv = master.Desc.Tv.First(v => v != master.CapProp.Tv);
                master.Control.SendCommand(MasterCommand.MasterSetCameraSet, "PROPERTYID:" + EDSDK.PropID_Tv + ", DATA:" + tv);
                Assert.Equal("CamSet:" + tv, master.WaitFor("CamSet:"));
            }
        }

        [Fact]
        public void Disconnect_SlaveAnswersAndLinkCloses()
        {
            using (var master = new TCPConnectMaster())
            {
                master.ConnectAll();
                master.Control.Disconnect();
                master.WaitFor("SlaveDisconnected");
                Assert.False(master.Control.Connected);
            }
        }

        [Fact]
        public void Connect_NothingListening_ReportsDisconnected()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            using (var master = new TCPConnectMaster())
            {
                master.Control.Port = port;
                // Connect shows the socket error in a message box, so it runs on its own thread.
                var th = new Thread(master.Control.Connect) { IsBackground = true };
                th.Start();
                master.WaitFor("SlaveDisconnected");
                Assert.False(master.Control.Connected);
                // The socket error is then shown in a message box; close it to end Connect.
                var until = DateTime.Now.AddSeconds(10);
                while (!th.Join(100))
                {
                    Assert.True(DateTime.Now < until, "Connect did not return");
                    Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is FormMain));
                    if (box != null)
                    {
                        box.Invoke(new MethodInvoker(box.Close));
                    }
                }
            }
        }
    }
}
