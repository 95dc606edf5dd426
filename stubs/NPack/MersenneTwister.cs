// Stand-in for the NPack library's Mersenne Twister, written for this port.
// A plain MT19937 (Matsumoto & Nishimura) exposed through System.Random, so that
// XnaUtils.Rand can keep holding it as a Random.

using System;

namespace NPack
{
    /// <summary>
    /// MT19937 pseudo-random generator. Next, Next(max), Next(min, max), NextDouble and Sample
    /// all draw from the twister. Not thread-safe.
    /// </summary>
    public class MersenneTwister : Random
    {
        private const int N = 624;
        private const int M = 397;
        private const uint MatrixA = 0x9908b0dfU;
        private const uint UpperMask = 0x80000000U;
        private const uint LowerMask = 0x7fffffffU;

        private readonly uint[] mt = new uint[N];
        private int mti;

        /// <summary>
        /// Seeds from Environment.TickCount.
        /// </summary>
        public MersenneTwister() : this(Environment.TickCount) { }

        /// <summary>
        /// Seeds with init_genrand; the seed's bits are used as an unsigned 32-bit value.
        /// </summary>
        public MersenneTwister(int seed)
        {
            Init((uint)seed);
        }

        private void Init(uint seed)
        {
            mt[0] = seed;
            for (mti = 1; mti < N; mti++)
            {
                mt[mti] = 1812433253U * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
            }
        }

        /// <summary>
        /// Next 32-bit output of the twister (genrand_int32).
        /// </summary>
        public uint NextUInt32()
        {
            if (mti >= N)
            {
                for (int kk = 0; kk < N; kk++)
                {
                    uint y = (mt[kk] & UpperMask) | (mt[(kk + 1) % N] & LowerMask);
                    mt[kk] = mt[(kk + M) % N] ^ (y >> 1) ^ ((y & 1U) != 0 ? MatrixA : 0U);
                }
                mti = 0;
            }

            uint r = mt[mti++];
            r ^= r >> 11;
            r ^= (r << 7) & 0x9d2c5680U;
            r ^= (r << 15) & 0xefc60000U;
            r ^= r >> 18;
            return r;
        }

        /// <summary>
        /// Unbiased value in [0, range); range must be at least 1.
        /// </summary>
        private uint NextBelow(ulong range)
        {
            // Reject the top partial bucket so every residue is equally likely.
            ulong limit = 0x100000000UL - 0x100000000UL % range;
            uint r;
            do
            {
                r = NextUInt32();
            } while (r >= limit);
            return (uint)(r % range);
        }

        /// <summary>
        /// Value in [0, int.MaxValue), as Random.Next().
        /// </summary>
        public override int Next()
        {
            return (int)NextBelow(int.MaxValue);
        }

        /// <summary>
        /// Value in [0, maxValue); returns 0 when maxValue is 0, as Random.Next(int) does.
        /// </summary>
        public override int Next(int maxValue)
        {
            if (maxValue < 0) throw new ArgumentOutOfRangeException(nameof(maxValue));
            if (maxValue == 0) return 0;
            return (int)NextBelow((ulong)maxValue);
        }

        /// <summary>
        /// Value in [minValue, maxValue); returns minValue when they are equal.
        /// </summary>
        public override int Next(int minValue, int maxValue)
        {
            if (minValue > maxValue) throw new ArgumentOutOfRangeException(nameof(minValue));
            long range = (long)maxValue - minValue;
            if (range == 0) return minValue;
            return (int)(minValue + NextBelow((ulong)range));
        }

        /// <summary>
        /// Value in [0, 1) with 53-bit resolution (genrand_res53).
        /// </summary>
        public override double NextDouble()
        {
            return Sample();
        }

        /// <summary>
        /// Value in [0, 1) with 53-bit resolution (genrand_res53).
        /// </summary>
        protected override double Sample()
        {
            uint a = NextUInt32() >> 5;
            uint b = NextUInt32() >> 6;
            return (a * 67108864.0 + b) * (1.0 / 9007199254740992.0);
        }
    }
}
