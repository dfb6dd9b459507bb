/*
 * Drives RenteRo's windows under Mono on an X server that has no window manager: a camera LCD, the
 * capture button's pictures, the program's startup with simulated cameras, and the time-capture
 * countdown. Private fields are read by reflection through Field. StartInEmptyFolder swaps the
 * working folder and the EDSDK_SIM_CAMERAS variable, then starts FormMain. A UI-thread timer
 * closes the trial notice and cancels the new-book dialog as they appear. The body then gets the
 * main window, and the folder and variable are restored afterwards. ActivateAsWindowManager sets
 * the root property that makes Mono raise Activated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class RenteRoStartTests
    {
        /// <summary>
        /// These Xlib entry points are only used by ActivateAsWindowManager, and loading
        /// libX11.so.6 ties these tests to an X display.
        /// </summary>
        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11.so.6")] static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11.so.6")] static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, IntPtr[] data, int count);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// Does what a window manager does when the user clicks a window: it names the window in the
        /// root's _NET_ACTIVE_WINDOW, and Mono then raises Activated. Xvfb runs no window manager.
        /// </summary>
        internal static void ActivateAsWindowManager(Form form)
        {
            // A null display name makes Xlib use the DISPLAY environment variable.
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            // Format 32 with a count of 1 stores a single window id, and mode 0 replaces any
            // earlier value of the property.
            XChangeProperty(display, XDefaultRootWindow(display), XInternAtom(display, "_NET_ACTIVE_WINDOW", false),
                XInternAtom(display, "WINDOW", false), 32, 0, new[] { form.Handle }, 1);
            // Closing the display also flushes the queued property change to the server.
            XCloseDisplay(display);
        }

        [Fact]
        public void TabOnAnLcdWhoseCameraIsGoneDoesNothing()
        {
            using (Form form = new Form())
            {
                RenteRo.Parts.CameraLCD lcd = new RenteRo.Parts.CameraLCD();
                form.Controls.Add(lcd);
                form.Show();
                lcd.Is_Focused += f => { };
                // A left click at (2,2) on the private lblTv label is what selects the LCD;
                // Is_Focused is hooked just before it.
                RenteRoNet.Raise(Field<Label>(lcd, "lblTv"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                Assert.True(lcd.IsSelected);
                // Once the camera is disabled, Tab through CircleSelect must leave the LCD
                // selected.
                lcd.SetEnable(false);      // the camera was unplugged
                lcd.CircleSelect();        // Tab
                Assert.True(lcd.IsSelected);
            }
        }

        [Fact]
        public void CaptureButtonShowsTheDisabledPictureAfterAClickAndTheEnabledOneAgain()
        {
            using (RenteRo.Parts.CaptureButton button = new RenteRo.Parts.CaptureButton())
            {
                // The art is blank: colour the enabled and the disabled picture apart.
                ImageList pictures = Field<ImageList>(button, "imgCap");
                // After the clear, Lime lands at index 0 and Blue at index 1; the asserts expect
                // Blue while disabled and Lime once enabled again.
                pictures.Images.Clear();
                foreach (Color colour in new[] { Color.Lime, Color.Blue })
                {
                    Bitmap picture = new Bitmap(pictures.ImageSize.Width, pictures.ImageSize.Height);
                    using (Graphics g = Graphics.FromImage(picture)) g.Clear(colour);
                    pictures.Images.Add(picture);
                }
                PictureBox shown = Field<PictureBox>(button, "bPicCapture");
                RenteRoNet.Raise(shown, "OnClick", EventArgs.Empty);
                Assert.False(button.Enabled);
                // Comparing ToArgb values avoids Color equality, which also compares names; pixel
                // (1,1) lies inside any picture of at least 2x2.
                Assert.Equal(Color.Blue.ToArgb(), ((Bitmap)shown.Image).GetPixel(1, 1).ToArgb());
                button.Enabled = true;
                Assert.Equal(Color.Lime.ToArgb(), ((Bitmap)shown.Image).GetPixel(1, 1).ToArgb());
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            // An unknown name makes GetField return null and the call throw; a field of another
            // type fails the cast.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Starts RenteRo in a fresh empty working folder (the licence and XML files are relative
        /// to it) with the given number of simulated cameras: the trial notice is closed (the trial
        /// goes on) and the new-book dialog, once seen, cancelled (Esc). body gets the main window
        /// and the names of the forms seen.
        /// </summary>
        static void StartInEmptyFolder(string cameras, Action<RenteRo.FormMain, List<string>> body)
        {
            string old = Environment.CurrentDirectory;
            // The "N" format gives 32 hex digits with no dashes, so every run gets a folder of its
            // own.
            string dir = Path.Combine(Path.GetTempPath(), "rentero-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string oldCameras = Environment.GetEnvironmentVariable("EDSDK_SIM_CAMERAS");
            Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", cameras);
            var seen = new List<string>();
            RenteRo.FormMain main = null;
            bool startupSeen = false;
            // A WinForms timer ticks on the UI thread whenever messages are pumped, including
            // inside the modal loops of the dialogs it closes.
            Timer driver = new Timer { Interval = 100 };
            driver.Tick += delegate
            {
                foreach (Form f in EnumerateOpenForms())
                {
                    string name = f.GetType().Name;
                    // Each form type name is kept once, in the order it was first seen.
                    if (!seen.Contains(name)) seen.Add(name);
                    if (name == "frmActivation" && f.Visible) f.Close();
                    if (name == "FormStartup" && f.Visible)
                    {
                        startupSeen = true;
                        // Setting DialogResult on a modal form ends its ShowDialog, and
                        // startupSeen ends the wait below.
                        f.DialogResult = DialogResult.Cancel;
                    }
                }
            };
            try
            {
                // The folder is switched inside try so that finally always switches it back.
                Environment.CurrentDirectory = dir;
                driver.Start();
                main = new RenteRo.FormMain();
                // The splash is shown and closed inside Load, before any timer tick.
                Field<Form>(main, "frmSplash").VisibleChanged += delegate(object sender, EventArgs e)
                {
                    if (((Form)sender).Visible) seen.Add("FormSplash");
                };
                main.Show();
                // Xvfb runs no window manager, so Activated is raised only through this property;
                // the wait then allows 30 s for the new-book dialog.
                ActivateAsWindowManager(main);
                RenteRoNet.Until(() => startupSeen, 30, "the new-book dialog");
                body(main, seen);
            }
            finally
            {
                // The driver is stopped first so that its ticks no longer touch forms while the
                // main window closes.
                driver.Stop();
                if (main != null)
                {
                    main.Close();
                    main.Dispose();
                }
                Environment.CurrentDirectory = old;
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", oldCameras);
                // An IOException only leaves the temporary folder behind rather than failing the
                // test.
                try { Directory.Delete(dir, true); } catch (IOException) { }
            }
        }

        [Fact]
        public void StartShowsTrialDialogThenMainWindowWithBothCamerasAndNewBookDialog()
        {
            StartInEmptyFolder("2", (main, seen) =>
            {
                // Let the camera events of the second control arrive.
                Stopwatch sw = Stopwatch.StartNew();
                // The right label keeps text starting with "Camera" until its camera reports;
                // messages are pumped for up to 10 s.
                while (sw.ElapsedMilliseconds < 10000 && Field<Label>(main, "lblCamRight").Text.StartsWith("Camera"))
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }

                Assert.Contains("FormSplash", seen);
                Assert.Contains("frmActivation", seen);
                Assert.True(main.Visible);
                Assert.Equal(2, Field<int>(main, "CamCount"));
                foreach (string label in new[] { "lblCamLeft", "lblCamRight" })
                {
                    string text = Field<Label>(main, label).Text;
                    // Each of these texts marks a side without a working camera.
                    Assert.False(text == "" || text == "No device" || text.StartsWith("Don't have") || text.StartsWith("Camera -"), label + ": " + text);
                }
                Assert.True(Field<bool>(main, "isCamLeft") && Field<bool>(main, "isCamRight"));
                Assert.NotEqual(Field<Label>(main, "lblCamLeft").Text, Field<Label>(main, "lblCamRight").Text);
            });
        }

        /// <summary>With no camera connected, both sides' status says so and no camera counts as ready.</summary>
        [Fact]
        public void NoCamera_StatusSaysNoCameraOnEitherSide()
        {
            StartInEmptyFolder("0", (main, seen) =>
            {
                // The test first waits up to 10 s for the right caption to be set at all, then
                // checks both exact captions.
                RenteRoNet.Until(() => Field<RenteRo.Parts.ProgressLabel>(main, "pgBarRight").Caption != "", 10, "the right camera's status");
                Assert.Equal("Don't have Left camera.", Field<RenteRo.Parts.ProgressLabel>(main, "pgBarLeft").Caption);
                Assert.Equal("Don't have Right camera.", Field<RenteRo.Parts.ProgressLabel>(main, "pgBarRight").Caption);
                Assert.False(Field<bool>(main, "isCamLeft") || Field<bool>(main, "isCamRight"));
            });
        }

        static IEnumerable<Form> EnumerateOpenForms()
        {
            var list = new List<Form>();
            // The timer closes forms while looping over them, which changes Application.OpenForms,
            // so a copy is enumerated instead.
            foreach (Form f in Application.OpenForms) list.Add(f);
            return list;
        }

        [Fact]
        public void TimeCaptureCountsDownAgainOnEveryShowAndCancelStopsIt()
        {
            RenteRo.FormTimeCapture ft = new RenteRo.FormTimeCapture();
            try
            {
                // With a delay of 1, two shows must take at least 1500 ms together, so the
                // countdown has to start again on the second show.
                ft.TimerDelay = 1;
                Stopwatch sw = Stopwatch.StartNew();
                Assert.Equal(DialogResult.OK, ft.ShowDialog());
                Assert.Equal(DialogResult.OK, ft.ShowDialog());
                Assert.InRange(sw.ElapsedMilliseconds, 1500, 10000);

                Timer cancel = new Timer { Interval = 200 };
                // The timer stops itself first so it fires only once, pressing Cancel at about 200
                // ms, long before a delay of 30 runs out.
                cancel.Tick += delegate { cancel.Stop(); ft.CancelButton.PerformClick(); };
                ft.TimerDelay = 30;
                cancel.Start();
                Assert.Equal(DialogResult.Cancel, ft.ShowDialog());
            }
            finally
            {
                // A form shown with ShowDialog is only hidden when it closes, so it is disposed
                // here.
                ft.Dispose();
            }
        }
    }
}
