namespace CALTAVIA
{
    /// <summary>
    /// Count arguments for CleanoutController.FetchData(int, Action) that name a step of the sweep
    /// rather than a number of runs.
    /// </summary>
    public static class CleanoutActionType
    {
        /// <summary>
        /// The first fetch when a sweep starts: one run (controllers that sweep all runs in one
        /// request, such as the arena's, ignore the count).
        /// </summary>
        public const int Start = 1;
    }
}
