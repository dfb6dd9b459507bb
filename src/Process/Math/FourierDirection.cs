using System;
using System.Drawing.Imaging;

namespace Process.Math
{
    /// <summary>
    /// Fourier transformation direction.
    /// </summary>
    public enum FourierDirection
    {
        /// <summary>
        /// Forward Fourier transformation, from spatial domain to frequency domain.
        /// </summary>
        Forward = 1,

        /// <summary>
        /// Backward Fourier transformation, from frequency domain to spatial domain.
        /// </summary>
        Backward = -1
    }
}
