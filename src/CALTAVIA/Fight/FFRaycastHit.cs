namespace CALTAVIA.Fight
{
    /// <summary>
    /// Where a ray or cast of the fight's collision world hit: the point, the surface normal, the
    /// distance along the ray and the layer of the collider (and a hit box's world size).
    /// </summary>
    public struct FFRaycastHit
    {
        public FFVector3 point;
        public FFVector3 normal;
        public float distance;
        public int colliderLayer;
        public FFVector3 boxColliderSize;
    }
}
