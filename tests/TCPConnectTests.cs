using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using CanonSDK;
using TCPConnect.Command;
using TCPConnect.Master;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The slave program TCPConnect.exe as it runs on the slave PC: a process of its own with one
    /// simulated camera, started from a folder of its own, where it keeps its shots (Capture) and
    /// live-view frames (image). It runs apart from the test process because CameraControl keeps
    /// its camera session in static fields (in one process the slave's camera would take over
    /// RenteRo's left camera), and because SlaveControl shows message boxes from its socket
    /// threads, whose modal loops would race the test thread's windows.
    /// </summary>
    public sealed class TCPConnectSlave : IDisposable
    {
        public string Folder = Path.Combine(Path.GetTempPath(), "tcpslave-" + Guid.NewGuid().ToString("N"));
        private System.Diagnostics.Process slave;

        public TCPConnectSlave()
        {
            RenteRoNet.Until(() => !Listening(), 30, "port 8090 to be free");
            Directory.CreateDirectory(Folder);
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            foreach (string file in Directory.GetFiles(bin, "TCPConnect.exe*").Concat(Directory.GetFiles(bin, "System.*.dll")))
                File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
            File.Copy(Path.Combine(bin, "CanonSDK.dll"), Path.Combine(Folder, "CanonSDK.dll"));
            ProcessStartInfo start = new ProcessStartInfo("mono", "TCPConnect.exe") { WorkingDirectory = Folder, UseShellExecute = false };
            start.EnvironmentVariables["EDSDK_SIM_CAMERAS"] = "1";
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            slave = System.Diagnostics.Process.Start(start);
            RenteRoNet.Until(Listening, 60, "the slave listening on 8090");
        }

        /// <summary>
        /// Whether something listens on the slave port (Mono's GetActiveTcpListeners also lists
        /// closed connections still in TIME_WAIT).
        /// </summary>
        public static bool Listening()
        {
            return IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections().Any(c => c.LocalEndPoint.Port == 8090 && c.State == TcpState.Listen);
        }

        public void Dispose()
        {
            slave.Kill();
            slave.WaitForExit(10000);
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
                byte[] sent = File.ReadAllBytes(Path.Combine(slave.Folder, "Capture", "0001R.JPG"));
                byte[] got = File.ReadAllBytes(Path.Combine(master.Folder, "0001R.JPG"));
                Assert.Equal(sent, got);
                Assert.NotEmpty(master.Progress);
            }
        }

        [Fact]
        public void LiveView_FrameReachesMaster()
        {
            // The master keeps frames in an "image" folder beside the program (here the test
            // host's); what the test adds there goes again.
            string frames = Path.Combine(Application.StartupPath, "image");
            bool had = Directory.Exists(frames);
            var before = had ? Directory.GetFiles(frames) : new string[0];
            try
            {
                using (var master = new TCPConnectMaster())
                {
                    master.ConnectAll();
                    master.Control.LocalFolder = "";   // frmMaster's value; frames do not use it
                    master.Control.StartEvf();
                    string frame = master.WaitFor("Evf:").Substring(4);
                    master.Control.EndEvf();
                    Assert.StartsWith(frames, frame);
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
                else if (had)
                    foreach (string file in Directory.GetFiles(frames).Except(before))
                        File.Delete(file);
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
        public void PeersClosingAtOnce_SlaveKeepsServing()
        {
            // Peers that connect and close straight away (port checks) leave the slave up.
            for (int i = 0; i < 5; i++)
            {
                using (var probe = new TcpClient("127.0.0.1", 8090))
                {
                }
                System.Threading.Thread.Sleep(200);
            }
            System.Threading.Thread.Sleep(1000);
            Assert.True(TCPConnectSlave.Listening(), "the slave stopped listening");
            using (var master = new TCPConnectMaster())
            {
                master.ConnectAll();
                Assert.True(master.Control.Connected);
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
                // Connect shows the socket error in a message box; a timer on this thread closes it.
                var open = Application.OpenForms.Cast<Form>().ToList();
                Form box = null;
                var closer = new System.Windows.Forms.Timer { Interval = 100 };
                closer.Tick += delegate
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.GetType().Name == "MessageBoxForm" && !open.Contains(o));
                    if (f != null)
                    {
                        box = f;
                        f.Close();
                    }
                };
                closer.Start();
                master.Control.Connect();
                closer.Stop();
                Assert.NotNull(box);
                master.WaitFor("SlaveDisconnected", 0);
                Assert.False(master.Control.Connected);
            }
        }
    }
}
