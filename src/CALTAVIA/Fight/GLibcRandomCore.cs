/*
 * Linear congruential generator with a 31-bit state: each Rand sets seed to (seed × 1103515245 +
 * 12345) mod 2^31 and returns it, and the float helpers scale that value into [0, 1] and into a
 * range.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Fight
{
    // libc的glibc中rand函数的实现
    public class GLibcRandomCore : IRandomCore
    {
        private uint seed = 1;

        public void SetSeed(int newseed)
        {
            // Masks off the sign bit, so -1 becomes int.MaxValue.
            seed = (uint)(newseed & int.MaxValue);
        }

        public int GetSeed()
        {
            return (int)seed;
        }

        /// <summary>
        /// Returns a random integer that is non-negative.
        /// </summary>
        public int Rand()
        {
            // uint arithmetic wraps modulo 2^32, and the mask keeps the low 31 bits, giving mod
            // 2^31. From seed 1: 1103515245 + 12345 = 1103527590.
            seed = (seed * 1103515245u + 12345u) & 0x7fffffffu;

            return (int)seed;
        }

        public float RandSingle()
        {
            var random = this.Rand();

            // Can return 1.0 when Rand yields int.MaxValue.
            return random / (float)int.MaxValue;
        }

        public float RandSingleRange(float min, float max)
        {
            // An empty or reversed range returns min without consuming a random number.
            if (max <= min)
                return min;

            return RandSingle() * (max - min) + min;
        }
    }
}
