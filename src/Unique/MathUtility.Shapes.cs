namespace Unique
{
    public static partial class MathUtility
    {
        /// <summary>
        /// A region to test points against; 2D shapes lie on the XZ plane.
        /// </summary>
        public interface IShape
        {
        }

        public interface IShape2D : IShape
        {
        }
    }
}
