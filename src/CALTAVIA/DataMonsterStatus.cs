/*
 * Holds one monster's ID with its remaining and total HP, the form in which
 * DataFactionRoutineDungeonRun keeps saved monsters.
 */
namespace CALTAVIA
{
    /// <summary>
    /// 存储玩家在退出游戏时会记录当前怪物的血量.
    /// 玩家重新进入游戏时的怪物初始状态和最大血量.
    /// </summary>
    public class DataMonsterStatus
    {
        public int MonsterId { get; set; }
        public long RemainingHp { get; set; }
        public long TotalHp { get; set; }
    }
}
