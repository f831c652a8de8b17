namespace CALTAVIA
{
    /// <summary>
    /// The unlock level ModuleMan.GetModuleUnlockedLevel falls back to, per place that asks, when
    /// the module has no unlock condition.
    /// </summary>
    public static class ModuleUnLockContext
    {
        /// <summary>
        /// Team dungeons: level 1, as the team dungeon list (GUITeamDungeonListItem) passes.
        /// </summary>
        public const int TEAM_DUNGEON = 1;
    }
}
