namespace CALTAVIA
{
    /// <summary>
    /// Keys of the "finish any dungeon" task conditions: a key of zero or less names a chapter
    /// type instead of a ConfDungeon id (0 is any dungeon).
    /// </summary>
    public enum TaskDungeonChapterType
    {
        ANY_DUNGEON = 0,
        NORMAL_DUNGEON = -1,
        HARD_DUNGEON = -2,
        DAILY_DUNGEON = -3,
        NIGHTMARE_DUNGEON = -4,
    }
}
