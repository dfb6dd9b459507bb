/*
 * Encodes an 8-bit indexed GDI+ bitmap as a grayscale JPEG with the WPF encoder, writing either to
 * a file path or to a caller's MemoryStream. A constructor records the source, target, quality and
 * resolution, and Save picks the matching SaveJpegFile overload through the SaveFile flag. Both
 * overloads copy the locked pixel rows into a byte array and wrap it as a Gray8 BitmapSource. Each
 * index byte is therefore read as a gray level, and the source's own palette is ignored.
 */
using System;
using System.Windows.Media.Imaging;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media;

namespace Process.Imaging
{
    public class SaveAsJpegGray
    {
        /// <summary>
        /// These defaults remain whenever a constructor is given an out-of-range value or does not
        /// set them.
        /// </summary>
        private double imgDpiVer = 72.0;
        private double imgDpiHor = 72.0;
        private int imgQuality = 80;
        private Bitmap srcImg;
        private String Path = "";
        private MemoryStream MemStream;
        /// <summary>
        /// True for the path constructors and false for the stream constructor. It decides which
        /// overload Save calls.
        /// </summary>
        private Boolean SaveFile;

        public SaveAsJpegGray(Bitmap src, String path)
        {
            srcImg = src;
            imgDpiVer = srcImg.VerticalResolution;
            imgDpiHor = srcImg.VerticalResolution;
            Path = path;
            SaveFile = true;
        }

        public SaveAsJpegGray(Bitmap src, String path, int quality)
        {
            // Only quality 1 to 100 is accepted. Anything else keeps the default of 80.
            if ((quality > 0) && (quality <= 100))
            {
                imgQuality = quality;
            }
            srcImg = src;
            imgDpiVer = srcImg.VerticalResolution;
            imgDpiHor = srcImg.VerticalResolution;
            Path = path;
            SaveFile = true;
        }

        public SaveAsJpegGray(Bitmap src, String path, int quality, float dpi)
        {
            if ((quality > 0) && (quality <= 100))
            {
                imgQuality = quality;
            }
            // A dpi outside the range above 0 and up to 3200 keeps the 72 dpi default.
            if ((dpi > 0) && (dpi <= 3200))
            {
                imgDpiVer = dpi;
                imgDpiHor = dpi;
            }
            srcImg = src;
            Path = path;
            SaveFile = true;
        }

        /// <summary>
        /// Offers no quality argument, so the stream is always encoded at quality 80.
        /// </summary>
        public SaveAsJpegGray(Bitmap src, MemoryStream stream)
        {
            srcImg = src;
            imgDpiVer = srcImg.VerticalResolution;
            imgDpiHor = srcImg.VerticalResolution;
            MemStream = stream;
            SaveFile = false;
        }

        public void Save()
        {
            if (SaveFile)
            {
                SaveJpegFile(srcImg, Path);
            }
            else
            {
                SaveJpegFile(srcImg, MemStream);
            }
        }

        private unsafe void SaveJpegFile(Bitmap src, String path)
        {
            // Any pixel format other than 8bpp indexed throws ArgumentException before the bitmap
            // is locked.
            if (src.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                throw new System.ArgumentException();
            }
            int width = src.Width;
            int height = src.Height;

            BitmapData bitmapData = src.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, src.PixelFormat);
            int stride = bitmapData.Stride;
            // This is the padding at the end of each row. For a width of 101 with a stride of 104,
            // it is 3.
            int dummy = stride - width;

            Byte[] content = new Byte[stride * height];
            Byte* p = (Byte*)bitmapData.Scan0.ToPointer();
            // The array keeps the source row layout, and the padding bytes are left zero. This
            // lets the same stride go to BitmapSource.Create. Row i starts at stride * i.
            int n = 0;
            for (Int32 i = 0; i < height; ++i)
            {
                for (Int32 j = 0; j < width; ++j)
                {
                    content[n] = *p;
                    ++p;
                    ++n;
                }
                p += dummy;
                n += dummy;
            }

            // Unlocked before encoding, which works only on the copied array.
            src.UnlockBits(bitmapData);
            var pal = BitmapPalettes.Gray256;

            BitmapSource bS = BitmapSource.Create(width, height, imgDpiHor, imgDpiVer, PixelFormats.Gray8, pal, content, stride);

            // FileMode.Create replaces any existing file at the path.
            FileStream FStream = new FileStream(path, FileMode.Create, FileAccess.Write);
            JpegBitmapEncoder enc = new JpegBitmapEncoder();
            enc.QualityLevel = imgQuality;
            enc.Frames.Add(BitmapFrame.Create(bS));
            enc.Save(FStream);
            enc.Frames.Clear();
            FStream.Close();
            FStream.Dispose();
        }

        private unsafe void SaveJpegFile(Bitmap src, MemoryStream stream)
        {
            if (src.PixelFormat != System.Drawing.Imaging.PixelFormat.Format8bppIndexed)
            {
                throw new System.ArgumentException();
            }
            int width = src.Width;
            int height = src.Height;

            BitmapData bitmapData = src.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, src.PixelFormat);
            int stride = bitmapData.Stride;
            int dummy = stride - width;

            Byte[] content = new Byte[stride * height];
            Byte* p = (Byte*)bitmapData.Scan0.ToPointer();
            int n = 0;
            for (Int32 i = 0; i < height; ++i)
            {
                for (Int32 j = 0; j < width; ++j)
                {
                    content[n] = *p;
                    ++p;
                    ++n;
                }
                p += dummy;
                n += dummy;
            }

            src.UnlockBits(bitmapData);
            var pal = BitmapPalettes.Gray256;

            BitmapSource bS = BitmapSource.Create(width, height, imgDpiHor, imgDpiVer, PixelFormats.Gray8, pal, content, stride);

            JpegBitmapEncoder enc = new JpegBitmapEncoder();
            enc.QualityLevel = imgQuality;
            enc.Frames.Add(BitmapFrame.Create(bS));
            // The caller owns the stream, which is neither closed nor rewound here.
            enc.Save(stream);
            enc.Frames.Clear();
        }

    }
}
