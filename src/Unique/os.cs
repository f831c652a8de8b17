namespace Unique
{
    /// <summary>
    /// File path helpers named after the tools' scripting side (os.path.join), used where the
    /// client builds the paths its data tools export to.
    /// </summary>
    public static class os
    {
        public static class path
        {
            /// <summary>
            /// The parts joined by the path separator; a rooted part starts the path again.
            /// </summary>
            public static string join(params string[] parts)
            {
                return System.IO.Path.Combine(parts);
            }
        }
    }
}
