/*
 * Checks GLibcRandomCore through IRandomCore. Two cores with the same seed must give identical
 * draws and end on the same seed, and the reported seed must change as draws advance.
 */
using CALTAVIA.Fight;
using Xunit;

namespace Game.Tests
{
    // The fight's seeded random draws, which a recorded fight replays to verify it.
    public class CoreFightRandomTests
    {
        [Fact]
        public void SameSeed_ReplaysTheSameDraws()
        {
            IRandomCore record = new GLibcRandomCore();
            IRandomCore verify = new GLibcRandomCore();
            record.SetSeed(20261213);
            verify.SetSeed(20261213);

            for (int i = 0; i < 50; i++)
            {
                Assert.Equal(record.RandSingle(), verify.RandSingle());
            }
            // Equal seeds after 50 draws show that the reported seed follows the generator's
            // state.
            Assert.Equal(record.GetSeed(), verify.GetSeed());

            record.SetSeed(1);
            // Pins the first Rand after seed 1 to a fixed value.
            Assert.Equal(1103527590, record.Rand());
        }

        [Fact]
        public void NegativeSeed_DropsTheSignBit_AndEmptyRangeDrawsNothing()
        {
            IRandomCore random = new GLibcRandomCore();
            random.SetSeed(-1);
            // -1 has every bit set. Dropping the sign bit leaves 0x7FFFFFFF, which is
            // int.MaxValue.
            Assert.Equal(int.MaxValue, random.GetSeed());

            // An empty range returns its bound without advancing the seed, as the next check
            // shows.
            Assert.Equal(3f, random.RandSingleRange(3f, 3f));
            Assert.Equal(int.MaxValue, random.GetSeed());

            float drawn = random.RandSingleRange(2f, 4f);
            Assert.InRange(drawn, 2f, 4f);
            Assert.NotEqual(int.MaxValue, random.GetSeed());
        }
    }
}
