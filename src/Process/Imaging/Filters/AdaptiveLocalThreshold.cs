/*
 * Binarizes an 8 bpp indexed or 24 bpp image into one byte per pixel, 255 or 0, by comparing each
 * pixel with a threshold from a 21 by 21 window around it. The window is kept inside the image and
 * its bounds are passed to ImagesBitmapData. The threshold is then read back from the wrapper
 * built over the source data and limited to 16..239.
 */
using System.Security;
using System.Windows;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    // Adaptive Local Threshold Filter
    public class AdaptiveLocalThreshold : FilterAnyToGray
	{
        #region Constructors

        public AdaptiveLocalThreshold( )
		{
			
		}
		#endregion
       
        protected override unsafe void ProcessFilter(BitmapData srcData, BitmapData dstData)
        {
            int MaskLength = 21;
            // (21 - 1) * 0.5 gives 10, so a full window spans the pixel plus 10 pixels on each
            // side.
            int MaskHalfLength = (int) ( ( MaskLength - 1 ) * 0.5f );

            int width = srcData.Width;
            int height = srcData.Height;

            ImagesBitmapData mybd = new ImagesBitmapData(srcData);

            int nThres = 0;

            PixelFormat srcFormat = srcData.PixelFormat;

            // 行偏差
            int srcOffset = srcData.Stride - ( srcFormat == PixelFormat.Format8bppIndexed ? width : width * 3 );
            int dstOffset = dstData.Stride - width;

            byte* src = (byte*) srcData.Scan0.ToPointer( );
            byte* dst = (byte*) dstData.Scan0.ToPointer( );

            int xMin = 0;	// 计算窗口边界时预存的值
            int xMax = 0;
            int yMin = 0;
            int yMax = 0;

            for ( int y = 0; y < height; y++ )
            {
                for ( int x = 0; x < width; x++ )
                {
                    // 确定窗口的x,y坐标
                    if ( y <= MaskHalfLength )
                    {
                        // Near an edge the window is shifted rather than shrunk, so it keeps 21
                        // rows: y = 5 uses rows 0..20, and y = 95 in a 100-row image uses rows
                        // 79..99.
                        yMin = 0;
                        yMax = MaskLength - 1;
                    }
                    else if ( y + MaskHalfLength <= height - 1 )
                    {
                        yMin = y - MaskHalfLength;
                        yMax = y + MaskHalfLength;
                    }
                    else
                    {
                        yMin = height - MaskLength;
                        yMax = height - 1;
                    }

                    if ( x <= MaskHalfLength )
                    {
                        xMin = 0;
                        xMax = MaskLength - 1;
                    }
                    else if ( x + MaskHalfLength <= width - 1 )
                    {
                        xMin = x - MaskHalfLength;
                        xMax = x + MaskHalfLength;
                    }
                    else
                    {
                        xMin = width - MaskLength;
                        xMax = width - 1;
                    }

                    ImagesBitmapData.LocalThresholds( xMin, xMax, yMin, yMax );
                    nThres = mybd.LocalThreshold;
                    // Limiting to 16..239 means a pixel of 0 always becomes black and a pixel of
                    // 255 always becomes white, whatever the window reports.
                    if ( nThres < 16 ) nThres = 16;
                    if ( nThres > 239 ) nThres = 239;

                    // For 24 bpp the bytes are stored blue, green, red, so src[2] is red; the
                    // weights are the BT.709 luma coefficients.
                    if ( srcFormat == PixelFormat.Format8bppIndexed )
                    {
                        *dst = ( *src >= nThres ) ? (byte) 255 : (byte) 0;
                        ++src;
                    }
                    else
                    {
                        *dst = ( 0.2125 * src [ 2 ] + 0.7154 * src [ 1 ] + 0.0721 * src [ 0 ] >= nThres ) ? (byte) 255 : (byte) 0;
                        src += 3;
                    }
                    ++dst;
                }
                // Padding bytes at the end of each row are skipped so that both pointers start the
                // next row at its first pixel.
                src += srcOffset; dst += dstOffset;
            }
        }
    }
}
