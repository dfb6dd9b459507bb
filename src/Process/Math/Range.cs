/*
 * Two mutable value types each hold a lower and an upper bound, one with int values and one with
 * double values. The constructors and setters store values as given, so nothing checks that Min is
 * at most Max.
 */
using System;
using System.Runtime.CompilerServices;

namespace Process.Math {
    /// <summary>
    /// As a struct, a Range is copied on assignment, so setting Min or Max on a copy leaves the
    /// original unchanged. default(Range) spans 0 to 0.
    /// </summary>
    public struct Range {
        private int min, max;
        public int Min {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return this.min;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                this.min = value;
            }
        }
        public int Max {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return this.max;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                this.max = value;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public Range( int min, int max ) {
            this.min = min;
            this.max = max;
        }
    }

    /// <summary>
    /// Works the same way as Range, but with double bounds; its default spans 0.0 to 0.0.
    /// </summary>
    public struct RangeD {
        private double min;
        private double max;
        public double Min {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return this.min;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                this.min = value;
            }
        }
        public double Max {
            [MethodImpl( MethodImplOptions.NoInlining )]
            get {
                return this.max;
            }
            [MethodImpl( MethodImplOptions.NoInlining )]
            set {
                this.max = value;
            }
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public RangeD( double min, double max ) {
            this.min = min;
            this.max = max;
        }
    }
}
