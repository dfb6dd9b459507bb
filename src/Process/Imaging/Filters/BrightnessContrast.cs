using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Summary description for BrightnessContrast.
    /// </summary>
    public class BrightnessContrast : IFilter 
    {
		private byte[] transform;  // transformation array
		public int contrast;
		public int brightness;

		/// <summary>
		/// Constructor. Intitialize member
		/// </summary>
		public BrightnessContrast() 
		{
			brightness = 0;
			contrast   = 100;

			// create the transform array
			CreateTranform();
		}

		/// <summary>
		/// Constructor. Intitializing member variables
		/// </summary>
		/// <param name="nBrightness">Brightness</param>
		/// <param name="nContrast">Contrast</param>
		public BrightnessContrast(int nBrightness,int nContrast) 
		{
			// Brightness is scaled by 1.28, so 100 becomes 128. Contrast is offset by 100, so
			// nContrast 0 gives a slope of 100/100 and the table reduces to i + brightness.
			brightness = (int) (nBrightness * 1.28);
			contrast = nContrast + 100;

			// create the transform array
			CreateTranform();
		}

		/// <summary>
		/// Create transform array. Internat method.
		/// </summary>
		private void CreateTranform() 
		{
			// create transform
			transform = new byte[256];

			// initialize transform
			for (int i = 0; i < 256; i++) 
			{
				// calculate transform
				int j = ((i - 128) * contrast) / 100 + 128 + brightness;

				// keep it in range [0, 255]
				if (j <= 0)
				{
					j = 0;
				}
				if (j >= 255) 
				{
					j = 255;
				}
				// Without the clamps the byte cast would wrap. For example, i = 255 with contrast
				// 150 and brightness 0 gives 127 * 150 / 100 + 128 = 318, which is stored as 255.
				transform[i] = (byte) j;
			}
		}

		/// <summary>
		/// Apply BrightnessContrast Filter 
		/// </summary>
		/// <param name="srcImg">Source image to process</param>
		public unsafe Bitmap Apply(Bitmap srcImg) 
		{
			// get image dimension
			int width  = srcImg.Width;
			int height = srcImg.Height;
			PixelFormat pixelFormat = srcImg.PixelFormat;

			// lock source bitmap data
			BitmapData srcData  = srcImg.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite,pixelFormat);
			// A 24bpp source gets a 24bpp target. Every other format gets a grayscale target.
			Bitmap     dst_img  = (pixelFormat == PixelFormat.Format24bppRgb)?(new Bitmap(width, height, pixelFormat)):
				(Image.CreateGrayscaleImage(width,height));

			// lock destination bitmap data
			BitmapData dstData = dst_img.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite,pixelFormat);

			// Only the 8bpp and 24bpp branches below touch pixels. For any other format the target
			// is returned without its pixels being written.
			int pixelSize = (pixelFormat == PixelFormat.Format8bppIndexed)?1:3;
			// Stride can exceed the bytes a row's pixels use. This skips the padding so each row
			// starts at its true offset.
			int srcOffset = srcData.Stride - width * pixelSize ;
			int dstOffset = dstData.Stride - width * pixelSize ;

			byte* src = (byte *) srcData.Scan0.ToPointer();
			byte* dst = (byte *) dstData.Scan0.ToPointer();

			if (pixelFormat == PixelFormat.Format8bppIndexed) 
			{
				for (int y = 0; y < height; ++y) 
				{
						for (int x = 0; x < width; ++x, ++src, ++dst) 
						{
							*dst = transform[*src];
						}

					src += srcOffset;
					dst += dstOffset;
				}
			}

			if (pixelFormat == PixelFormat.Format24bppRgb) 
			{
				for (int y = 0; y < height; ++y) 
				{
					// Pixels are stored blue, green, red, and all three channels go through the
					// same table.
					for (int x = 0; x < width; ++x, src += 3, dst += 3) 
					{
						*(dst + 2) = transform[*(src + 2)];
						*(dst + 1) = transform[*(src + 1)];
						*dst = transform[*src];
					}
					src += srcOffset;
					dst += dstOffset;
				}
			}

			// unlock image bitmaps
			dst_img.UnlockBits(dstData);
			// The source is unlocked before it is disposed. After Apply, only the returned bitmap
			// is valid to the caller.
			srcImg.UnlockBits(srcData);

			// dispose original bitmap & assign new filtred image
			srcImg.Dispose(); srcImg = null;
			
			// return filtered image
			return dst_img;

		}

		/// <summary>
		/// Apply transform to the source image
		/// </summary>
		/// <param name="srcImg">Source image to process</param>
		public unsafe Bitmap ApplyInplace(Bitmap srcImg) 
		{
			// get image dimension
			int width = srcImg.Width;
			int height = srcImg.Height;
			PixelFormat pixelFormat = srcImg.PixelFormat;
			// lock source bitmap data
			BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite,pixelFormat);

			// This writes through the source's own locked memory and returns the same instance.
			int pixelSize = (pixelFormat == PixelFormat.Format8bppIndexed) ? 1 : 3;
			int srcOffset = srcData.Stride - width * pixelSize;

			byte* src = (byte*)srcData.Scan0.ToPointer();
			

			if (pixelFormat == PixelFormat.Format8bppIndexed) 
			{
				for (int y = 0; y < height; ++y) 
				{
						for (int x = 0; x < width; ++x, ++src) 
						{
							*src = transform[*src];
						}

					src += srcOffset;
				}
			}

			if (pixelFormat == PixelFormat.Format24bppRgb) 
			{
				for (int y = 0; y < height; ++y) 
				{
						for (int x = 0; x < width; ++x, src += 3) 
						{
							*(src + 2) = transform[*(src + 2)];
							*(src + 1) = transform[*(src + 1)];
							*src = transform[*src];
						}
                        src += srcOffset;
				}
			}


			// unlock image bitmaps
			srcImg.UnlockBits(srcData);

			// return filtered image
			return srcImg;

		}
    }
}
