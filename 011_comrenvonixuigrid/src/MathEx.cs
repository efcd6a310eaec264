using System;

using com.ms.vjsharp.util;
using com.ms.vjsharp.cor;
using com.ms.lang;
using java.lang;


namespace com.renvonix.ui.grid
{


    /** 
     * Math extensions.
     */
    public class MathEx
    {
        /**
         * Scale x in a1..b1 range to a20..b2 and return the corresponding value over a2..b2;
         * Limit the range so that return value of x<=a1 returns a2 and x>=b1 returns b2.
         */
        [JavaFlags(25)]
        public static int  scale(int x, int a1, int b1, int a2, int b2, bool limit)
        {
            // With limit false, an x outside a1..b1 is extrapolated beyond a2..b2.
            if (limit && x <= a1)
            {
                return a2;
            }
            else if (limit && x >= b1)
            {
                return b2;
            }
            else if (a2 < b2)
            {
                // Integer division truncates, e.g. scale(5,0,10,0,3,false) gives 15/10 = 1. If a1
                // equals b1, this divides by zero unless limit returned first.
                return a2 + ((b2 - a2) * (x - a1)) / (b1 - a1);
            }
            else
            {
                // Handles a descending target range, e.g. scale(5,0,10,100,0,false) gives 100 -
                // 500/10 = 50.
                return a2 - ((a2 - b2) * (x - a1)) / (b1 - a1);
            }
        }
        /**
         * Scale x in a1..b1 range to a20..b2 and return the corresponding value over a2..b2;
         * Limit the range so that return value of x<=a1 returns a2 and x>=b1 returns b2.
         */
        [JavaFlags(25)]
        public static float  scale(float x, float a1, float b1, float a2, float b2, bool limit)
        {
            if (limit && x <= a1)
            {
                return a2;
            }
            else if (limit && x >= b1)
            {
                return b2;
            }
            else if (a2 < b2)
            {
                return a2 + ((b2 - a2) * (x - a1)) / (b1 - a1);
            }
            else
            {
                return a2 - ((a2 - b2) * (x - a1)) / (b1 - a1);
            }
        }
        [JavaFlags(25)]
        public static double  scale(double x, double a1, double b1, double a2, double b2, bool limit)
        {
            if (limit && x <= a1)
            {
                return a2;
            }
            else if (limit && x >= b1)
            {
                return b2;
            }
            else if (a2 < b2)
            {
                return a2 + ((b2 - a2) * (x - a1)) / (b1 - a1);
            }
            else
            {
                return a2 - ((a2 - b2) * (x - a1)) / (b1 - a1);
            }
        }
        /**
         * Returns a random value between 0..size-1.
         */
        [JavaFlags(25)]
        public static int  random(int size)
        {
            // Math.random is below 1.0, so for a positive size the result is 0..size-1.
            return  Utilities.doubleToInt(java.lang.Math.random() * size);
        }
        /**
         * Returns true if value is in a..b, inclusive, regardless of which is higher.
         */
        [JavaFlags(25)]
        public static bool  within(int value, int a, int b)
        {
            // Inclusive in either order of the bounds, e.g. within(5, 10, 1) is true.
            return !(!((value >= a && value <= b) || (value >= b && value <= a)));
        }
        [JavaFlags(25)]
        public static bool  within(double value, double a, double b)
        {
            return !(!((value >= a && value <= b) || (value >= b && value <= a)));
        }
        /**
         * Returns the slope to a right triangle.
         */
        [JavaFlags(25)]
        public static double  atan(double opposite, double adjacent)
        {
            // A zero opposite returns 0 even when adjacent is also zero. A zero adjacent returns
            // plus or minus pi/2 instead of dividing by zero.
            if (opposite == 0.0)
            {
                return 0.0;
            }
            else if (adjacent == 0.0)
            {
                return (opposite > 0.0)? java.lang.Math.PI / 2: - (java.lang.Math.PI / 2);
            }
            else
            {
                // The result lies in -pi/2..pi/2, because only the ratio of the sides is used, not
                // their separate signs.
                return java.lang.Math.atan(opposite / adjacent);
            }
        }
        /**
         * Return count portions of total, as ints.  For example, if you want 3 parts of 10.0,
         * the answer is [4, 3, 3] because 10/3 = 3.3.  But you can't use 3.3, so you need to
         * divide the remaining total when dividing again so things come out even.
         */
        [JavaFlags(25)]
        public static int[]  getPortions(int count, int total)
        {
            // Fills from the end, each slot taking the remaining total divided by the remaining
            // count, so the parts always sum to total. getPortions(3,10) sets 3, then 7/2=3, then
            // 4.
            int[] answer = new int[count];
            for (; count > 0; count --)
            {
                answer[count - 1] = total / count;
                total = total - (total / count);
            }
            return answer;
        }
        public static double  logBase10(double value)
        {
            // Zero or negative values give NaN or negative infinity, as Math.log does.
            return java.lang.Math.log(value) / java.lang.Math.log(10.0);
        }
        public static int distance(int x1, int y1, int x2, int y2)
        {
            // The distance is truncated to an int, e.g. (0,0) to (3,4) gives 5.
            return Utilities.doubleToInt(java.lang.Math.sqrt((x2 - x1) * (x2 - x1) +
                (y2 - y1) * (y2 - y1)));
        }
        /// <summary>
        /// Assumes min &lt;= max. Otherwise the min test comes first and decides for small x.
        /// </summary>
        public static int constrain(int x, int min, int max)
        {
            if (x < min)
            {
                return min;
            }
            else if (x > max)
            {
                return max;
            }
            else
            {
                return x;
            }
        }
        public static float constrain(float x, float min, float max)
        {
            if (x < min)
            {
                return min;
            }
            else if (x > max)
            {
                return max;
            }
            else
            {
                return x;
            }
        }
        public static double constrain(double x, double min, double max)
        {
            if (x < min)
            {
                return min;
            }
            else if (x > max)
            {
                return max;
            }
            else
            {
                return x;
            }
        }
    }
}
