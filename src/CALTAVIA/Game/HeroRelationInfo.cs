namespace CALTAVIA.Game
{
    /// <summary>
    /// Tab indexes of the hero info dialog when it shows a hero's relations
    /// (HeroTool.OpenHeroRelationInfoDialog).
    /// </summary>
    public static class HeroRelationInfo
    {
        /// <summary>
        /// An assisting hero of the troop: its relations are on the details tab.
        /// </summary>
        public const int TroopAssist = GUIHeroInfoDialog.TabInfo;
    }
}
