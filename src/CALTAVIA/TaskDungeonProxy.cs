/*
 * Runs task dungeons through the standard dungeon flow, with only the play type changed.
 */
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class TaskDungeonProxy : StandardDungeonProxy
    {
        public TaskDungeonProxy()        {            playType = DungeonPlayType.TaskDungeon;        }
    }
}
