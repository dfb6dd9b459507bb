using System;

namespace Process.Math
{
    /// <summary>
    /// Gaussian function of a given sigma, and kernels built from it.
    /// </summary>
    public class Gaussian
    {
        private double sigma;

        public Gaussian(double sigma)
        {
            this.sigma = sigma;
        }

        /// <summary>
        /// Integer size x size kernel (size odd), scaled so that its corner weights are 1. Sigma
        /// 1 and size 3 give 1 1 1 / 1 2 1 / 1 1 1.
        /// </summary>
        public int[,] KernelDiscret2D(int size)
        {
            int r = size >> 1;
            double[,] kernel = new double[size, size];

            for (int y = -r; y <= r; y++)
                for (int x = -r; x <= r; x++)
                    kernel[y + r, x + r] = System.Math.Exp((x * x + y * y) / (-2 * sigma * sigma)) /
                        (2 * System.Math.PI * sigma * sigma);

            double min = kernel[0, 0];
            int[,] intKernel = new int[size, size];

            for (int i = 0; i < size; i++)
                for (int j = 0; j < size; j++)
                    intKernel[i, j] = (int)(kernel[i, j] / min);

            return intKernel;
        }
    }
}
