/*
 * Plain RGBA value type with two ready-made colors; reading white or gray builds a new value each
 * time.
 */
namespace CALTAVIA
{
    /// <summary>
    /// Engine-free RGBA color (components 0 to 1).
    /// </summary>
    public partial struct FFColor
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public FFColor(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static FFColor white { get { return new FFColor(1f, 1f, 1f, 1f); } }
        public static FFColor gray { get { return new FFColor(0.5f, 0.5f, 0.5f, 1f); } }

        public override string ToString()
        {
            // Each component prints with three decimals, so 0.5 shows as 0.500.
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }
}
