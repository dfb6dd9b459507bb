/*
 * Decodes image files through the Canon EDSDK into GDI+ bitmaps. Each LoadBitmap opens a file
 * stream, builds an image reference, records the source dimensions in ImageSize, renders RGB
 * pixels into an SDK memory stream and passes that buffer to PointerToRGB, which repacks it into a
 * 24-bit Bitmap. The streams are released before returning. InitializeSDK and StopSDK wrap the SDK
 * start-up and shutdown calls that bracket these loads. Progress reported by the SDK during a load
 * is relayed through the loadProgressChanged event.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace CanonSDK.RAW
{
	public class RAWtoBMP
	{
        /// <summary>
        /// Status of the most recent SDK call made by this instance; InitializeSDK and StopSDK
        /// swallow exceptions, so this field is their only record of the outcome.
        /// </summary>
        private uint err;
        /// <summary>
        /// Kept in a field so the managed delegate stays referenced while native code may still
        /// call it during EdsGetImage.
        /// </summary>
        public EDSDK.EdsProgressCallback inProgressCallback;
        private System.Drawing.Size imageSize;
        /// <summary>
        /// Filled by each load: from the RAW full view in the scaling overload, and from the
        /// requested source in the other.
        /// </summary>
        public System.Drawing.Size ImageSize { get { return imageSize; } }
		public RAWtoBMP()
		{

		}
        public void InitializeSDK()
        {
            try
            {
                err = EDSDK.EdsInitializeSDK();
            }
            catch { }
        }
        public void StopSDK()
        {
            try
            {
                err = EDSDK.EdsTerminateSDK();
            }
            catch { }
        }
        /// <summary>
        /// Renders the preview scaled so that it covers ViewSize in both dimensions, keeping the
        /// aspect ratio of the preview's effective rectangle.
        /// </summary>
        public Bitmap LoadBitmap(string Path, Size ViewSize )
        {
            Bitmap image = null;
            System.IntPtr fileStream = new System.IntPtr();
            System.IntPtr imageRef = new System.IntPtr();

            inProgressCallback = new EDSDK.EdsProgressCallback(ProgressFunc);

            err = EDSDK.EdsCreateFileStream(Path, EDSDK.EdsFileCreateDisposition.OpenAlways, EDSDK.EdsAccess.ReadWrite, out fileStream);

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsCreateImageRef(fileStream, out imageRef);

                // Set size
                EDSDK.EdsImageInfo info;
                // The full-view dimensions go to ImageSize, then info is overwritten with the
                // preview's info, whose EffectiveRect drives both the scaling and the region
                // requested.
                EDSDK.EdsGetImageInfo(imageRef, EDSDK.EdsImageSource.RAWFullView, out info);
                imageSize.Width = (int)info.Width;
                imageSize.Height = (int)info.Height;
                EDSDK.EdsGetImageInfo(imageRef, EDSDK.EdsImageSource.Preview, out info);

               // Get image
                IntPtr outputStream = new System.IntPtr();
                EDSDK.EdsCreateMemoryStream(0, out outputStream);

                float tileWidth = (float)ViewSize.Width / (float)info.EffectiveRect.width;
                float tileHeight = (float)ViewSize.Height / (float)info.EffectiveRect.height;
                // Taking the larger ratio makes the output cover the view. For example, a
                // 1600x1200 rectangle and an 800x500 view give ratios 0.5 and about 0.417, so
                // scale is 0.5 and the output is 800x600.
                float scale = tileWidth > tileHeight ? tileWidth : tileHeight;
                EDSDK.EdsSize OutputSize;
                OutputSize.height = (int)(info.EffectiveRect.height * scale);
                OutputSize.width = (int)(info.EffectiveRect.width * scale);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // The handle becomes the callback context, although ProgressFunc does not read
                    // inContext.
                    GCHandle handle = GCHandle.Alloc(this);
                    err = EDSDK.EdsSetProgressCallback(outputStream, inProgressCallback, EDSDK.EdsProgressOption.Periodically, (IntPtr)handle);
                }
                // If a later SDK step fails, this blank bitmap of the target size is what the
                // method returns.
                image = new Bitmap(OutputSize.width, OutputSize.height);

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetImage(imageRef, EDSDK.EdsImageSource.Preview, EDSDK.EdsTargetImageType.RGB, info.EffectiveRect, OutputSize, outputStream);
                }

                // To Bitmap
                if (err == EDSDK.EDS_ERR_OK)
                {
                    IntPtr pointer = new System.IntPtr();
                    EDSDK.EdsGetPointer(outputStream, out pointer);
                    PointerToRGB convertor = new PointerToRGB();
                    image = convertor.Apply(pointer, OutputSize.width, OutputSize.height);
                    EDSDK.EdsRelease(pointer);
                    pointer = IntPtr.Zero;
                }

                EDSDK.EdsRelease(outputStream);
                EDSDK.EdsRelease(imageRef);
                EDSDK.EdsRelease(fileStream);

                outputStream = IntPtr.Zero;
                imageRef = IntPtr.Zero;
                fileStream = IntPtr.Zero;
            }

            return image;
        }
        /// <summary>
        /// Renders the chosen source at its own effective-rectangle size with no scaling, and
        /// records that source's width and height in ImageSize.
        /// </summary>
        public Bitmap LoadBitmap(string Path, EDSDK.EdsImageSource ImageSource)
        {
            Bitmap image = null;
            System.IntPtr fileStream = new System.IntPtr();

            err = EDSDK.EdsCreateFileStream(Path, EDSDK.EdsFileCreateDisposition.OpenAlways, EDSDK.EdsAccess.ReadWrite, out fileStream );

            if (err == EDSDK.EDS_ERR_OK)
            {
                System.IntPtr imageRef = new System.IntPtr();
                err = EDSDK.EdsCreateImageRef(fileStream, out imageRef);
                // Once the image reference exists, the file stream is no longer needed here and is
                // released at once.
                EDSDK.EdsRelease(fileStream);
                fileStream = IntPtr.Zero;

                // Set size
                EDSDK.EdsImageInfo info;
                err = EDSDK.EdsGetImageInfo(imageRef, ImageSource, out info);
                imageSize.Width = (int)info.Width;
                imageSize.Height = (int)info.Height;

                // Get image
                IntPtr outputStream = new System.IntPtr();
                err = EDSDK.EdsCreateMemoryStream(0, out outputStream);
                EDSDK.EdsSize OutputSize;
                OutputSize.height = info.EffectiveRect.height;
                OutputSize.width = info.EffectiveRect.width;
                image = new Bitmap(OutputSize.width, OutputSize.height);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetImage(imageRef, ImageSource, EDSDK.EdsTargetImageType.RGB, info.EffectiveRect, OutputSize, outputStream);
                    EDSDK.EdsRelease(imageRef);
                    imageRef = IntPtr.Zero;
                }
                // To Bitmap
                if (err == EDSDK.EDS_ERR_OK)
                {
                    IntPtr pointer = new System.IntPtr();
                    err = EDSDK.EdsGetPointer(outputStream, out pointer);
                    PointerToRGB convertor = new PointerToRGB();
                    image = convertor.Apply(pointer, OutputSize.width, OutputSize.height);
                    EDSDK.EdsRelease(pointer);
                    pointer = IntPtr.Zero;
                }
                EDSDK.EdsRelease(outputStream);
                outputStream = IntPtr.Zero;
            }
            return image;
        }

        public delegate void LoadProgressChanged(object sender, ProgressChangedEventArgs e);
        public event LoadProgressChanged loadProgressChanged;
        /// <summary>
        /// Wraps the SDK's percentage in ProgressChangedEventArgs and raises loadProgressChanged.
        /// Any exception is swallowed, including the one thrown when no handler is attached. It
        /// returns OK and never sets outCancel, so the load always continues.
        /// </summary>
        public uint ProgressFunc(uint inPercent, System.IntPtr inContext, ref bool outCancel)
        {
            try
            {
                System.ComponentModel.ProgressChangedEventArgs pe = new System.ComponentModel.ProgressChangedEventArgs((int)inPercent, null);
                loadProgressChanged(this, pe);
            }
            catch { }
            return EDSDK.EDS_ERR_OK;
        }
	}

    /// <summary>
    /// Converts a tightly packed 3-bytes-per-pixel buffer into a 24bpp GDI+ bitmap, row by row.
    /// </summary>
    class PointerToRGB
    {
        public Bitmap Apply(IntPtr image)
        {
            // With these defaults the source must hold at least 848 × 560 × 3 = 1,424,640 bytes.
            int width = 848;
            int height = 560;
            return Apply(image, width, height);
        }
        public unsafe Bitmap Apply(System.IntPtr image, int width, int height)
        {
            System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            Bitmap bitmap = new Bitmap(width, height, format);

            System.Drawing.Imaging.BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.ReadWrite, format);

            int bytesPerPixel = 3;
            // GDI+ rounds each row's Stride up to a multiple of 4 bytes. For a width of 5, a row
            // holds 15 pixel bytes in a stride of 16, so padding is 1.
            int padding = bitmapData.Stride - bytesPerPixel * width;

            byte* oriImage = (byte*)image.ToPointer();
            byte* destImage = (byte*)bitmapData.Scan0.ToPointer();

            for (int y = 0; y < height; ++y)
            {
                for (int x = 0; x < width; ++x)
                {
                    // Format24bppRgb stores pixels in memory as blue, green, red, so the first and
                    // third source bytes are swapped.
                    destImage[2] = *(oriImage + 0);
                    destImage[1] = *(oriImage + 1);
                    destImage[0] = *(oriImage + 2);
                    oriImage += bytesPerPixel;
                    destImage += bytesPerPixel;
                }
                // Only the destination skips row padding; the source pointer advances per pixel
                // alone, so the source rows must have no gaps between them.
                destImage += padding;
            }


            bitmap.UnlockBits(bitmapData);
            return bitmap;
        }
    }
}
