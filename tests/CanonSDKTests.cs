/*
 * Tests the camera wrapper classes against a simulated SDK that reads the EDSDK_SIM_CAMERAS and
 * EDSDK_SIM_SCENE environment variables. Rig sets those variables and, when asked, draws a
 * two-coloured page into a scene folder. It also hooks every CameraControl event into fields and
 * shows the control on a form. Tests then start control, take pictures or set properties, and poll
 * with WaitFor while pumping messages. AssertPage checks that an image still shows the page's red
 * left and blue right halves, which verifies downloaded shots, live-view frames and RAWtoBMP
 * output alike.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CanonSDK;
using CanonSDK.RAW;
using Xunit;

namespace Tests
{
    // CameraControl, Canon and RAWtoBMP against the simulated camera (stubs/EDSDK.cs).
    public class CanonSDKTests
    {
        // A CameraControl on a shown form, with every event hooked as RenteRo's FormMain does.
        class Rig : IDisposable
        {
            public readonly string Dir = Path.Combine(Path.GetTempPath(), "canonsdk-" + Guid.NewGuid().ToString("N"));
            public readonly Form Form = new Form();
            public readonly CameraControl Camera = new CameraControl();
            public string Device;
            /// <summary>
            /// Starts at -1 so that any report, even 0, raises it. Math.Max keeps the highest
            /// value, so a late smaller report cannot lower it.
            /// </summary>
            public int Progress = -1;
            public bool Completed;
            public Bitmap Frame;
            public CameraProperties.CaptureProperties Capture;

            public Rig(string cameras, bool scene)
            {
                Directory.CreateDirectory(Dir);
                // Environment variables are shared by the whole process, so they are set before
                // the control reads them and cleared in Dispose.
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", cameras);
                Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE", scene ? Path.Combine(Dir, "scene") : null);
                if (scene)
                {
                    Directory.CreateDirectory(Path.Combine(Dir, "scene"));
                    // The scene page is 1600x1200, and a picture taken from it is expected at that
                    // same size.
                    Page(1600, 1200).Save(Path.Combine(Dir, "scene", "page1.png"), ImageFormat.Png);
                }
                Camera.DeviceChange += (s, e) => Device = (string)s;
                Camera.DeviceStatus += (s, e) => { };
                Camera.DeviceError += (s, e) => { };
                Camera.DeviceWarning += (s, e) => { };
                Camera.LoadProgressChanged += (s, e) => Progress = Math.Max(Progress, e.ProgressPercentage);
                Camera.LoadCompleted += (s, e) => Completed = true;
                Camera.Property_Changed += (set, capture, e) => Capture = capture;
                Camera.Property_Desc_Changed += (desc, e) => { };
                Camera.DeviceEvfDataChanged += (s, e, bmp) => Frame = bmp;
                Camera.DeviceEvfCompatible += (s, e) => { };
                Form.Controls.Add(Camera);
                Form.Show();
            }

            public void Dispose()
            {
                // The form is disposed before the folder is deleted.
                Form.Dispose();
                Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", null);
                Environment.SetEnvironmentVariable("EDSDK_SIM_SCENE", null);
                Directory.Delete(Dir, true);
            }
        }

        // A page: red left half, blue right half.
        static Bitmap Page(int width, int height)
        {
            Bitmap page = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.FromArgb(200, 30, 40));
                // width - width / 2 covers the right half even for odd widths. For example, 1601
                // gives a fill 801 wide starting at x 800.
                g.FillRectangle(new SolidBrush(Color.FromArgb(30, 40, 200)), width / 2, 0, width - width / 2, height);
            }
            return page;
        }

        static void AssertPage(Bitmap bmp)
        {
            // Samples are taken a quarter and three quarters across at mid-height, away from the
            // seam. The loose thresholds let JPEG compression and scaling shift the colours.
            Color left = bmp.GetPixel(bmp.Width / 4, bmp.Height / 2), right = bmp.GetPixel(bmp.Width * 3 / 4, bmp.Height / 2);
            Assert.True(left.R > 150 && left.B < 90, "left half " + left);
            Assert.True(right.B > 150 && right.R < 90, "right half " + right);
        }

        static bool WaitFor(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            // DoEvents delivers events posted to the UI thread while the test waits, up to 20
            // seconds.
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            // done is checked once more so the caller gets the final state, even if it came true
            // at the deadline.
            return done();
        }

        [Fact]
        public void Canon_counts_the_connected_cameras()
        {
            Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", "3");
            Canon canon = new Canon();
            // StartSDK returns 0 on success.
            Assert.Equal(0u, canon.StartSDK());
            Assert.True(canon.isLoadSDK);
            Assert.Equal(3, canon.CameraCount());
            Environment.SetEnvironmentVariable("EDSDK_SIM_CAMERAS", null);
        }

        [Fact]
        public void StartControl_connects_camera_N_and_reports_its_name()
        {
            using (Rig rig = new Rig("2", false))
            {
                // DeviceIndex counts from zero, so 1 selects the second simulated camera, whose
                // name ends in 2.
                rig.Camera.DeviceIndex = 1;
                rig.Camera.StartControl();
                Assert.Equal("Canon EOS Simulated 2", rig.Device);
            }
        }

        [Fact]
        public void StartControl_without_a_camera_reports_no_device()
        {
            using (Rig rig = new Rig("0", false))
            {
                rig.Camera.StartControl();
                Assert.Equal("No device", rig.Device);
            }
        }

        [Fact]
        public void TakePicture_downloads_the_scene_to_the_path_with_progress_and_completion()
        {
            using (Rig rig = new Rig("2", true))
            {
                string path = Path.Combine(rig.Dir, "0001L");
                // The path has no extension. The control appends the one it reports in
                // FileExension.
                rig.Camera.TakePicture(path);
                // The download runs asynchronously, so completion is awaited while messages are
                // pumped.
                Assert.True(WaitFor(() => rig.Completed), "LoadCompleted");
                Assert.Equal(100, rig.Progress);
                Assert.Equal(path + ".JPG", rig.Camera.FileNameSave + rig.Camera.FileExension);
                using (Bitmap shot = new Bitmap(path + ".JPG"))
                {
                    Assert.Equal(new Size(1600, 1200), shot.Size);
                    AssertPage(shot);
                }
            }
        }

        [Fact]
        public void SetProperty_comes_back_in_Property_Changed()
        {
            using (Rig rig = new Rig("2", false))
            {
                rig.Camera.StartControl();
                // The value must come back through Property_Changed in the capture properties.
                rig.Camera.SetProperty(EDSDK.PropID_Tv, 0x70);
                Assert.True(WaitFor(() => rig.Capture.Tv == 0x70), "Tv " + rig.Capture.Tv);
            }
        }

        [Fact]
        public void Live_view_delivers_frames_of_the_scene()
        {
            using (Rig rig = new Rig("2", true))
            {
                rig.Camera.StartControl();
                Assert.True(WaitFor(() => rig.Frame != null), "no live-view frame");
                // Live-view frames are 640x424 whatever the 1600x1200 scene is.
                Assert.Equal(new Size(640, 424), rig.Frame.Size);
                AssertPage(rig.Frame);
            }
        }

        [Fact]
        public void CameraProperties_gives_display_texts_from_the_resources()
        {
            CameraProperties texts = new CameraProperties();
            Assert.Equal("Manual exposure", texts.GetAEMode(3));
            Assert.Equal("Auto", texts.GetISOSpeedCamera(0x1234));
        }

        [Fact]
        public void RAWtoBMP_decodes_a_JPEG_to_the_view_size()
        {
            string path = Path.Combine(Path.GetTempPath(), "canonsdk-" + Guid.NewGuid().ToString("N") + ".JPG");
            Page(1600, 1200).Save(path, ImageFormat.Jpeg);
            try
            {
                RAWtoBMP raw = new RAWtoBMP();
                using (Bitmap bmp = raw.LoadBitmap(path, new Size(800, 400)))
                {
                    // Scaling follows the view width alone: 1600 / 800 gives a factor of 2, so the
                    // 1200 height becomes 600 even though the view asks for 400. ImageSize still
                    // reports the source size.
                    Assert.Equal(new Size(800, 600), bmp.Size);
                    Assert.Equal(new Size(1600, 1200), raw.ImageSize);
                    AssertPage(bmp);
                }
            }
            finally
            {
                // The temp file is removed even if an assert fails.
                File.Delete(path);
            }
        }
    }
}
