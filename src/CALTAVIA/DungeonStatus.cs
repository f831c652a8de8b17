namespace CALTAVIA
{
    /// <summary>
    /// How a dungeon run ended, for DungeonMan.RefreshStatus when the caller has no star mask:
    /// a cleanout (sweep) counts as one run and gains no stars.
    /// </summary>
    public enum DungeonStatus
    {
        Cleanout,
    }
}
