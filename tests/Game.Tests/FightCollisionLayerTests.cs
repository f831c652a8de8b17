using CALTAVIA.Fight;
using Xunit;

namespace Game.Tests
{
    public class FightCollisionLayerTests
    {
        [Fact]
        public void LayerPairsCollideBothWays_AndClearingOnePairKeepsTheOthers()
        {
            var layers = new StageCollisionLayerMan();
            layers.SetLayerCollision(5, 3, true);
            layers.SetLayerCollision(3, 31, true);
            layers.SetLayerCollision(0, 0, true);

            Assert.True(layers.GetLayerCollision(3, 5));
            Assert.True(layers.GetLayerCollision(5, 3));
            Assert.True(layers.GetLayerCollision(31, 3));
            Assert.True(layers.GetLayerCollision(0, 0));
            Assert.False(layers.GetLayerCollision(3, 4));
            Assert.False(layers.GetLayerCollision(0, 3));

            layers.SetLayerCollision(3, 5, false);

            Assert.False(layers.GetLayerCollision(5, 3));
            Assert.True(layers.GetLayerCollision(3, 31));
        }
    }
}
