using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PictureControl;
using ThumbPagesControl;
using Xunit;
using static Tests.RenteRoNet;
using static Tests.RenteRoStartTests;

namespace Tests
{
    /// <summary>
    /// RenteRo's capture and view jobs on two simulated cameras, through FormMain as the program
    /// joins it: behind the trial notice, from the main window's keys and menus. Each test starts
    /// its own book (File > New book) and points the cameras at a fresh scene of plain coloured
    /// pages, so shot n photographs colour n.
    /// </summary>
    public class RenteRoCaptureTests : IClassFixture<RenteRoCaptureTests.Program>
    {
        static readonly Color[] Colours = { Color.Red, Color.Lime, Color.Blue, Color.Yellow, Color.Magenta, Color.Cyan, Color.Orange, Color.Purple };

        /// <summary>Starts FormMain once for the class in an empty working folder.</summary>
        public class Program : IDisposable
        {
            public RenteRo.FormMain Main;
            public string Dir, Book;
            public readonly Dictionary<string, Action<Form>> Answers = new Dictionary<string, Action<Form>>();
            readonly List<Form> handled = new List<Form>();
            readonly Dictionary<Form, Stopwatch> unanswered = new Dictionary<Form, Stopwatch>();
            readonly Timer driver = new Timer { Interval = 100 };
            readonly string oldDir = Environment.CurrentDirectory, oldCameras = Environment.GetEnvironmentVariable("EDSDK_SIM_CAMERAS");
            string bookTitle, suffix;
            int start, digits;

            public Program()
            {
                Dir = Path.Combine(Path.GetTempPath(), "renterocap-" + Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(Path.Combine(Dir, "XML"));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "XML", "Template.txt"), Path.Combine(Dir, "XML", "Template.txt"));
                Environment.CurrentDirectory = Dir;
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", "2");
                Answers["frmActivation"] = f => f.Close();          // the trial goes on
                Answers["FormStartup"] = f =>
                {
                    Field<TextBox>(f, "txtBookTitle").Text = bookTitle;
                    Field<TextBox>(f, "txtDestination").Text = Dir;
                    Field<TextBox>(f, "txtPrefix").Text = "p";
                    Field<TextBox>(f, "txtSuffix").Text = suffix;
                    Field<NumericUpDown>(f, "numStart").Value = start;
                    Field<NumericUpDown>(f, "numDigit").Value = digits;
                    Raise(Field<Label>(f, "lblStart"), "OnClick", EventArgs.Empty);
                };
                driver.Tick += delegate
                {
                    handled.RemoveAll(f => !f.Visible);   // a dialog shown again is answered again
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (f.Visible && !handled.Contains(f) && Answers.ContainsKey(f.GetType().Name))
                        {
                            handled.Add(f);
                            Answers[f.GetType().Name](f);
                        }
                        else if (f.Visible && f.Modal && !Answers.ContainsKey(f.GetType().Name))
                        {
                            // A dialog no test expects (a message box) is closed after 30 s rather than hang the run.
                            if (!unanswered.ContainsKey(f)) unanswered[f] = Stopwatch.StartNew();
                            else if (unanswered[f].ElapsedMilliseconds > 30000) f.Close();
                        }
                    }
                };
                driver.Start();
                NewBookNaming("first", 1, 3, "");
                Main = new RenteRo.FormMain();
                Main.Show();
                ActivateAsWindowManager(Main);
                Until(() => Field<bool>(Main, "haveBookProject") && Field<bool>(Main, "isCamRight"), 40);
            }

            /// <summary>File > New book with the given title and naming; the next shots take the colours from the first.</summary>
            public void NewBook(string title, int start = 1, int digits = 3, string suffix = "")
            {
                string scene = Path.Combine(Dir, "scene-" + title);
                Directory.CreateDirectory(scene);
                for (int i = 0; i < Colours.Length; i++)
                {
                    using (Bitmap b = new Bitmap(600, 800))
                    using (Graphics g = Graphics.FromImage(b))
                    {
                        g.Clear(Colours[i]);
                        b.Save(Path.Combine(scene, i + ".png"));
                    }
                }
                Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE", scene);
                NewBookNaming(title, start, digits, suffix);
                Book = Path.Combine(Dir, title);
                Menu("newBookToolStripMenuItem");
                Until(() => Thumbs.EnableCapture);
            }

            void NewBookNaming(string title, int start, int digits, string suffix)
            {
                bookTitle = title;
                this.start = start;
                this.digits = digits;
                this.suffix = suffix;
            }

