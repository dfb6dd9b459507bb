using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RenteRo.Parts;
using TCPConnect.Master;
using ThumbPagesControl;
using Xunit;
using static Tests.RenteRoStartTests;

namespace Tests
{
    /// <summary>
    /// RenteRo started like a user, and the steps of its network jobs.
    /// </summary>
    static class RenteRoNet
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static void Raise(Control c, string method, EventArgs e)
        {
            c.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
        }

        /// <summary>
        /// Pumps the UI thread until done holds; fails after the given seconds.
        /// </summary>
        public static void Until(Func<bool> done, int seconds = 20, string what = "the program")
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.Elapsed.TotalSeconds < seconds, "timed out waiting for " + what);
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Runs body with RenteRo as a user starts it in a fresh working folder: one simulated
        /// camera, the slave's address in the network setting (XML\CaptureHistory.xml; on a first
        /// start there is no such file yet), the trial notice closed, and a new book "Net" made in
        /// the new-book dialog. body gets the book's folder.
        /// </summary>
        public static void WithRenteRo(Action<RenteRo.FormMain, string> body, bool firstStart = false)
        {
            string old = Environment.CurrentDirectory;
            string oldCameras = Environment.GetEnvironmentVariable("EDSDK_SIM_CAMERAS");
            string dir = Path.Combine(Path.GetTempPath(), "renteronet-" + Guid.NewGuid().ToString("N"));
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(Path.Combine(dir, "XML"));
            File.Copy(Path.Combine(bin, "XML", "Template.txt"), Path.Combine(dir, "XML", "Template.txt"));
            if (!firstStart)
                File.WriteAllText(Path.Combine(dir, "XML", "CaptureHistory.xml"), "<?xml version=\"1.0\" encoding=\"utf-8\"?><CaptureHistory><Configure><Network>"
                    + "<IP>127.0.0.1</IP><Port>8090</Port></Network></Configure><Resume Path=\"" + dir + "\" /></CaptureHistory>");
            Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", "1");
            RenteRo.FormMain main = null;
            var handled = new List<Form>();
            System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
            driver.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || handled.Contains(f))
                        continue;
                    if (f.GetType().Name == "frmActivation")
                    {
                        handled.Add(f);
                        f.Close();
                    }
                    if (f is RenteRo.FormStartup)
                    {
                        handled.Add(f);
                        Field<TextBox>(f, "txtBookTitle").Text = "Net";
                        Field<TextBox>(f, "txtDestination").Text = dir;
                        Raise(Field<Label>(f, "lblStart"), "OnClick", EventArgs.Empty);
                    }
                }
            };
            driver.Start();
            try
            {
                Environment.CurrentDirectory = dir;
                main = new RenteRo.FormMain();
                main.Show();
                // The first activation opens the new-book dialog.
                ActivateAsWindowManager(main);
                RenteRo.FormMain m = main;
                Until(() => Field<bool>(m, "haveBookProject") && Field<bool>(m, "isCamLeft"), 60, "the new book and the left camera");
                body(main, Path.Combine(dir, "Net"));
            }
            finally
            {
                driver.Stop();
                if (main != null && !main.IsDisposed)
                {
                    main.Close();
                    main.Dispose();
                }
                Environment.CurrentDirectory = old;
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", oldCameras);
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        /// <summary>
        /// Clicks the camera switch and waits for the slave's camera: its name and the property
        /// descriptions of its LCD, the last step of the hand-shake.
        /// </summary>
        public static void SwitchToNetwork(RenteRo.FormMain main)
        {
            Raise(Field<CameraSwitchMode>(main, "cameraMode"), "OnClick", EventArgs.Empty);
            Until(() => Field<CameraLCD>(main, "camLCDRight").CamPropDesc.Tv != null, 30, "the slave's camera");
        }

        public static void Menu(RenteRo.FormMain main, string item)
        {
            Field<ToolStripMenuItem>(main, item).PerformClick();
        }
    }

    public class RenteRoNetworkTests : IClassFixture<TCPConnectSlave>
    {
        private TCPConnectSlave slave;

        public RenteRoNetworkTests(TCPConnectSlave slave)
        {
            this.slave = slave;
        }

        [Fact]
        public void SwitchToNetwork_ConnectsToTheSettingsAddressAndShowsTheSlavesCameraOnTheRight()
        {
            RenteRoNet.WithRenteRo((main, book) =>
            {
                CameraSwitchMode mode = Field<CameraSwitchMode>(main, "cameraMode");
                MasterControl master = Field<MasterControl>(main, "masterControl");
                RenteRoNet.SwitchToNetwork(main);

                Assert.Equal("127.0.0.1", master.IPAddress);
                Assert.True(master.Connected);
                Assert.Equal(CameraSwitchMode.CameraMode.Network, mode.CameraModeSelected);
                Assert.False(mode.IsConnecting);
                Assert.StartsWith("Canon", Field<Label>(main, "lblCamRight").Text);
                Assert.Equal("Device Connect.", Field<ProgressLabel>(main, "pgBarRight").Caption);
                CameraLCD lcd = Field<CameraLCD>(main, "camLCDRight");
                Assert.True(lcd.Enabled);
                Assert.Contains((int)lcd.CaptureProperty.Tv, lcd.CamPropDesc.Tv);
                Assert.Equal(80, Field<Battery>(main, "batCamRight").BatteryLevel);
                Assert.False(Field<ToolStripMenuItem>(main, "invertCameraToolStripMenuItem").Enabled);
            });
        }

        /// <summary>
        /// A first start: the new book writes the setting file, and the camera switch goes to the
        /// address that the file holds.
        /// </summary>
        [Fact]
        public void FirstStart_SwitchToNetworkConnectsToTheAddressTheNewBookSaved()
        {
            RenteRoNet.WithRenteRo((main, book) =>
            {
                RenteRoNet.SwitchToNetwork(main);
                Assert.Equal("127.0.0.1", Field<MasterControl>(main, "masterControl").IPAddress);
                Assert.Contains("<IP>127.0.0.1</IP>", File.ReadAllText(Path.Combine("XML", "CaptureHistory.xml")));
            }, true);
        }

        /// <summary>
        /// A pair: left on the local camera, right shot by the slave and downloaded into the book
        /// folder with progress, shown in the right viewer, the spread added to the strip. Then the
        /// right page shot again, and a test shot of both.
        /// </summary>
        [Fact]
        public void Capture_RightPageFromSlave_ThenRightReplaceAndTestCapture()
        {
            RenteRoNet.WithRenteRo((main, book) =>
            {
                CaptureThumb thumbs = Field<CaptureThumb>(main, "capThumb");
                PictureControl.PicViewControl picRight = Field<PictureControl.PicViewControl>(main, "picRight");
                ProgressLabel pgRight = Field<ProgressLabel>(main, "pgBarRight");
                RenteRoNet.SwitchToNetwork(main);
                var progress = new List<string>();
                pgRight.Invalidated += (s, e) => progress.Add(pgRight.Caption);

                RenteRoNet.Menu(main, "captureEnterToolStripMenuItem");
                RenteRoNet.Until(() => thumbs.books[0].Thumb.Count == 2 && thumbs.EnableCapture, 60, "the spread");
                string right = Path.Combine(book, "002.JPG");
                Assert.True(File.Exists(Path.Combine(book, "001.JPG")));
                Assert.True(File.Exists(Path.Combine(slave.Folder, "Capture", "002.JPG")));
                Assert.Contains(progress, p => p.StartsWith("Processing : "));
                Assert.Equal(right, thumbs.books[0].Thumb[0].FileRight);
                using (Image shot = Image.FromFile(right))
                {
                    Assert.NotNull(picRight.ImageBitmap);
                    Assert.Equal(shot.Size, picRight.ImageBitmap.Size);
                }

                byte[] first = File.ReadAllBytes(Path.Combine(slave.Folder, "Capture", "002.JPG"));
                Bitmap shown = picRight.ImageBitmap;
                RenteRoNet.Menu(main, "rightReplaceToolStripMenuItem");
                RenteRoNet.Until(() => picRight.ImageBitmap != shown && thumbs.EnableCapture, 60, "the right page again");
                Assert.NotEqual(first, File.ReadAllBytes(Path.Combine(slave.Folder, "Capture", "002.JPG")));
                Assert.Equal(2, thumbs.books[0].Thumb.Count);
                Assert.Equal(right, thumbs.books[0].Thumb[0].FileRight);

                RenteRoNet.Menu(main, "testCaptureToolStripMenuItem");
                RenteRoNet.Until(() => picRight.Caption == "Test" && thumbs.EnableCapture, 60, "the test shots");
                Assert.True(File.Exists(Path.Combine(book, "test.JPG")));
                Assert.True(File.Exists("Test.JPG"));
                Assert.Equal(2, thumbs.books[0].Thumb.Count);
            });
        }

        /// <summary>
        /// View > Live view shows the slave's frames in the right viewer, and a shot during it
        /// brings the right page; a step of the right LCD sets the slave's camera, which reports
        /// the new value back.
        /// </summary>
        [Fact]
        public void LiveViewFromSlave_CaptureDuringItAndRightLcdSettingReachSlave()
        {
            string frames = Path.Combine(Application.StartupPath, "image");
            bool had = Directory.Exists(frames);
            try
            {
                RenteRoNet.WithRenteRo((main, book) =>
                {
                    MasterControl master = Field<MasterControl>(main, "masterControl");
                    PictureControl.PicViewControl picRight = Field<PictureControl.PicViewControl>(main, "picRight");
                    RenteRoNet.SwitchToNetwork(main);
                    string frame = null;
                    master.EvfLoad_Completed += (s, e) => frame = (string)s;

                    RenteRoNet.Menu(main, "liveViewToolStripMenuItem");
                    RenteRoNet.Until(() => frame != null && picRight.ImageBitmap != null, 30, "a live-view frame of the slave");
                    Assert.StartsWith(frames, frame);
                    Assert.Equal(new Size(640, 424), picRight.ImageBitmap.Size);
                    // Enter while the frames come: the right page follows a frame on the same link.
                    CaptureThumb thumbs = Field<CaptureThumb>(main, "capThumb");
                    RenteRoNet.Menu(main, "captureEnterToolStripMenuItem");
                    RenteRoNet.Until(() => thumbs.books[0].Thumb.Count == 2 && thumbs.EnableCapture, 60, "the spread");
                    Assert.Equal(Path.Combine(book, "002.JPG"), thumbs.books[0].Thumb[0].FileRight);
                    using (Image right = Image.FromFile(Path.Combine(book, "002.JPG")))
                    using (Image shot = Image.FromFile(Path.Combine(slave.Folder, "Capture", "002.JPG")))
                        Assert.Equal(shot.Width * shot.Height, right.Width * right.Height);
                    RenteRoNet.Menu(main, "endLiveViewToolStripMenuItem");

                    CameraLCD lcd = Field<CameraLCD>(main, "camLCDRight");
                    uint reported = 0;
                    master.CamSetChanged += (c, p, e) => reported = p.Tv;
                    RenteRoNet.Raise(Field<Label>(lcd, "lblTv"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    uint before = lcd.CaptureProperty.Tv;
                    // What the Up key does to the selected LCD item.
                    lcd.ChangeParameter(1);
                    uint tv = lcd.CaptureProperty.Tv;
                    Assert.NotEqual(before, tv);
                    RenteRoNet.Until(() => reported == tv, 30, "the slave's camera reporting the new Tv");
                });
            }
            finally
            {
                if (!had && Directory.Exists(frames))
                    Directory.Delete(frames, true);
            }
        }

        [Fact]
        public void SwitchBackToLocal_ThenExitWithSlaveConnectedReturns()
        {
            RenteRoNet.WithRenteRo((main, book) =>
            {
                CameraSwitchMode mode = Field<CameraSwitchMode>(main, "cameraMode");
                MasterControl master = Field<MasterControl>(main, "masterControl");
                RenteRoNet.SwitchToNetwork(main);

                RenteRoNet.Raise(mode, "OnClick", EventArgs.Empty);
                // The slave's camera leaves the right side (the local right control then reports
                // its own state).
                RenteRoNet.Until(() => !master.Connected && !Field<Label>(main, "lblCamRight").Text.StartsWith("Canon"), 30, "the slave link to close");
                Assert.Equal(CameraSwitchMode.CameraMode.Local, mode.CameraModeSelected);

                // Closing waits for the hand-shake to end with the property descriptions: a close
                // before then leaves the slave's answers unread, the link is reset, and the slave
                // shows the error in a message box from its socket thread.
                int handshakes = 0;
                master.Property_Desc_Changed += (d, e) => handshakes++;
                RenteRoNet.Raise(mode, "OnClick", EventArgs.Empty);
                RenteRoNet.Until(() => handshakes == 1 && master.Connected && mode.CameraModeSelected == CameraSwitchMode.CameraMode.Network, 30, "the slave again");
                Stopwatch sw = Stopwatch.StartNew();
                main.Close();
                Assert.InRange(sw.ElapsedMilliseconds, 0, 4000);
                Assert.False(master.Connected);
            });
        }
    }

    /// <summary>
    /// Network mode with no slave program at the setting's address, or with one that stops
    /// answering.
    /// </summary>
    public class RenteRoNetworkErrorTests
    {
        [Fact]
        public void NoSlaveListening_ShowsTheErrorAndStaysLocal()
        {
            RenteRoNet.Until(() => !TCPConnectSlave.Listening(), 30, "port 8090 to be free");
            RenteRoNet.WithRenteRo((main, book) =>
            {
                CameraSwitchMode mode = Field<CameraSwitchMode>(main, "cameraMode");
                var open = Application.OpenForms.Cast<Form>().ToList();
                RenteRoNet.Raise(mode, "OnClick", EventArgs.Empty);
                Form box = null;
                // The socket error is shown in a message box on the connecting thread.
                RenteRoNet.Until(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && !open.Contains(f))) != null
                    && mode.CameraModeSelected == CameraSwitchMode.CameraMode.Local, 30, "the connection error");
                Assert.False(mode.IsConnecting);
                Assert.False(Field<MasterControl>(main, "masterControl").Connected);
                box.Invoke(new MethodInvoker(box.Close));
                Assert.True(Field<Thread>(main, "thConnect").Join(10000));
            });
        }

        /// <summary>
        /// A slave that greets and then never answers (its PC or cable gone): closing RenteRo
        /// waits for the disconnect only until its timer runs out.
        /// </summary>
        [Fact]
        public void SlaveNeverAnswersDisconnect_ExitReturnsAfterTheTimeout()
        {
            RenteRoNet.Until(() => !TCPConnectSlave.Listening(), 30, "port 8090 to be free");
            TcpListener listener = new TcpListener(IPAddress.Any, 8090);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            Socket peer = null;
            Thread accept = new Thread(() =>
            {
                peer = listener.AcceptSocket();
                peer.Send(Encoding.ASCII.GetBytes("SlaveConnected"));
            });
            accept.IsBackground = true;
            accept.Start();
            try
            {
                RenteRoNet.WithRenteRo((main, book) =>
                {
                    CameraSwitchMode mode = Field<CameraSwitchMode>(main, "cameraMode");
                    RenteRoNet.Raise(mode, "OnClick", EventArgs.Empty);
                    RenteRoNet.Until(() => mode.CameraModeSelected == CameraSwitchMode.CameraMode.Network, 30, "the greeting");
                    var closed = new ManualResetEvent(false);
                    // Should closing hang, the slave's late answer ends the wait, so the test fails
                    // instead of hanging.
                    Thread late = new Thread(() =>
                    {
                        closed.WaitOne(30000);
                        peer.Send(Encoding.ASCII.GetBytes("SlaveDisconnected"));
                    });
                    late.IsBackground = true;
                    late.Start();
                    Stopwatch sw = Stopwatch.StartNew();
                    main.Close();
                    closed.Set();
                    Assert.InRange(sw.ElapsedMilliseconds, 0, 15000);
                    Assert.True(main.IsDisposed);
                    late.Join(5000);
                });
            }
            finally
            {
                listener.Stop();
                if (peer != null)
                    peer.Close();
            }
        }
    }
}
