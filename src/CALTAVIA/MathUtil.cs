namespace CALTAVIA
{
    /// <summary>
    /// The name some screens and managers use for the integer helpers of FFMathf.
    /// </summary>
    public static class MathUtil
    {
        public static int Clamp(int value, int min, int max)
        {
            return FFMathf.Clamp(value, min, max);
        }
    }
}
