using System;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Convert color image to grayscale using RMY color model.
    /// </summary>
    public sealed class GrayscaleRMY : Grayscale
    {
        /// <summary>
        /// 初始化 GrayscaleRMY 类的新实例。
        /// </summary>
        public GrayscaleRMY()
            : base(0.5f, 0.419f, 0.081f)
        {

        }

    }
}
