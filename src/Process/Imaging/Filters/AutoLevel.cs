using System;
using System.Drawing;
using System.Drawing.Imaging;
using Process.Math;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Stretches each channel's levels so that its histogram's MinLevel becomes 0 and its MaxLevel
    /// 255. An 8bpp source gives an 8bpp grey result; any other format is read and written as
    /// 24bpp. The source is not changed.
    /// </summary>
    public class AutoLevel : IFilter
    {
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat fmt = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
            int pixelSize = (fmt == PixelFormat.Format8bppIndexed) ? 1 : 3;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fmt);
            ImageStatistics stat = new ImageStatistics(srcData);

            // One lookup table per byte of the pixel, in memory order (blue, green, red).
            byte[][] maps = (pixelSize == 1) ?
                new byte[][] { Map(stat.Gray) } :
                new byte[][] { Map(stat.Blue), Map(stat.Green), Map(stat.Red) };

            Bitmap dstImg = (fmt == PixelFormat.Format8bppIndexed) ?
                Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, fmt);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, fmt);

            for (int y = 0; y < height; y++)
            {
                byte* src = (byte*)srcData.Scan0.ToPointer() + y * srcData.Stride;
                byte* dst = (byte*)dstData.Scan0.ToPointer() + y * dstData.Stride;

                for (int x = 0; x < width; x++)
                    for (int i = 0; i < pixelSize; i++, src++, dst++)
                        *dst = maps[i][*src];
            }

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }

        // Levels 40..200 map 40 to 0 and 200 to 255; a channel without that range is unchanged.
        private static byte[] Map(Histogram histogram)
        {
            int min = histogram.MinLevel;
            int max = histogram.MaxLevel;
            byte[] map = new byte[256];

            for (int i = 0; i < 256; i++)
            {
                if (max <= min)
                    map[i] = (byte)i;
                else
                    map[i] = (byte)System.Math.Max(0, System.Math.Min(255, (i - min) * 255 / (max - min)));
            }
            return map;
        }
    }
}
