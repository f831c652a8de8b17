namespace CALTAVIA.Fight
{
    /// <summary>
    /// One control point of a sub caster's Bezier flight: a position taken relative to the caster,
    /// the receiver or the stage.
    /// </summary>
    public class BezierCurvePoint : System.ICloneable
    {
        public SubCasterReferenceType ReferenceType;
        public FFVector3 Point;

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
