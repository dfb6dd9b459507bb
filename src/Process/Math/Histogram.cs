using System;

using System.Drawing;
using Process.Imaging;

namespace Process.Math
{

    // Image histogram class

    /// <summary>
    /// Image histogram.
    /// </summary>
    public class Histogram
    {
        // Histogram values
        private int[] values;

        // Different statistic values
        private double mean, stdDev;
        private int median;
        private int min, max;
        private int minValue, maxValue;
        private int percentileMin, percentileMax;
        private int minLevel = 255, maxLevel;

        /// <summary>
        /// Initializes a new instance of the <see cref="Histogram"/> class.
        /// </summary>
        /// <param name="values">The values.</param>
        public Histogram(int[] values)
        {
            // 255
            this.minLevel = 0xFF;

            int i, n;

            this.values = values;
            this.mean = Statistics.Mean(values);
            this.stdDev = Statistics.StdDev(values);
            this.median = Statistics.Median(values);

            // get min and max values
            n = values.Length;

            // The bin index is the level. Min and Max are the lowest and highest non-empty levels;
            // with all bins empty, Min stays at values.Length and Max at 0.
            this.max = 0;
            this.min = n;

            this.percentileMax = 0;
            this.percentileMin = n;

            for (i = 0; i < n; i++)
            {
                if (values[i] != 0)
                {
                    // min and max
                    if (i > this.max)
                        this.max = i;
                    if (i < this.min)
                        this.min = i;
                }

                // min and max values
                if (values[i] > maxValue)
                    maxValue = values[i];
                if (values[i] < minValue)
                    minValue = values[i];
            }

            // first level above 1% and last level above 5% of the peak value
            for (i = 0; i < n; i++)
            {
                // MinLevel is the first level whose count exceeds 1% of the peak count, and
                // MaxLevel is the last one above 5%. For example, peak 2000 gives thresholds 20
                // and 100. If every count is zero neither loop matches, leaving MinLevel 255 and
                // MaxLevel 0.
                if (values[i] > maxValue * 0.01f)
                {
                    minLevel = i;
                    break;
                }
            }
            // The downward scan stops at index 1, so bin 0 is never taken as MaxLevel.
            for (i = n - 1; i > 0; i--)
            {
                if (values[i] > maxValue * 0.05f)
                {
                    maxLevel = i;
                    break;
                }
            }

            // median is calculated...
            this.mean = Statistics.Mean(values);
            this.stdDev = Statistics.StdDev(values);
            this.median = Statistics.Median(values);
        }

        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>The values.</value>
        public int[] Values
        {
            get { return this.values; }
        }

        /// <summary>
        /// Gets the mean.
        /// </summary>
        /// <value>The mean.</value>
        public double Mean
        {
            get { return this.mean; }
        }

        /// <summary>
        /// Gets the Standard Deviation.
        /// </summary>
        /// <value>The Standard Deviation.</value>
        public double StdDev
        {
            get { return this.stdDev; }
        }

        /// <summary>
        /// Gets the median.
        /// </summary>
        /// <value>The median.</value>
        public int Median
        {
            get { return this.median; }
        }

        /// <summary>
        /// Gets the min.
        /// </summary>
        /// <value>The min.</value>
        public int Min
        {
            get { return this.min; }
        }

        /// <summary>
        /// Gets the max.
        /// </summary>
        /// <value>The max.</value>
        public int Max
        {
            get { return this.max; }
        }

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        /// <value>The minimum value.</value>
        public int MinValue
        {
            get { return this.minValue; }
        }
        /// <summary>
        /// Gets the maximum value.
        /// </summary>
        /// <value>The maximum value.</value>
        public int MaxValue
        {
            get { return this.maxValue; }
        }


        // Get first percentile
        /// <summary>
        /// Gets the percentile min.
        /// </summary>
        /// <value>The percentile min.</value>
        public int PercentileMin
        {
            get { return this.percentileMin; }
        }

        // Get 99 percentile
        /// <summary>
        /// Gets the percentile max.
        /// </summary>
        /// <value>The percentile max.</value>
        public int PercentileMax
        {
            get { return this.percentileMax; }
        }

        /// <summary>
        /// Gets the min level.
        /// </summary>
        /// <value>The min level.</value>
        public int MinLevel
        {
            get { return this.minLevel; }
        }

        /// <summary>
        /// Gets the max level.
        /// </summary>
        /// <value>The max level.</value>
        public int MaxLevel
        {
            get { return this.maxLevel; }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="percent">The percent.</param>
        /// <returns></returns>
        public Range GetRange(double percent)
        {
            return Statistics.GetRange(this.values, percent);
        }
    }

