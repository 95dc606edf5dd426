using System;
using System.Collections.Generic;
using System.Linq;

namespace XnaUtils
{
    // Easier access to common Random methods
    public class Rand
    {
        /// <summary>
        /// One shared Mersenne Twister generator for all callers in the process.
        /// </summary>
        private static Random rand = new NPack.MersenneTwister();

        public static int Int(int max)                 // random int from 0 to max-1
        {
            return rand.Next(max);
        }
        public static float Float(float b)             // random float from 0 to less than b
        {
            return (float)rand.NextDouble() * b;
        }
        public static float Range(float a, float b)    // random float in range (a,b)
        {
            return a + (float)rand.NextDouble() * (b - a);
        }
        /// <summary>
        /// The upper bound b is excluded. A value of b &lt;= a makes Next's argument zero or
        /// negative.
        /// </summary>
        public static int Range(int a, int b)         // random int in range (a,b)
        {
            return a + rand.Next(b - a);
        }
        /// <summary>
        /// Both ends are included. For example, RangeInc(1, 6) can return 1 through 6.
        /// </summary>
        public static int RangeInc(int a, int b)       // random int in range (a,b) including b
        {
            return a + rand.Next(b - a + 1);
        }
        public static int Percent()                    // random int from 1 to 100
        {
            return RangeInc(1, 100);
        }
        /// <summary>
        /// A chance of 0 is never true and 100 is always true. Each integer step adds 1%.
        /// </summary>
        public static bool Percent(int chance)          // random <= chance% (chance needs to be between 1 and 100 )
        {
            return RangeInc(1, 100) <= chance;
        }
        public static T Choose<T>(T[] lst)    // random array element
        {
            if (lst.Length < 1) throw new Exception();
            // Range excludes its upper bound, so the index always falls within 0..Length-1.
            return lst[Range(0, lst.Length)];
        }
        public static T Choose<T>(List<T> lst)  // random list element
        {
            if (lst.Count < 1) throw new Exception();
            // The empty check above is needed because Range(0, 0) would call Next(0) and index an
            // empty list.
            return lst[Range(0, lst.Count)];
        }
    }
}
