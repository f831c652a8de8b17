namespace CALTAVIA
{
    /// <summary>
    /// FFVector2 is a point on the ground plane: x is x and y is the 3D z. The scene shapes turn a
    /// 3D position into their 2D centre and back through these conversions; the height is 0.
    /// </summary>
    public partial struct FFVector2
    {
        public static implicit operator FFVector2(FFVector3 v)
        {
            return new FFVector2(v.x, v.z);
        }

        public static implicit operator FFVector3(FFVector2 v)
        {
            return new FFVector3(v.x, 0f, v.y);
        }
    }
}