    // Represents class of high-precision images histogram

    /// <summary>
    /// Represents class of high-precision images histogram.
    /// </summary>
    public class HistogramD
    {
        /// <summary>
        /// Gets the values.
        /// </summary>
        /// <value>The values.</value>
        public int[] Values
        {
            get { return this.values; }
        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <value>The range.</value>
        public RangeD Range
        {
            get { return this.range; }
        }

        /// <summary>
        /// Gets the mean.
        /// </summary>
        /// <value>The mean.</value>
        public double Mean
        {
            get { return this.mean; }
        }

        /// <summary>
        /// Gets the Standard Deviation.
        /// </summary>
        /// <value>The Standard Deviation.</value>
        public double StdDev
        {
            get { return this.stdDev; }
        }

        /// <summary>
        /// Gets the median.
        /// </summary>
        /// <value>The median.</value>
        public double Median
        {
            get { return this.median; }
        }

        /// <summary>
        /// Gets the min.
        /// </summary>
        /// <value>The min.</value>
        public double Min
        {
            get { return this.min; }
        }

        /// <summary>
        /// Gets the max.
        /// </summary>
        /// <value>The max.</value>
        public double Max
        {
            get { return this.max; }
        }

        private int[] values;
        private RangeD range;
        private double mean;
        private double stdDev;
        private double median;
        private double min;
        private double max;
        int total = 0;

        /// <summary>
        /// Initializes a new instance of the <see cref="HistogramD"/> class.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="range">The range.</param>
        public HistogramD(int[] values, RangeD range)
        {
            // The array reference is stored, not copied, so later changes to it show in Values and
            // GetRange but not in the stored statistics.
            this.values = values;
            this.range = range;

            int item, i;
            int n = values.Length, n1 = n - 1;
            // Bin i stands for range.Min + i / (n - 1) * (range.Max - range.Min), so bin 0 is
            // range.Min and the last bin is range.Max. For example, 256 bins over 0..1 put bin 51
            // at 0.2. A single bin makes n - 1 zero and every mapped value NaN.
            double stepSize = range.Max - range.Min;
            // 计算总和
            max = 0;
            min = n;
            for (i = 0; i < n; i++)
            {
                item = values[i];
                if (item != 0)
                {
                    if (i > max)
                        max = i;
                    if (i < min)
                        min = i;
                }
                // total is kept in a field because GetRange needs it.
                total += item;
                mean += (((double)i / n1 * stepSize) + range.Min) * item;
            }
            // With all counts zero, total is 0 and the mean and deviation come out NaN.
            mean /= total;
            // min and max hold bin indices up to here. They are doubles, so this division is not
            // truncated.
            min = (min / n1 * stepSize) + range.Min;
            max = (max / n1 * stepSize) + range.Min;
            for (i = 0; i < n; i++)
            {
                item = values[i];
                stdDev += System.Math.Pow(((double)i / n1 * stepSize) + range.Min - mean, 2) * item;
            }
            // Population deviation: weighted by counts and divided by total, not total - 1.
            stdDev = System.Math.Sqrt(stdDev / total);
            int median;
            // The median is the first bin where the running count reaches total / 2,
            // integer-divided, so total 7 gives half 3.
            int half = total / 2;
            median = 0;
            item = 0;
            while (median < n)
            {
                item += values[median];
                if (item >= half)
                    break;
                median++;
            }
            this.median = (((double)median / n1) * stepSize) + range.Min;

        }

        /// <summary>
        /// Gets the range.
        /// </summary>
        /// <param name="percent">The percent.</param>
        /// <returns></returns>
        public RangeD GetRange(double percent)
        {
            int i, j, v;
            // Count that must remain after trimming one side. For example, total 1000 and percent
            // 0.9 gives 950, so about 5% is cut from each end.
            int min = (int)(total * (percent + (1 - percent) / 2));
            int n = values.Length, n1 = n - 1;
            double stepSize = range.Max - range.Min;

            // i ends at the first bin whose removal leaves fewer than min counts, and that bin is
            // still inside the range. j does the same from the top.
            for (i = 0, v = total; i < n; i++)
            {
                v -= values[i];
                if (v < min)
                    break;
            }

            for (j = n - 1, v = total; j >= 0; j--)
            {
                v -= values[j];
                if (v < min)
                    break;
            }
            // Both ends are mapped back to values the same way as in the constructor.
            return new RangeD((double)i / n1 * stepSize + range.Min, (double)j / n1 * stepSize + range.Min);
        }
    }
}
