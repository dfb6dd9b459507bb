using System;

namespace Process.Math
{
    /// <summary>
    /// Two-dimensional Perlin noise: octaves of smoothed integer-lattice noise, each at twice the
    /// frequency and persistence times the amplitude of the one before. Values lie about -1..1
    /// times the summed amplitudes.
    /// </summary>
    public class PerlinNoise
    {
        private double initFrequency;
        private double initAmplitude;
        private double persistence;
        private int octaves;

        public PerlinNoise(double initFrequency, double initAmplitude, double persistence, int octaves)
        {
            this.initFrequency = initFrequency;
            this.initAmplitude = initAmplitude;
            this.persistence = persistence;
            this.octaves = octaves;
        }

        public double Function2D(double x, double y)
        {
            double frequency = initFrequency;
            double amplitude = initAmplitude;
            double sum = 0;

            for (int i = 0; i < octaves; i++)
            {
                sum += SmoothedNoise(x * frequency, y * frequency) * amplitude;
                frequency *= 2;
                amplitude *= persistence;
            }
            return sum;
        }

        // Pseudo-random value in -1..1 for a lattice point.
        private static double Noise(int x, int y)
        {
            int n = x + y * 57;
            n = (n << 13) ^ n;
            return 1.0 - ((n * (n * n * 15731 + 789221) + 1376312589) & 0x7fffffff) / 1073741824.0;
        }

        // Cosine interpolation between the four lattice points around (x, y).
        private static double SmoothedNoise(double x, double y)
        {
            int xInt = (int)System.Math.Floor(x);
            int yInt = (int)System.Math.Floor(y);
            double xFrac = x - xInt;
            double yFrac = y - yInt;

            double top = CosineInterpolate(Noise(xInt, yInt), Noise(xInt + 1, yInt), xFrac);
            double bottom = CosineInterpolate(Noise(xInt, yInt + 1), Noise(xInt + 1, yInt + 1), xFrac);

            return CosineInterpolate(top, bottom, yFrac);
        }

        private static double CosineInterpolate(double a, double b, double t)
        {
            double f = (1 - System.Math.Cos(t * System.Math.PI)) * 0.5;
            return a * (1 - f) + b * f;
        }
    }
}
