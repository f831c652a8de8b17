/*
 * Checks three parts of fight collision, each test building its own objects so nothing is shared
 * between them. StageCollisionLayerMan keeps a table of layer pairs that answers the same either
 * way round. MathUtility.PointInRegion tells a point in front of a sector, or of a sector
 * cylinder, from one behind it. FFCollisionWorld capsule casts against the walls of a rectangular
 * or circular scene boundary.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Unique;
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
            // Pair (3, 31) and the self pair (0, 0) show that one layer can collide with several
            // others and with itself.
            layers.SetLayerCollision(3, 31, true);
            layers.SetLayerCollision(0, 0, true);

            Assert.True(layers.GetLayerCollision(3, 5));
            Assert.True(layers.GetLayerCollision(5, 3));
            Assert.True(layers.GetLayerCollision(31, 3));
            Assert.True(layers.GetLayerCollision(0, 0));
            Assert.False(layers.GetLayerCollision(3, 4));
            // Setting (0, 0) must not also mark layer 0 against layer 3.
            Assert.False(layers.GetLayerCollision(0, 3));

            // Clearing the pair in the reverse order also removes (5, 3), while (3, 31) stays set.
            layers.SetLayerCollision(3, 5, false);

            Assert.False(layers.GetLayerCollision(5, 3));
            Assert.True(layers.GetLayerCollision(3, 31));
        }

        [Fact]
        public void AreaSectors_HoldThePointInFront_NotThePointBehind()
        {
            // Both shapes face +Z with radius 5, so a point 2 ahead is inside and its mirror 2
            // behind is outside.
            MathUtility.IShape sector = new Sector3D { dir = new FFVector3(0, 0, 1), radius = 5, angle_0_1 = 0.25f };
            MathUtility.IShape cylinder = new SectorCylinder { dir = new FFVector3(0, 0, 1), radius = 5, height = 2, angle_0_1 = 0.25f };

            Assert.True(MathUtility.PointInRegion(new FFVector3(0, 0, 2), sector));
            Assert.False(MathUtility.PointInRegion(new FFVector3(0, 0, -2), sector));
            Assert.True(MathUtility.PointInRegion(new FFVector3(0, 0, 2), cylinder));
            Assert.False(MathUtility.PointInRegion(new FFVector3(0, 0, -2), cylinder));
        }

        [Fact]
        public void ArenaWall_AnAgentCloserThanItsRadius_HitsItAtOnceMovingTowardIt_AndMovesAwayFreely()
        {
            var boundary = new StandaloneSceneBoundary();
            var world = new FFCollisionWorld();
            // The mask holds only the bit of SceneLayer, so the casts test that layer alone.
            int mask = 1 << Client.LayerConstants.SceneLayer;
            FFRaycastHit hit;
            // a 20 x 20 arena, square then round; the agent (radius 0.5) stands 0.2 from its right wall
            foreach (var type in new[] { Metadata.SceneBoundaryType.Rectangle, Metadata.SceneBoundaryType.Circle })
            {
                boundary.InitBoundary(type, new FFVector2(0, 0), new FFVector2(10, 10), 0);
                world.SetupScene(boundary);
                // Casting right reports a hit at distance 0, because the capsule already reaches
                // past x = 10 (9.8 + 0.5). Casting left over the same distance hits nothing, so
                // the overlap does not pin the agent in place.
                Assert.True(world.CapsuleCast(new FFVector3(9.8f, 0, 0), 2, 0.5f, new FFVector3(1, 0, 0), out hit, 1, mask));
                Assert.Equal(0f, hit.distance);
                Assert.False(world.CapsuleCast(new FFVector3(9.8f, 0, 0), 2, 0.5f, new FFVector3(-1, 0, 0), out hit, 1, mask));
            }
        }
    }
}
