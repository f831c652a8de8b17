/*
 * Holds the shape of the arena (circle or rectangle), its centre and size in the x/z plane, and
 * the height of its ground plane. FFCollisionWorld reads these through the getters and the ground
 * and wall colliders. size holds half-extents (XMin is centre minus size), and a circle uses
 * size.x as its radius. InitBoundary sets the shape and InitColliders then builds colliders from
 * it.
 */
using Metadata;
namespace CALTAVIA.Fight
{
    public class StandaloneSceneBoundary
    {
        private SceneBoundaryType type;
        private FFVector2 center;
        private FFVector2 size;
        FFCollider sceneCollider;
        FFCollider groundCollider;
        /// <summary>
        /// Height of the ground plane that RaycastGroud intersects.
        /// </summary>
        private float y;

        public FFVector2 Center { get { return center; } }
        public FFVector2 Size { get { return size; } }
        public float XMin { get { return center.x - size.x; } }
        public float XMax { get { return center.x + size.x; } }
        public float ZMin { get { return center.y - size.y; } }
        public float ZMax { get { return center.y + size.y; } }
        public float Y { get { return y; } }

        public SceneBoundaryType BoundaryType { get { return type; } }
        public FFCollider GroundCollider { get { return groundCollider; } }
        public FFCollider SceneCollider { get { return sceneCollider; } }

        public bool IsCircle()
        {
            return type == SceneBoundaryType.Circle;
        }

        public bool IsRectangle()
        {
            return type == SceneBoundaryType.Rectangle;
        }

        public void InitBoundary(SceneBoundaryType type, FFVector2 center, FFVector2 size, float height)
        {
            this.type = type;
            this.center = center;
            this.size = size;
            this.y = height;
        }

        /// <summary>
        /// Rebuilds both colliders from the current shape, so it must run after InitBoundary. For
        /// type None it leaves any earlier colliders in place. The ground and wall share shape,
        /// centre and size and differ only in layer.
        /// </summary>
        public void InitColliders()
        {
            if (IsCircle())
            {
                groundCollider = new FFCollider() { type = ColliderType.Circle, layer = Client.LayerConstants.GroundLayer, size = size, center = center};
                sceneCollider = new FFCollider() { type = ColliderType.Circle, layer = Client.LayerConstants.SceneLayer, size = size, center = center };
            }
            else if (IsRectangle())
            {
                groundCollider = new FFCollider() { type = ColliderType.AxisAlignedRectangle, layer = Client.LayerConstants.GroundLayer, size = size, center = center };
                sceneCollider = new FFCollider() { type = ColliderType.AxisAlignedRectangle, layer = Client.LayerConstants.SceneLayer, size = size, center = center };
            }
        }

        /// <summary>
        /// A circle counts as inside only if it fits entirely within the boundary; an uninitialized
        /// (None) boundary contains nothing.
        /// </summary>
        public bool CircleInBoundary(FFVector2 center, float radius)
        {
            if (IsCircle())
            {
                return FFCollisionWorld.Instance.CircleInCircle(center, radius, Center, Size.x);
            }
            else if (IsRectangle())
            {
                return FFCollisionWorld.Instance.CircleInRectangle(center, radius, Center, Size);
            }
            else
                return false;
        }
    }
}
