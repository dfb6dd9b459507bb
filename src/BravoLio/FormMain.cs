using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;

using CanonSDK.RAW;
using static CanonSDK.EDSDK;
using System.Management;
using Process.Imaging.Filters;
using Process.Imaging;

namespace BravoLio
{
    public partial class FormMain : Form
    {
        private const string lf = "\r\n";
        private Bitmap bmpSrc;
        RAWtoBMP raw;
        Bitmap image;
        rgb2bin imageBool;
        pageDetector pageDet;
        Rectangle pageArea, pageContent;

        public FormMain()
        {
            raw = new RAWtoBMP();
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            // The SDK is started when the form loads and stopped when it closes, so raw loading
            // works only between these two events.
            raw.InitializeSDK();
        }

        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            raw.StopSDK();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            openFileDlg.Filter = "Open image (*.jpg,*.jpeg,*.png, *.bmp, *.tiff, *.tif)|*.jpg;*.jpeg;*.png; *.bmp; *.tiff; *.tif|All files (*.*)|*.*";
            openFileDlg.FilterIndex = 1;

            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                FileInfo file = new FileInfo(openFileDlg.FileName);
                // Only .CR2 and .NEF go through the Canon SDK as raw; every other extension is
                // opened by GDI+, which throws on formats it cannot decode.
                if (file.Extension.ToUpper() == ".CR2" || file.Extension.ToUpper() == ".NEF")
                {
                    // Load from RAW/CR2 file
                    bmpSrc = raw.LoadBitmap(openFileDlg.FileName, EdsImageSource.RAWFullView);
                }
                else
                {
                    // Load from normal image
                    bmpSrc = new Bitmap(openFileDlg.FileName);
                }
                picView.ClearImage = true;
                // The viewer gets bmpSrc itself, not a copy, so later in-place changes to bmpSrc
                // (the 180 and 270 degree rotations) show up once it is reloaded; ClearImage is
                // set first so the previous picture is dropped before the new one loads.
                picView.LoadImage(bmpSrc);
                ShowInfo();
            }
        }

        private void ShowInfo()
        {
            String temp = "";
            // Direcoty
            temp = temp + "Path : " + openFileDlg.FileName + lf;
            // image info
            temp = temp + "Width : " + picView.ImageBitmap.Width.ToString() + lf;
            temp = temp + "Height : " + picView.ImageBitmap.Height.ToString() + lf;
            temp = temp + "PixelFormat : " + picView.ImageBitmap.PixelFormat.ToString() + lf;
            txtInfo.Text = temp;
        }

        private void reloadImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows bmpSrc again, discarding any filter output not kept with Clone Image.
            picView.LoadImage(bmpSrc);
        }

        private void closeImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (picView.ImageBitmap != null) 
            {
                picView.ClearImage = true;
            }
            if (bmpSrc != null)
            {
                bmpSrc.Dispose();
                bmpSrc = null;                
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // Works on a file chosen in the dialog, not on the open image: the file is rotated
                // and written back over itself as JPEG, whatever its first format.
                RotateSave(openFileDlg.FileName, System.Drawing.RotateFlipType.Rotate90FlipNone);
            }
        }

        private void toolStripMenuItem3_Click(object sender, EventArgs e)
        {
            if (bmpSrc != null)
            {
                // Rotates bmpSrc in place; the view is reloaded because the control shows the same
                // bitmap.
                bmpSrc.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipNone);
                picView.LoadImage(bmpSrc);
            }
        }

        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            if (bmpSrc != null)
            {
                bmpSrc.RotateFlip(System.Drawing.RotateFlipType.Rotate270FlipNone);
                picView.LoadImage(bmpSrc);
            }
        }

        private void deskewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            addlog("Start Deskew...");
            DateTime StartTime = DateTime.Now;
            addlog("Begin time : " + StartTime.ToString("yyyy-MM-dd HH:mm:ss..fff"));
            addlog(picView.ImageBitmap.Width.ToString() + " X " + picView.ImageBitmap.Height.ToString());
            var filter2 = new Process.Imaging.Filters.AutoDeskew(Process.Imaging.InterpolationMethod.Bilinear);            
            // Unlike ApplyFilter, deskew works on a clone of the image currently shown, so it does
            // stack on earlier filter results, and it leaves bmpSrc unchanged.
            picView.LoadImage(filter2.Apply(Process.Imaging.Image.Clone(picView.ImageBitmap)));
            addlog("Skew : " + filter2.skew.ToString());
            
            ClearMemory();
            DateTime EndTime = DateTime.Now;
            addlog("End time...... : " + EndTime.ToString("yyyy-MM-dd HH:mm:ss..fff"));
            TimeSpan ProcessTime = (EndTime - StartTime);
            // Each part is the whole span in its own unit, not a remainder: 1.5 s logs as "0 min 1
            // s 1500 ms".
            addlog("Processtime... : " + ((int)ProcessTime.TotalMinutes) + " min " + ((int)ProcessTime.TotalSeconds) + " s " + ((int)ProcessTime.TotalMilliseconds) + " ms");
            addlog(picView.ImageBitmap.Width.ToString() + " X " + picView.ImageBitmap.Height.ToString());
            addlog("Finished***");
        }

        ///--------------------------------------------
        /// Image Menu
        /// --------------------------------------------
       
        private void levelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.AutoLevel());
        }

        private void brightnessContrastToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.BrightnessContrast(20, 20));
        }

        private void sharpenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.Sharpen());
        }
        

        private void cropToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void blackBorderRemovalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.BlackBorderRemoval());
        }

        private void despeckleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.NoiseRemoveWithColor(10));
        }

        private void backgroundRemovalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.BackgroundRemoval());
        }

        private void resizeToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void cloneImageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Makes the shown result the base for later filters and for Reload; the bitmap bmpSrc
            // held before is replaced without being disposed.
            bmpSrc = Process.Imaging.Image.Clone(picView.ImageBitmap);
        }

        private void ApplyFilter(Process.Imaging.Filters.IFilter filter)
        {
            addlog(filter.ToString());
            DateTime StartTime = DateTime.Now;
            addlog("Begin time... : " + StartTime.ToString("yyyy-MM-dd HH:mm:ss..fff"));
            // Filters always start from a fresh clone of bmpSrc, not from what is on screen, so
            // menu filters do not stack; each one replaces the view with its result on the loaded
            // or last cloned image. Use Clone Image to make the shown result the new base. Throws
            // if no image is open, since bmpSrc is null.
            picView.LoadImage(filter.Apply(Process.Imaging.Image.Clone(bmpSrc)));
            ClearMemory();
            DateTime EndTime = DateTime.Now;
            addlog("End time...... : " + EndTime.ToString("yyyy-MM-dd HH:mm:ss..fff"));
            TimeSpan ProcessTime = (EndTime - StartTime);
            addlog("Processtime... : " + ((int)ProcessTime.TotalMinutes) + " min " + ((int)ProcessTime.TotalSeconds) + " s " + ((int)ProcessTime.TotalMilliseconds) + " ms");
            addlog("OK..");
        }

        private void picView_ImageChanged(object sender, EventArgs e)
        {
            // Keeps the histogram showing whatever image the viewer holds after each load.
            histogram.ImageSource = picView.ImageBitmap;
        }

        private void btnProcess_Click(object sender, EventArgs e)
        {
            runToolStripMenuItem_Click(sender, e);
        }

        private void ClearMemory()
        {
            // Runs after every filter and deskew; a short pause, then a synthetic Control key
            // press through the Keyboard helper.
            System.Threading.Thread.Sleep(10);
            Keyboard cb = new Keyboard();
            cb.SendKeyboard(Keyboard.Keybs.CONTROL);
        }
        
        private void cannyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.CannyEdgeDetector());
        }

        private void differenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.DifferenceEdgeDetector());
        }

        private void homogenityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.HomogenityEdgeDetector());
        }

        private void sobelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.SobelEdgeDetector());
        }

        private void runToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.SegmentDetect());
        }

        private void segmentationToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void toolStripBtRotateLeft_Click(object sender, EventArgs e)
        {
            toolStripMenuItem4_Click(sender, e);
        }

        private void toolStripBtRotateRight_Click(object sender, EventArgs e)
        {
            toolStripMenuItem2_Click(sender, e);
        }

        private void toolStripBtOpen_Click(object sender, EventArgs e)
        {
            openToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtRun_Click(object sender, EventArgs e)
        {
            runToolStripMenuItem_Click(sender, e);
        }

        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (saveFileDlg.ShowDialog() == DialogResult.OK)
            {
                saveImage(saveFileDlg.FileName, picView.ImageBitmap);
            }
        }

        private void saveImage(String path, Bitmap image) 
        {
            ImageFormat Format = ImageFormat.Jpeg;
            // Format is fixed to JPEG, so only this branch runs and the TIFF branch below is never
            // taken.
            if (Format == ImageFormat.Jpeg)
            {
                long quality = 100;
                // quality is fixed at 100 here, so this clamp only matters if quality is ever made
                // a parameter.
                if (quality < 0L || quality > 100L)
                {
                    quality = 100L;
                }
                // 8 bpp indexed images are written by SaveAsJpegGray; other formats go to the GDI+
                // JPEG encoder.
                if (image.PixelFormat == PixelFormat.Format8bppIndexed) 
                {
                    SaveAsJpegGray jpgGray = new SaveAsJpegGray(image, path, (int)quality);
                    jpgGray.Save();
                }
				else 
                {
                    {
                        ImageCodecInfo myImageCodecInfo;
                        EncoderParameter myEncoderParameter;
                        EncoderParameters myEncoderParameters;

                        myImageCodecInfo = GetEncoderInfo("image/jpeg");

                        myEncoderParameters = new EncoderParameters(1);

                        // quality is the only encoder parameter passed to the JPEG encoder on this
                        // path.
                        myEncoderParameter = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
                        myEncoderParameters.Param[0] = myEncoderParameter;
                        image.Save(path, myImageCodecInfo, myEncoderParameters);
                    }
                }
            }

            if (Format == ImageFormat.Tiff)
            {
                ImageCodecInfo myImageCodecInfo;
                System.Drawing.Imaging.Encoder myEncoder;
                EncoderParameter myEncoderParameter;
                EncoderParameters myEncoderParameters;

                myImageCodecInfo = GetEncoderInfo("image/tiff");
                myEncoder = System.Drawing.Imaging.Encoder.Compression;

                myEncoderParameters = new EncoderParameters(1);
                myEncoderParameter = new EncoderParameter(myEncoder, (byte)255);
                myEncoderParameters.Param[0] = myEncoderParameter;
                image.Save(path, myImageCodecInfo, myEncoderParameters);
            }

        }

        private void RotateSave(string Filename, RotateFlipType rotate)
        {
            // Image.FromFile keeps the file locked until Dispose, so the image is fully decoded in
            // memory before saving to the same path.
            System.Drawing.Image img = System.Drawing.Image.FromFile(Filename);
            img.RotateFlip(rotate);
            img.Save(Filename, ImageFormat.Jpeg);
            img.Dispose();
        }

        private ImageCodecInfo GetEncoderInfo(String mineType)
        {
            // Looks the MIME type up in the installed decoder list; returns null when nothing
            // matches.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            for (int index = 0; index < codecs.Length; index++)
            {
                if (codecs[index].MimeType == mineType)
                    return codecs[index];
            }
            return null;
        }

        private void localizedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.LocalThresholdColor());
        }


        /*
         * 
         * Drawing 
         */

        public Bitmap Drawing(Rectangle area, Bitmap imageGet, Color color)
        {
            // Draws on a clone, so the bitmap passed in is left unmarked.
            Bitmap Result = (Bitmap)imageGet.Clone();
            // Draw
            Graphics gr = Graphics.FromImage(Result);
            gr.DrawRectangle(new Pen(color, 3), area);
            return Result;
        }

        /*
         * 
         * PageDetectionToolStripMenuItem
         * 
         */

        private void pageDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // Runs detection on a clone of the shown image, then draws the page rectangle in green
            // and the content rectangle in red onto successive results.
            pageDet = new Process.Imaging.Filters.pageDetector(Process.Imaging.Image.Clone(picView.ImageBitmap));
            // Page Area
            picView.LoadImage(Drawing(pageDet.getPageArea(), picView.ImageBitmap, Color.Green));
            // All Content
            picView.LoadImage(Drawing(pageDet.getContent(), picView.ImageBitmap, Color.Red));
            addlog("page..." + pageDet.getPageArea().ToString());
            addlog("content..." + pageDet.getContent().ToString());
            addlog("OK..");            
        }

        private void contentDetectionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            image = picView.ImageBitmap;
            // A detector from an earlier run is reused, even if the shown image has changed since;
            // imageBool is likewise built once and kept.
            if (pageDet == null)
            {
                if (imageBool == null)
                    imageBool = new rgb2bin(image, true);
                //****---> Page Detection
                pageDet = new Process.Imaging.Filters.pageDetector(imageBool.getData(), imageBool.getDataInvert());
            }
            pageContent = pageDet.getContent();
            // Draws on the image captured above; after page detection that image already carries
            // the earlier boxes.
            picView.LoadImage(Drawing(pageContent, image, Color.Green));
        }

        private void segmentToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void groupingToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void blackWhiteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.BlackAndWhite(128, Process.Imaging.Filters.ThresholdMethod.GlobalMaxMin));
        }

        private void showGridToolStripMenuItem_Click(object sender, EventArgs e)
        {            
            // The menu item and the toolbar button share one state; both are kept in step here,
            // and the toolbar handler routes through this method.
            showGridToolStripMenuItem.Checked = !showGridToolStripMenuItem.Checked;
            picView.ShowGrid = showGridToolStripMenuItem.Checked;
            toolStripBtGrid.Checked = showGridToolStripMenuItem.Checked;
        }
        
        private void showMagnifyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showMagnifyToolStripMenuItem.Checked = !showMagnifyToolStripMenuItem.Checked;
            picView.ShowMagnify = showMagnifyToolStripMenuItem.Checked;
            toolStripBtMagnify.Checked = showMagnifyToolStripMenuItem.Checked;
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ZoomIn();
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ZoomOut();
        }

        private void actualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ZoomToPercent(100);
        }

        private void fitWindowsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ViewDisplay(PictureControl.PicViewControl.ViewType.FitPage);
        }

        private void fitWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ViewDisplay(PictureControl.PicViewControl.ViewType.FitWidth);
        }

        private void fitHeightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            picView.ViewDisplay(PictureControl.PicViewControl.ViewType.FitHeight);
        }

        private void grayscaleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ApplyFilter(new Process.Imaging.Filters.GrayscaleBT709());
        }

        private void tgSkew_Scroll(object sender, EventArgs e)
        {
            // The trackbar value is divided by ten, so a value of 5 gives 0.5, logged and passed
            // to Rotate as an angle named in radians.
            float skewAngleRadian = tgSkew.Value / 10.0f;
            addlog("Skew Angle : " + skewAngleRadian );
            addlog(picView.ImageBitmap.Width.ToString() + " X " + picView.ImageBitmap.Height.ToString());
            addlog("Image Processing........... " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss..." ));
            // Goes through ApplyFilter, so each scroll step rotates a fresh clone of bmpSrc by the
            // absolute slider angle rather than adding to the previous rotation.
            ApplyFilter(new Process.Imaging.Filters.Rotate(skewAngleRadian, Process.Imaging.InterpolationMethod.Bilinear, true));
            addlog(picView.ImageBitmap.Width.ToString() + " X " + picView.ImageBitmap.Height.ToString());
            addlog("Finished.............. " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss..." ));
        }
        private void addlog(String message)
        {
            listLog.Items.Add(message);
            // Selecting the new last entry scrolls the log to show it.
            listLog.SelectedIndex = listLog.Items.Count - 1;
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            zoomInToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            zoomOutToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            actualToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton4_Click(object sender, EventArgs e)
        {
            fitWindowsToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtClone_Click(object sender, EventArgs e)
        {
            cloneImageToolStripMenuItem_Click(sender, e);
        }

        private void toolStripButton5_Click(object sender, EventArgs e)
        {
            grayscaleToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtGrid_Click(object sender, EventArgs e)
        {
            showGridToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtMagnify_Click(object sender, EventArgs e)
        {
            showMagnifyToolStripMenuItem_Click(sender, e);
        }

        private void toolStripBtReload_Click(object sender, EventArgs e)
        {
            reloadImageToolStripMenuItem_Click(sender, e);
        }
    }
}
