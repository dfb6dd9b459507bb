/*
 * Resizes an 8-bit grayscale or 24-bit color bitmap to a new width and height, given directly or
 * as a percentage of the source. Apply works out the target size and returns Image.Clone of the
 * source when the size does not change. Otherwise it locks both bitmaps and fills the destination
 * by nearest neighbor, bilinear or bicubic sampling, chosen by method. Any source format other
 * than 8bpp indexed is locked as 24-bit RGB. A positive Percent overrides and overwrites newWidth
 * and newHeight on every call.
 */
using System;
using System.Drawing;

using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Process.Imaging.Filters
{
    public class OldResize : IFilter
    {
        private InterpolationMethod method;
        private int newWidth;
        private int newHeight;
        /// <summary>
        /// Stays zero unless a percentage constructor sets it.
        /// </summary>
        private int Percent;

        public int NewWidth
        {
            get { return newWidth; }
            // Clamped to 1..5000; the constructors assign the fields directly and skip this range.
            set { newWidth = System.Math.Max(1, System.Math.Min(5000, value)); }
        }
        public int NewHeight
        {
            get { return newHeight; }
            set { newHeight = System.Math.Max(1, System.Math.Min(5000, value)); }
        }
        public InterpolationMethod Method
        {
            get { return method; }
            set { method = value; }
        }

        public OldResize()
        {
            method = InterpolationMethod.Bilinear;
        }

		/// <summary>
		/// Constructor. Initialize resizer.
		/// </summary>
		/// <param name="newWidth">New image width</param>
		/// <param name="newHeight">New image height</param>
		public OldResize( int newWidth, int newHeight ) 
		{
			// default value
			this.method = InterpolationMethod.Bilinear;
            this.newWidth  = newWidth;
            this.newHeight = newHeight;
		}    

		
		/// <summary>
		/// Constructor. Initialize resizer.
		/// </summary>
		/// <param name="newWidth">New image width</param>
		/// <param name="newHeight">New image height</param>
			/// <param name="method">Interpolation method</param>
		public OldResize( int newWidth, int newHeight, InterpolationMethod method ) 
		{
			// default value
			this.method = InterpolationMethod.Bilinear;

			this.newWidth  = newWidth;
			this.newHeight = newHeight;

			// interpolation method
			this.method = method;
		}
		/// <summary>
		/// Constructor. Initialize resizer.
		/// </summary>
		/// <param name="newPercent">New image size in percent</param>
		public OldResize(int newPercent) 
		{
			// default value
            this.method = InterpolationMethod.Bilinear;

            Percent = newPercent;
		}    

		
		/// <summary>
		/// Constructor. Initialize resizer.
		/// </summary>
		/// <param name="newPercent">New image size in percent</param>
		/// <param name="method">Interpolation method</param>
		public OldResize(int newPercent,InterpolationMethod method) 
		{
			// default value
			this.method = InterpolationMethod.Bilinear;
		
			Percent = newPercent;

			// interpolation method
			this.method = method;
		}

		/// <summary>
		/// Apply processing filter.
		/// </summary>
		/// <param name="srcImg">Source image</param>
		/// <returns>Processed image</returns>
		public unsafe Bitmap Apply( Bitmap srcImg ) 
		{
			int width  = srcImg.Width;
			int height = srcImg.Height;

			if (Percent > 0)
			{
				// Integer math rounds down: 50 percent of a 101-pixel width gives 5050 / 100 = 50.
				newWidth = ((Percent * width) / 100);
				newHeight = (((Percent * height) / 100));
			}

			if ((newWidth == width && newHeight == height) || Percent == 100 )
			{
				return Image.Clone(srcImg);
			}

			PixelFormat pixelFormat = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;


			// lock source bitmap data
			BitmapData srcData = srcImg.LockBits( new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadOnly, pixelFormat );

			// create new image
			Bitmap dst = (pixelFormat == PixelFormat.Format8bppIndexed) ? (Image.CreateGrayscaleImage(newWidth, newHeight)) :  (new Bitmap(newWidth, newHeight, pixelFormat));


			// lock destination bitmap data
			BitmapData dstData = dst.LockBits(new Rectangle(0, 0, newWidth, newHeight),
				ImageLockMode.ReadWrite,pixelFormat);

			int pixelSize = (pixelFormat == PixelFormat.Format8bppIndexed) ? 1 : 3;
			int srcStride = srcData.Stride;
			// Only destination rows need an end-of-row skip, since source pixels are addressed
			// directly through srcStride.
			int dstOffset = dstData.Stride - pixelSize * newWidth;

			// The factors map a destination pixel back to the source. Shrinking 200 to 100 gives
			// xFactor 2, so destination x 7 reads source x 14.
			float xFactor = (float)width/(float)newWidth;
			float yFactor = (float)height/(float)newHeight;
				
			byte* src = (byte*)srcData.Scan0.ToPointer();
			byte* dst0 = (byte*)dstData.Scan0.ToPointer();
				
				
			switch( method )
			{
				case InterpolationMethod.NearestNeighbor:
				{
					// for each line
					for ( int y = 0; y < newHeight; y++ )
					{
						// scan through line
						for ( int x = 0; x < newWidth; x++ )
						{
							// Truncation picks the source pixel at or to the left of the mapped
							// point.
							int	srcX = (int)( x * xFactor );
							int		srcY = (int)( y * yFactor );

	
							// set destination pixel
							byte* p = src + ( srcY * srcStride ) + ( srcX * pixelSize );

							for ( int t = 0; t < pixelSize; ++t )
							{
								*dst0++ = *p++;
							}
						}
						dst0 += dstOffset;
					}
					break;
				}
				case InterpolationMethod.Bilinear:
				{
					// Blending runs only when both dimensions grow. A shrink, or growth in one
					// dimension only, falls to the nearest-neighbor copy in the else branch.
					if (newWidth > width && newHeight > height) // scale it up, everybody finds the source from interpolated source image
					{
						int yLimit = height - 1;
						int xLimit = width - 1;

						for ( int y = 0; y < newHeight; ++y )
						{
							float fSrcY = y * yFactor;
							int ySrc = (int) fSrcY;
							// On the last row, and likewise the last column, the neighbor is the
							// pixel itself, so reads stay inside the image.
							int ySrcRight = (ySrc != yLimit) ? ySrc + 1 : ySrc;
							// yd is the weight toward the lower row. With yFactor 0.4 and y 3,
							// fSrcY is 1.2, so rows 1 and 2 get weights 0.8 and 0.2.
							float yd = fSrcY - ySrc;
							float ydn = 1.0f - yd;
							byte* rowSrc = src + ( ySrc * srcStride );
							byte* rowSrcRight = src + ( ySrcRight * srcStride );

							for ( int x = 0; x < newWidth; ++x )
							{
								float fSrcX = x * xFactor;
								int xSrc	= (int) fSrcX;
								int xSrcRight = ( xSrc != xLimit ) ? xSrc + 1 : xSrc;
								float xd = fSrcX - xSrc;
								float xdn = 1.0f - xd;

								byte* s = rowSrc + ( xSrc * pixelSize );
								byte* sr = rowSrc + ( xSrcRight * pixelSize );
								byte* nextRowSrc = rowSrcRight + ( xSrc * pixelSize );
								byte* nextRowSrcR = rowSrcRight + ( xSrcRight * pixelSize );
														
								// s advances in the body and the other three pointers in the
								// header, so each channel step moves all four to the next byte
								// together.
								for ( int i = 0; i < pixelSize; ++i, ++sr, ++nextRowSrc, ++nextRowSrcR )
								{
									// Blends horizontally on the upper and lower rows first, then
									// vertically. Each intermediate is cut to a byte before the
									// vertical blend.
									byte	t1 = (byte)( xdn * *s + xd * *sr );
									byte	t2 = (byte)( xdn * *nextRowSrc + xd * *nextRowSrcR );

									*dst0 = (byte) ( ydn * t1 + yd * t2 );
									++dst0;
									++s;
								}
							}
						
							dst0 += dstOffset;
						}
					} // end of if (newWidth > width && newHeight > height)
					else
					{
						// for each line
						for ( int y = 0; y < newHeight; y++ )
						{
							// scan through line
							for ( int x = 0; x < newWidth; x++ )
							{
								int	srcX = (int)( x * xFactor );
								int		srcY = (int)( y * yFactor );

	
								// set destination pixel
								byte* p = src + ( srcY * srcStride ) + ( srcX * pixelSize );

								for ( int t = 0; t < pixelSize; ++t )
								{
									*dst0++ = *p++;
								}
							}
							dst0 += dstOffset;
						}
					}
					break;
				}
				case InterpolationMethod.Bicubic:
				{
					// dstWidth and dstHeight hold the last valid source column and row, and the
					// 4x4 neighborhood is clamped to them.
					int dstWidth = width - 1, dstHeight = height - 1;
					if (pixelFormat == PixelFormat.Format8bppIndexed) {
						// for each line
						for (int y = 0; y < newHeight; y++) {
							// do y on fractional coordinates
							float fSrcY = y * yFactor - 0.5f;
							// The half-pixel shift aligns pixel centres. Near the top edge fSrcY
							// is negative and the int cast rounds toward zero, so -0.3 gives ySrc
							// 0 and yd -0.3.
							int ySrc = (int) fSrcY;
							float yd = fSrcY - ySrc;

							for (int x = 0; x < newWidth; x++) {
								// now x
								float fSrcX = x * xFactor - 0.5f;
								int xSrc = (int) fSrcX;
								float xd = fSrcX - xSrc;

								float value = 0;

								// apply bicubic interpolation
								for (int yy = -1; yy < 3; yy++) {
									// The row weight covers rows ySrc-1 to ySrc+2 at distance yd -
									// yy. Multiplied by each column weight, it gives the sixteen
									// taps.
									float wy = Interpolation.BiCubicKernel(yd - yy);

									int yIndex = ySrc + yy;
									// Clamping repeats border pixels for taps that fall outside
									// the image.
									if (yIndex < 0) yIndex = 0;
									if (yIndex > dstHeight) yIndex = dstHeight;

									for (int xx = -1; xx < 3; xx++) {
										// calculate weight
										float wx = wy * Interpolation.BiCubicKernel(xx - xd);

										int xIndex = xSrc + xx;

										if (xIndex < 0) xIndex = 0;
										if (xIndex > dstWidth) xIndex = dstWidth;

										// With one byte per pixel, the column index is also the
										// byte offset.
										value += wx * src[yIndex * srcStride + xIndex];
									}
								}
								*dst0++ = (byte) value;
							}
							dst0 += dstOffset;
						}
					} else {
						// for each line
						for (int y = 0; y < newHeight; y++) {
							// do y on fractional coordinates
							float fSrcY = y * yFactor - 0.5f;
							int ySrc = (int) fSrcY;
							float yd = fSrcY - ySrc;

							for (int x = 0; x < newWidth; x++) {
								// now x
								float fSrcX = x * xFactor - 0.5f;
								int xSrc = (int) fSrcX;
								float xd = fSrcX - xSrc;

								// do interpolation on three colors
								float blue = 0, green = 0, red = 0;

								// apply bicubic interpolation
								for (int yy = -1; yy < 3; yy++) {
									float wy = Interpolation.BiCubicKernel(yd - yy);

									int yIndex = ySrc + yy;
									if (yIndex < 0) yIndex = 0;
									if (yIndex > dstHeight) yIndex = dstHeight;

									for (int xx = -1; xx < 3; xx++) {
										// calculate weight
										float wx = wy * Interpolation.BiCubicKernel(xx - xd);

										int xIndex = xSrc + xx;
										int pixelOffset = 0;

										if (xIndex < 0) xIndex = 0;
										if (xIndex > dstWidth) xIndex = dstWidth;

										// calculate pixel position
										byte* p = src + (yIndex * srcStride) + (xIndex * 3);

										// blue color
										blue += wx * p[0 + pixelOffset];

										// green color
										green += wx * p[1 + pixelOffset];

										// red color
										red += wx * p[2 + pixelOffset];
									}
								}
								// 24-bit pixels are stored blue, green, red, so index 2 holds red.
								dst0[2] = (byte) red;
								dst0[1] = (byte) green;
								dst0[0] = (byte) blue;
								dst0 += 3;
							}
							dst0 += dstOffset;
						}
					}
					break;
				}
			}
			// Both bitmaps stay locked until every destination row is written.
			dst.UnlockBits( dstData );
			srcImg.UnlockBits( srcData );
			return dst;
		}
    }
}
