namespace CALTAVIA.Game
{
    /// <summary>
    /// Numbers the screens pass to each other to say where they were opened from.
    /// </summary>
    public static class UIEnums
    {
        /// <summary>
        /// The menu a hero screen was opened from, as the tab index of the hero info dialog it
        /// opens.
        /// </summary>
        public static class MainMenuMode
        {
            /// <summary>
            /// From the dungeon troop selection: the hero's details.
            /// </summary>
            public const int Dungeon = GUIHeroInfoDialog.TabInfo;
        }
    }
}
