/*
 * Fights for a treasure fragment in the plunder mode. The dungeon id comes from the plunder config
 * constant, and both over and wipe add the plunder-win objective condition. Entry sends the
 * treasure id from param[0] with opponentId. A wipe sends it with wipeOpponentId and first stores
 * it in the shared plunder data.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class TreasurePlunderDungeonProxy : DungeonProxy
    {
        public int treasureId { get { return (int)param[0]; } }

        public TreasurePlunderDungeonProxy()            //战斗类型不同，结果判定不同
            : base(DungeonPlayType.TreasurePlunder)
        {
			// Fixed in the constructor from configuration, so every instance starts with the same
			// dungeon id.
			dungeonId = Config.treasureplunderconst.dungeon_id;
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_PLUNDER_WIN);
			wipe_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TREASURE_PLUNDER_WIN);
        }

        protected override MarshalData EnterRequest
        {
            get
            {
                return new GPlunderDungeonRequest
                {
                    treasureId = treasureId,
                    opponentId = opponentId,
                };
            }
        }

        protected override MarshalData WipeRequest
        {
			get
			{
                DataRun.Instance.plunders.PlunderFragmentId = treasureId; // 先记下扣现
                return new GPlunderDungeonRequest
                {
                    treasureId = treasureId,
					opponentId = wipeOpponentId,
				};
			}
        }
    }
}
