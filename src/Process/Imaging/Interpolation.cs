/*
 * Computes the cubic B-spline weight for a distance x.
 */
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;

using Process.Math;

namespace Process.Imaging {
    public class Interpolation {
        /// <summary>
        /// 3차 보간 커널을 사용.
        /// </summary>
        [MethodImpl( MethodImplOptions.NoInlining )]
        public static float BiCubicKernel( float x ) {
            // The weight sums the truncated cubes of x+2, x+1, x and x-1 with weights 1, -4, 6,
            // -4, divided by 6. The result is symmetric: 2/3 at 0, 1/6 at ±1, and 0 at and beyond
            // ±2.
            if ( x > 2.0f )
                return 0;

            float a, b, c, d;
            float xp1 = x + 1.0f;
            float xp2 = x + 2.0f;
            float xm1 = x - 1.0f;

            a = ( ( xp2 <= 0 ) ? 0 : xp2 * xp2 * xp2 );
            b = ( ( xp1 <= 0 ) ? 0 : xp1 * xp1 * xp1 );
            c = ( ( x <= 0 ) ? 0 : x * x * x );
            d = ( ( xm1 <= 0 ) ? 0 : xm1 * xm1 * xm1 );

            return ( 0.16666666666666666666666666666667f * ( a - ( 4.0f * b ) + ( 6.0f * c ) - ( 4.0f * d ) ) );
        }
    }
}
