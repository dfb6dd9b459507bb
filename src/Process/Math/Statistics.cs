using System;

namespace Process.Math
{
    /// <summary>
    /// Statistics of a histogram whose index is the value and whose entries are counts.
    /// </summary>
    public static class Statistics
    {
        /// <summary>
        /// Counts {0, 2, 0, 2} give 2. With all counts zero the result is NaN.
        /// </summary>
        public static double Mean(int[] values)
        {
            long total = 0;
            double mean = 0;

            for (int i = 0; i < values.Length; i++)
            {
                total += values[i];
                mean += (double)i * values[i];
            }
            return mean / total;
        }

        /// <summary>
        /// Population deviation (divided by the count, not the count - 1).
        /// </summary>
        public static double StdDev(int[] values)
        {
            double mean = Mean(values);
            double stdDev = 0;
            long total = 0;

            for (int i = 0; i < values.Length; i++)
            {
                total += values[i];
                stdDev += (i - mean) * (i - mean) * values[i];
            }
            return System.Math.Sqrt(stdDev / total);
        }

        /// <summary>
        /// The first value where the running count reaches half the total.
        /// </summary>
        public static int Median(int[] values)
        {
            long total = 0;
            for (int i = 0; i < values.Length; i++)
                total += values[i];

            long half = total / 2, item = 0;
            int median = 0;

            while (median < values.Length)
            {
                item += values[median];
                if (item >= half)
                    break;
                median++;
            }
            return median;
        }

        /// <summary>
        /// The range around the median holding the given part of the counts, (1 - percent) / 2
        /// being cut from each end. Total 1000 and percent 0.9 cut about 50 from each side.
        /// </summary>
        public static Range GetRange(int[] values, double percent)
        {
            long total = 0;
            for (int i = 0; i < values.Length; i++)
                total += values[i];

            long min = (long)(total * (percent + (1 - percent) / 2));
            int n = values.Length;
            int lo, hi;
            long v;

            for (lo = 0, v = total; lo < n; lo++)
            {
                v -= values[lo];
                if (v < min)
                    break;
            }

            for (hi = n - 1, v = total; hi >= 0; hi--)
            {
                v -= values[hi];
                if (v < min)
                    break;
            }
            return new Range(lo, hi);
        }
    }
}
