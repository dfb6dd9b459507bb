/*
 * A test form that loads an image into the picture control, toggles its grid and crop overlay, and
 * shows the crop rectangle in two labels. It saves the current bitmap as a JPEG whose Subject
 * metadata is built from those labels, so the saved Subject holds whatever the labels last showed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Forms;
using RenteRo.Class;

namespace RenteRo
{
    public partial class FormProcess : Form
    {
        public FormProcess()
        {
            InitializeComponent();
        }

        private void FormProcess_Load(object sender, EventArgs e)
        {
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openFileDlg.ShowDialog() == DialogResult.OK)
            {
                // The rotation mode is set before LoadImage, so it is already in place when the
                // new image is loaded.
                picView.RotateViewMode = RotateFlipType.Rotate90FlipNone;
                picView.LoadImage(openFileDlg.FileName);
            }
        }

        private void btnViewGrid_Click(object sender, EventArgs e)
        {
        }

        private void chkGrid_CheckedChanged(object sender, EventArgs e)
        {
            picView.ShowGrid = chkGrid.Checked;
            
        }

        private void chkCrop_CheckedChanged(object sender, EventArgs e)
        {
            // The crop style is reassigned on every toggle, whether the box is being checked or
            // cleared; only ShowCrop follows the checkbox state.
            picView.CropCenter = true;
            picView.CropColor = Color.Red;
            picView.CropDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            picView.CropLineWidth = 2.0F;
            picView.ShowCrop = chkCrop.Checked;
        }

        private void picView_CropPointChange(object sender, EventArgs e)
        {
            // label1 gets "X : Y" and label2 gets "Width : Height", e.g. "10 : 20" and "300 :
            // 200", and btnSave later copies both into the Subject.
            label1.Text = picView.CropRectSrc.X + " : " + picView.CropRectSrc.Y;
            label2.Text = picView.CropRectSrc.Width + " : " + picView.CropRectSrc.Height;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Without a loaded bitmap there is nothing to encode, so the save is skipped.
            if (picView.ImageBitmap == null)
                return;
            using (MemoryStream ms = new MemoryStream())
            {
                picView.ImageBitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                // Saving as PNG leaves the stream positioned at its end; rewinding lets
                // BitmapFrame.Create decode from the start.
                ms.Position = 0;
                JpegBitmapEncoder enc = new JpegBitmapEncoder();

                // JPEG has no file-wide metadata (enc.Metadata is null), so title, author and name
                // go into the frame's metadata.
                BitmapMetadata meta = new BitmapMetadata("jpg");
                meta.ApplicationName = "Test"; // modify Application Name attribute
                meta.Subject = label1.Text + " : " + label2.Text; // modify Subject attribute
                // OnLoad decodes the whole image immediately, so the inner frame no longer needs
                // the memory stream once the using block disposes it; the outer Create attaches
                // the metadata to a frame built from it.
                enc.Frames.Add(BitmapFrame.Create(BitmapFrame.Create(ms, BitmapCreateOptions.None, BitmapCacheOption.OnLoad), null, meta, null));

                // FileMode.Create replaces any existing file at this path.
                using (FileStream fs = new FileStream("c:\\my_file.jpg", FileMode.Create))
                {
                    enc.Save(fs);
                }
            }
        }

        private System.Drawing.Imaging.ImageCodecInfo GetEncoderInfo(string mineType)
        {
            System.Drawing.Imaging.ImageCodecInfo[] decoders;
            decoders = System.Drawing.Imaging.ImageCodecInfo.GetImageDecoders();
            // Linear scan of the installed decoders by exact MIME type string such as
            // "image/jpeg"; null means no decoder matched.
            for (int i = 0; i < decoders.Length; i++)
            {
                if (decoders[i].MimeType == mineType)
                {
                    return decoders[i];
                }
            }

            return null;
        }

        private void maskedText1_TextChanged(object sender, EventArgs e)
        {

        }

        private void nullableTextBox1_ValueChanged(object sender, EventArgs e)
        {

        }

        private void nullableTextBox1_TextChanged(object sender, EventArgs e)
        {
            // This overwrites label1, which btnSave reads into the Subject.
            label1.Text = nullableTextBox1.Text;
        }

    }
}
