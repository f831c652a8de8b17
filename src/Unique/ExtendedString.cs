namespace Unique
{
    /// <summary>
    /// String checks, callable on the string itself.
    /// </summary>
    public static class ExtendedString
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
