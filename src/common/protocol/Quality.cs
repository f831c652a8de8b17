namespace common.protocol
{
    /// <summary>
    /// Item quality numbers as the protocol and configs carry them (DataItem.Quality is an int):
    /// purple 4, orange 5, as the lottery result screens use them.
    /// </summary>
    public static class Quality
    {
        public const int Purple = 4;
        public const int Orange = 5;
    }
}
