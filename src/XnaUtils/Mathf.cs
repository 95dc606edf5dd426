using System;

namespace XnaUtils
{
    public static class Mathf
    {
        /// <summary>
        /// Math.Round defaults to round-half-to-even, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f);
        }

        public static int CeilToInt(float f)
        {
            return (int)Math.Ceiling(f);
        }

        public static int FloorToInt(float f)
        {
            return (int)Math.Floor(f);
        }

        /// <summary>
        /// A triangle wave with period 1, mirrored for negative input. 0.25 and 0.75 both give 0.5,
        /// and -1.25 folds to 0.25 and gives 0.5.
        /// </summary>
        public static float PingPong(float val)
        {
            if (val < 0)
            {
                val = -val;
            }
            val = val % 1.0f;
            if (val < 0.5f)
            {
                return val * 2.0f;
            }
            else
            {
                return 2.0f * (1.0f - val);
            }
        }
    }
}
