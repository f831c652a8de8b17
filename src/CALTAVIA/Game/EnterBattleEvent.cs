/*
 * Carries a stage id and dungeon data for entering a battle.
 */
namespace CALTAVIA.Game
{
    public class EnterBattleEvent : GameEvent
    {
        public readonly int stageId;
        public readonly DataDungeon dungeon;

        public EnterBattleEvent(int stageId, DataDungeon dungeon)
            : base(GameEventType.EnterBattle)
        {
            this.stageId = stageId;
            this.dungeon = dungeon;
        }

        /// <summary>
        /// Lets callers send the same stage and dungeon payload under a different event type.
        /// </summary>
        public EnterBattleEvent(int stageId, DataDungeon dungeon, GameEventType type)
            : base(type)
        {
            this.stageId = stageId;
            this.dungeon = dungeon;
        }
    }
}
