namespace CALTAVIA.Game
{
    /// <summary>
    /// Server modes as ServerMan.GetSelectedServerMode reports them (an int).
    /// </summary>
    public static class SerMode
    {
        /// <summary>
        /// The mode in which the VIP screen hides its title and menu and the main town its VIP and
        /// cash buttons.
        /// </summary>
        public const int VIP = 1;
    }
}