            public CaptureThumb Thumbs { get { return Field<CaptureThumb>(Main, "capThumb"); } }
            public PicViewControl Left { get { return Field<PicViewControl>(Main, "picLeft"); } }
            public PicViewControl Right { get { return Field<PicViewControl>(Main, "picRight"); } }

            public void Menu(string item)
            {
                Field<ToolStripMenuItem>(Main, item).PerformClick();
                Pump(100);
            }

            public void Key(Keys key, Form to = null)
            {
                to = to ?? Main;
                Message m = Message.Create(to.Handle, 0x100, (IntPtr)(int)key, IntPtr.Zero);
                to.PreProcessMessage(ref m);
                Pump(100);
            }

            /// <summary>A key that shoots; returns once capture is enabled again.</summary>
            public void Shoot(Keys key)
            {
                Key(key);
                Until(() => Thumbs.EnableCapture);
                Pump(500);
            }

            public void Dispose()
            {
                driver.Stop();
                Main.Close();
                Main.Dispose();
                Environment.CurrentDirectory = oldDir;
                Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE", null);
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", oldCameras);
                try { Directory.Delete(Dir, true); } catch (IOException) { }
            }
        }

        readonly Program p;

        public RenteRoCaptureTests(Program program)
        {
            p = program;
            p.Answers.Remove("FormPercent");
        }

        static void Pump(int ms)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>The scene colour a page shows (the centre pixel, JPEG-tolerant).</summary>
        static int Colour(Image image)
        {
            Color c = ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
            return Array.FindIndex(Colours, k => Math.Abs(k.R - c.R) + Math.Abs(k.G - c.G) + Math.Abs(k.B - c.B) < 90);
        }

        int Page(string name)
        {
            using (Bitmap b = new Bitmap(Path.Combine(p.Book, name)))
                return Colour(b);
        }

        T Of<T>(string name)
        {
            return Field<T>(p.Main, name);
        }

        // ---- capture ----

        /// <summary>
        /// Enter shoots the left camera, then the right: the files take the book's naming (prefix,
        /// digits, start page, suffix), both viewers show them with their page numbers, and the
        /// strip gains the spread.
        /// </summary>
        [Fact]
        public void EnterCapturesBothPagesIntoTheBookAndTheStrip()
        {
            p.NewBook("pair", 5, 4, "s");
            p.Shoot(Keys.Enter);
            p.Shoot(Keys.Enter);

            Assert.Equal(new[] { 0, 1, 2, 3 }, new[] { Page("p0005s.JPG"), Page("p0006s.JPG"), Page("p0007s.JPG"), Page("p0008s.JPG") });
            Assert.Equal(new[] { 2, 3 }, new[] { Colour(p.Left.ImageBitmap), Colour(p.Right.ImageBitmap) });
            Assert.Equal(new[] { "7", "8" }, new[] { p.Left.Caption, p.Right.Caption });
            List<dThumb> strip = p.Thumbs.books[0].Thumb;
            Assert.Equal(3, strip.Count);   // two spreads and the empty one for the next pair
            Assert.EndsWith("p0007s.JPG", strip[1].FileLeft);
            Assert.EndsWith("p0008s.JPG", strip[1].FileRight);
        }

        [Fact]
        public void TestCaptureShootsTestFilesWithoutAPage()
        {
            p.NewBook("test");
            p.Shoot(Keys.Enter);
            p.Shoot(Keys.Add);

            using (Image test = Image.FromFile(Path.Combine(p.Dir, "Test.JPG")))
                Assert.Equal(3, Colour(test));
            Assert.Equal(new[] { "Test", "Test" }, new[] { p.Left.Caption, p.Right.Caption });
            Assert.Equal(2, Directory.GetFiles(p.Book, "*.JPG").Length);
            Assert.Equal(2, p.Thumbs.books[0].Thumb.Count);
        }

        /// <summary>- retakes the last spread, / its left page only, * its right page only.</summary>
        [Fact]
        public void ReplaceRetakesBothLeftOrRightPageOfTheLastSpread()
        {
            p.NewBook("replace");
            p.Shoot(Keys.Enter);
            p.Shoot(Keys.Enter);
            p.Shoot(Keys.Subtract);
            Assert.Equal(new[] { 0, 1, 4, 5 }, new[] { Page("p001.JPG"), Page("p002.JPG"), Page("p003.JPG"), Page("p004.JPG") });
            p.Shoot(Keys.Divide);
            Assert.Equal(new[] { 6, 5 }, new[] { Page("p003.JPG"), Page("p004.JPG") });
            p.Shoot(Keys.Multiply);
            Assert.Equal(new[] { 6, 7 }, new[] { Page("p003.JPG"), Page("p004.JPG") });
            Assert.Equal(3, p.Thumbs.books[0].Thumb.Count);
        }

        /// <summary>
        /// Insert puts a spread before the last one; Esc renumbers the files after it. Delete
        /// with Up retakes an earlier spread; Down past the last goes back to new spreads.
        /// </summary>
        [Fact]
        public void InsertAndReplaceModesRenumberAndRetakeTheChosenSpread()
        {
            p.NewBook("insert");
            p.Shoot(Keys.Enter);
            p.Shoot(Keys.Enter);
            p.Key(Keys.Insert);
            p.Shoot(Keys.Enter);
            p.Key(Keys.Escape);
            Assert.Equal(new[] { 0, 1, 4, 5, 2, 3 }, new[] { "p001", "p002", "p003", "p004", "p005", "p006" }.Select(n => Page(n + ".JPG")));

            p.Key(Keys.Delete);
            p.Key(Keys.Up);
            p.Shoot(Keys.Enter);
            Assert.Equal(new[] { 0, 6, 7, 2 }, new[] { Page("p001.JPG"), Page("p003.JPG"), Page("p004.JPG"), Page("p005.JPG") });
            p.Key(Keys.Down);
            Assert.Equal(CaptureThumb.CaptureMode.New, p.Thumbs.CapMode);
        }

        /// <summary>With the timer on, FormTimeCapture counts down between pairs; its Cancel ends the series.</summary>
        [Fact]
        public void TimerCapturesPairAfterPairUntilCancelled()
        {
            p.NewBook("timer");
            RenteRo.Parts.TimerButton timer = Of<RenteRo.Parts.TimerButton>("timerBtn");
            Field<NumericUpDown>(timer, "numDelay").Value = 1;
            Raise(Field<CheckBox>(timer, "chkTimer"), "OnClick", EventArgs.Empty);
            int countdowns = 0;
            p.Answers["FormTimeCapture"] = f => { if (++countdowns == 2) f.CancelButton.PerformClick(); };
            try
            {
                p.Key(Keys.Enter);
                Until(() => countdowns == 2 && p.Thumbs.EnableCapture, 30);
            }
            finally
            {
                p.Answers.Remove("FormTimeCapture");
            }
            Assert.False(timer.UseTimer);
            Assert.Equal(4, Directory.GetFiles(p.Book, "*.JPG").Length);
        }

        /// <summary>
        /// Crop and capture (NumPad0, Enter in auto crop mode) crops the shown pages, then shoots.
        /// C crops the shown pages to the markers. Saving the crop needs the JPEG encoder's MIME
        /// type, a hidden string: the save fails and capture stays off until the next book.
        /// </summary>
        [Fact]
        public void CropModesAndCropToTheMarkers()
        {
            p.NewBook("crop");
            p.Menu("autoCropModeToolStripMenuItem");
            Assert.False(Of<ToolStripMenuItem>("captureEnterToolStripMenuItem").Enabled);
            Assert.True(Of<ToolStripMenuItem>("cropAndCaptureLREnterToolStripMenuItem").Enabled);
            Assert.Equal(1, Of<Label>("lblCropMode").ImageIndex);
            p.Key(Keys.Enter);   // the shot starts once the crop worker is done
            Until(() => Directory.GetFiles(p.Book, "*.JPG").Length == 2 && p.Thumbs.EnableCapture);
            Pump(500);
            Raise(Of<Label>("lblManualCrop"), "OnClick", EventArgs.Empty);
            Assert.True(Of<ToolStripMenuItem>("manualCropModeToolStripMenuItem").Checked);

            Rectangle marker = p.Left.CropRectSrc;
            p.Key(Keys.C);
            // The crop worker reloads the viewer from its own thread; read it once the worker is done.
            Until(() => !Of<System.ComponentModel.BackgroundWorker>("bw").IsBusy);
            Assert.Equal(marker.Size, p.Left.ImageBitmap.Size);
        }

        // ---- view ----

        /// <summary>I and O step through the zoom levels; the balloon shows the level and I in it zooms on.</summary>
        [Fact]
        public void ZoomStepsFitAndThePercentBalloon()
        {
            p.NewBook("zoom");
            p.Shoot(Keys.Enter);
            var shown = new List<int>();
            p.Answers["FormPercent"] = f =>
            {
                shown.Add(((RenteRo.FormPercent)f).Percent);
                if (shown.Count == 1) p.Key(Keys.I, f);
            };
            p.Key(Keys.I);
            Assert.Equal(new[] { 25, 50 }, shown);
            Assert.Equal(50, (int)p.Left.ZoomPercent);
            Assert.True(Of<ToolStripMenuItem>("zoom50").Checked);
            p.Key(Keys.O);
            Assert.Equal(25, (int)p.Right.ZoomPercent);
            p.Menu("fitToolStripMenuItem");
            Assert.Equal(PicViewControl.ViewType.FitPage, p.Left.ViewMode);
            Assert.Equal(new[] { 25, 50, 25, 0 }, shown);
        }

        [Fact]
        public void GridMagnifierCaptionsBarsAndFullScreen()
        {
            p.Menu("showGridToolStripMenuItem");
            p.Key(Keys.M);
            p.Menu("counterToolStripMenuItem");
            Assert.True(p.Left.ShowGrid && p.Right.ShowGrid && p.Left.ShowMagnify && p.Right.ShowMagnify && p.Left.ShowLabel && p.Right.ShowLabel);
            p.Menu("showGridToolStripMenuItem");
            p.Key(Keys.M);
            p.Menu("counterToolStripMenuItem");
            Assert.False(p.Left.ShowGrid || p.Right.ShowMagnify || p.Right.ShowLabel);

            // The menu bar and full screen come back by their keys while the menu is hidden.
            p.Menu("statusBarToolStripMenuItem");
            p.Menu("menuBarToolStripMenuItem");
            Assert.False(Of<StatusStrip>("statusMain").Visible || Of<MenuStrip>("menuMain").Visible);
            p.Menu("statusBarToolStripMenuItem");
            p.Key(Keys.Control | Keys.M);
            Assert.True(Of<MenuStrip>("menuMain").Visible);
            p.Key(Keys.F11);
            Assert.Equal(new object[] { FormBorderStyle.None, false }, new object[] { p.Main.FormBorderStyle, Of<MenuStrip>("menuMain").Visible });
            p.Key(Keys.F11);
            Assert.Equal(new object[] { FormBorderStyle.Sizable, true, true },
                new object[] { p.Main.FormBorderStyle, Of<MenuStrip>("menuMain").Visible, Of<StatusStrip>("statusMain").Visible });
        }

        /// <summary>Dragging the left marker's corner resizes the right one when the markers are linked, not otherwise.</summary>
        [Fact]
        public void LinkedMarkersFollowEachOther()
        {
            p.NewBook("markers");
            p.Shoot(Keys.Enter);
            Action drag = () =>
            {
                Label corner = p.Left.Controls.OfType<Label>().Single(l => l.Name == "7");
                Raise(corner, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
                Raise(corner, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 23, 13, 0));
                Raise(corner, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 23, 13, 0));
            };
            Assert.True(Of<ToolStripMenuItem>("showMarkerLRToolStripMenuItem").Checked);
            Size before = p.Right.CropRectSrc.Size;
            drag();
            Assert.NotEqual(before, p.Right.CropRectSrc.Size);
            Assert.Equal(p.Left.CropRectSrc.Size, p.Right.CropRectSrc.Size);

            p.Menu("showMarkerToolStripMenuItem");
            Size right = p.Right.CropRectSrc.Size;
            drag();
            Assert.Equal(right, p.Right.CropRectSrc.Size);
            Assert.NotEqual(right, p.Left.CropRectSrc.Size);
            p.Menu("showMarkerLRToolStripMenuItem");
        }

        // ---- cameras ----

        /// <summary>Live view from the menu and from the left viewer's button: frames of the left camera, until it is ended.</summary>
        [Fact]
        public void LiveViewFromTheMenuAndTheViewerButton()
        {
            int frames = 0;
            CanonSDK.CameraControl.Device_EvfDataChanged count = (s, e, b) => frames++;
            CanonSDK.CameraControl cam = Of<CanonSDK.CameraControl>("cameraControl1");
            cam.DeviceEvfDataChanged += count;
            try
            {
                Action<Action, Action> onOff = (on, off) =>
                {
                    p.Left.ClearImage = true;
                    on();
                    Until(() => p.Left.ImageBitmap != null && p.Left.ImageBitmap.Width == 640);
                    off();
                    Pump(1000);
                    frames = 0;
                    Pump(1500);
                    Assert.Equal(0, frames);
                };
                onOff(() => p.Menu("liveViewToolStripMenuItem"), () => p.Menu("endLiveViewToolStripMenuItem"));
                Label button = Field<Label>(p.Left, "lblLive");
                Assert.True(button.Visible);
                onOff(() => Raise(button, "OnClick", EventArgs.Empty), () => Raise(button, "OnClick", EventArgs.Empty));
            }
            finally
            {
                cam.DeviceEvfDataChanged -= count;
            }
        }

        /// <summary>
        /// A picked LCD item steps with the arrows, Tab moves on and the wheel steps too; each value
        /// reaches the camera and comes back from it. Battery 1 % shows the low-battery alert.
        /// </summary>
        [Fact]
        public void LcdSettingsReachTheCameraAndBatteryLowAlerts()
        {
            CanonSDK.CameraControl cam = Of<CanonSDK.CameraControl>("cameraControl1");
            var fromCamera = new List<uint[]>();
            CanonSDK.CameraControl.PropertyChanged seen = (set, cap, e) => fromCamera.Add(new[] { cap.Tv, cap.Av });
            cam.Property_Changed += seen;
            try
            {
                RenteRo.Parts.CameraLCD lcd = Of<RenteRo.Parts.CameraLCD>("camLCDLeft");
                CanonSDK.CameraProperties.PropertyDescript allowed = lcd.CamPropDesc;
                uint tv = lcd.CaptureProperty.Tv, av = lcd.CaptureProperty.Av;
                Action<Action, int, int> step = (keys, dTv, dAv) =>
                {
                    tv = (uint)allowed.Tv[allowed.Tv.IndexOf((int)tv) + dTv];
                    av = (uint)allowed.Av[allowed.Av.IndexOf((int)av) + dAv];
                    keys();
                    Until(() => fromCamera.Any(v => v[0] == tv && v[1] == av));
                    Pump(300);
                    Assert.Equal(new[] { tv, av }, new[] { lcd.CaptureProperty.Tv, lcd.CaptureProperty.Av });
                };
                // Up the list where it can go up (other tests may have left a camera at its end).
                Func<List<int>, uint, int> way = (list, v) => list.IndexOf((int)v) < list.Count - 1 ? 1 : -1;
                Raise(Field<Label>(lcd, "lblTv"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                int d = way(allowed.Tv, tv);
                step(() => p.Key(d > 0 ? Keys.Right : Keys.Left), d, 0);
                d = way(allowed.Av, av);
                step(() => { p.Key(Keys.Tab); p.Key(d > 0 ? Keys.Right : Keys.Left); }, 0, d);
                d = way(allowed.Av, av);
                step(() => Raise(p.Main, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 5, 5, d * 120)), 0, d);
                Assert.True(lcd.IsSelected);
                p.Key(Keys.Escape);
                Assert.False(lcd.IsSelected);

                RenteRo.Parts.Battery battery = Of<RenteRo.Parts.Battery>("batCamLeft");
                Assert.Equal(80, battery.BatteryLevel);
                cam.SetProperty(CanonSDK.EDSDK.PropID_BatteryLevel, 1);
                Until(() => p.Left.ShowAlert && p.Left.AlertCaption == "Battery Low!");
                cam.SetProperty(CanonSDK.EDSDK.PropID_BatteryLevel, 80);
                Until(() => !p.Left.ShowAlert && battery.BatteryLevel == 80);
            }
            finally
            {
                cam.Property_Changed -= seen;
            }
        }

        [Fact]
        public void InvertCamerasSwapsLeftAndRight()
        {
            p.NewBook("invert");
            p.Menu("invertCameraToolStripMenuItem");
            try
            {
                Assert.EndsWith("2", Of<Label>("lblCamLeft").Text);
                Assert.EndsWith("1", Of<Label>("lblCamRight").Text);
                p.Shoot(Keys.Enter);
                Assert.Equal(new[] { 0, 1 }, new[] { Page("p001.JPG"), Page("p002.JPG") });
            }
            finally
            {
                p.Menu("invertCameraToolStripMenuItem");
            }
            Assert.EndsWith("1", Of<Label>("lblCamLeft").Text);
        }

        class Pulses : TraceListener
        {
            public readonly List<string> Lines = new List<string>();
            public override void Write(string message) { }
            public override void WriteLine(string message) { if (message.StartsWith("KeyboardSemi")) Lines.Add(message); }
        }

        /// <summary>
        /// The V-shape cradle is pulsed through the keyboard LEDs: once per pair, and with PageUp
        /// and PageDown once the lift items are shown. The three-key sequence that shows them is a
        /// hidden string, so the test shows them as that sequence does.
        /// </summary>
        [Fact]
        public void LiftPulsesPerPairAndWithPageUpAndPageDown()
        {
            Pulses log = new Pulses();
            Trace.Listeners.Add(log);
            string[] items = { "toolStripSepVGlass", "liftUpVShapeToolStripMenuItem", "liftDownVShapeToolStripMenuItem" };
            try
            {
                p.NewBook("lift");
                p.Shoot(Keys.Enter);
                Assert.Equal(Enumerable.Repeat("KeyboardSemi pulse: SCROLL", 6), log.Lines);
                log.Lines.Clear();
                foreach (string item in items) Of<ToolStripItem>(item).Visible = true;
                p.Key(Keys.PageUp);
                p.Key(Keys.PageDown);
                Assert.Equal(Enumerable.Repeat("KeyboardSemi pulse: SCROLL", 6).Concat(Enumerable.Repeat("KeyboardSemi pulse: CAPITAL", 6)), log.Lines);
            }
            finally
            {
                Trace.Listeners.Remove(log);
                foreach (string item in items) Of<ToolStripItem>(item).Visible = false;
            }
        }

        // ---- help, licence, exit ----

        [Fact]
        public void LogAboutUpdateActivationAndExit()
        {
            p.Menu("showLogToolStripMenuItem");
            Form log = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Log");
            log.Close();

            string reg = Activation.Activation.Data.RegistrationCode, act = Activation.Activation.Data.ActivationCode;
            string code = null;
            p.Answers["AboutBox"] = f => { code = Field<TextBox>(f, "txtCode").Text; f.Close(); };
            Activation.Activation.Data.RegistrationCode = "REGISTRATIONCODE";
            Activation.Activation.Data.ActivationCode = "";
            try
            {
                p.Menu("aboutRenteRoToolStripMenuItem");
            }
            finally
            {
                Activation.Activation.Data.RegistrationCode = reg;
                Activation.Activation.Data.ActivationCode = act;
            }
            Assert.Equal("REGI-STRA-TION-CODE", code);

            // The latest version comes through a pipe, once the form is shown.
            string latest = Path.Combine(p.Dir, "latest.txt");
            System.Diagnostics.Process.Start("mkfifo", latest).WaitForExit();
            Environment.SetEnvironmentVariable(RenteRo.CheckUpdate.VersionFileVariable, latest);
            string shown = null;
            bool onUiThread = false;
            p.Answers["UpdateVersion"] = f =>
            {
                Field<Label>(f, "lblLatestversion").TextChanged += delegate { onUiThread = !f.InvokeRequired; };
                System.Threading.Tasks.Task.Run(() => File.WriteAllText(latest, "9.8.7\n"));
                Until(() => Field<Label>(f, "lblLatestversion").Text != "Loading...");
                shown = Field<Label>(f, "lblLatestversion").Text;
                f.Close();
            };
            try
            {
                p.Menu("checkUpdateToolStripMenuItem");
            }
            finally
            {
                Environment.SetEnvironmentVariable(RenteRo.CheckUpdate.VersionFileVariable, null);
            }
            Assert.Equal("9.8.7", shown);
            Assert.True(onUiThread);

            // The trial notice again; closing it goes on with the trial, so only Activation is offered.
            p.Menu("activationToolStripMenuItem");
            Assert.True(Of<ToolStripMenuItem>("activationToolStripMenuItem").Enabled);
            Assert.False(Of<ToolStripMenuItem>("deactivateToolStripMenuItem").Enabled);

            // Exit asks the open forms, in turn, to close for the application. The first one asked
            // refuses here, so the test process keeps its windows (other tests' ones too).
            var reasons = new List<CloseReason>();
            FormClosingEventHandler keep = (s, e) => { reasons.Add(e.CloseReason); e.Cancel = true; };
            List<Form> open = Application.OpenForms.Cast<Form>().ToList();
            open.ForEach(f => f.FormClosing += keep);
            p.Menu("exitToolStripMenuItem");
            open.ForEach(f => f.FormClosing -= keep);
            Assert.Equal(CloseReason.ApplicationExitCall, Assert.Single(reasons));
        }
    }
}
