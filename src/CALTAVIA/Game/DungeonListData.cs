/*
 * Holds the selection state for the dungeon list page and for a single dungeon card as plain
 * fields.
 */
namespace CALTAVIA.Game
{
    /// <summary>
    /// DngeonList整页
    /// </summary>
    public class DungeonListModel
    {
        public int ChapterId;
        public int TargetDungeonId; //通关后跳转到下一章节的副本ID
        public int DungeonId; //副本ID
        public DungeonChaptersType CurTab;

        /// <summary>
        /// Clear resets the three ids to 0 but leaves CurTab unchanged.
        /// </summary>
        public void Clear()
        {
            ChapterId = 0;
            TargetDungeonId = 0;
            DungeonId = 0;
        }
    }

    /// <summary>
    /// 副本纸牌
    /// </summary>
    public class DungeonModel
    {
        public int ChapterId;
        public int DungeonId;
    }
}
