/*
 * Runs the faction routine dungeon. On entry, the monster list from the server response is saved
 * in FactionRoutineDungeonMan. On finishing, the over request sends back the monster states and
 * damage passed in through param. When the over result arrives, the member's challenge points are
 * taken from the response and one challenge chance is consumed.
 */
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class FactionRoutineDungeonProxy : DungeonProxy
    {
        /// <summary>
        /// param[0] must hold a List of DataMonsterStatus and param[1] a boxed long; a boxed int in
        /// param[1] would fail the cast.
        /// </summary>
        public List<DataMonsterStatus> monsters { get { return (List<DataMonsterStatus>)param[0]; } }
        public long damage { get { return (long)param[1]; } }

        public FactionRoutineDungeonProxy() : base(DungeonPlayType.FactionRoutineDungeon)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_ROUTINE_DUNGEON_NUM);
        }

        protected override MarshalData OverRequest
		{
			get
			{
                GFactionRoutineDungeonRequest overRequest = new GFactionRoutineDungeonRequest();
                // The monster statuses are converted into the request's own monster list rather
                // than assigned to it.
                NetDataUtil.InflateGFactionRoutineMonsterList(monsters, overRequest.monsters);
                overRequest.damage = damage;
				return overRequest;
			}
		}

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
		{
            GFactionRoutineDungeonEnterResponse response = r.response as GFactionRoutineDungeonEnterResponse;
            if (response != null)
            {
                Bean<FactionRoutineDungeonMan>.Instance.SetSavedMonsters(NetDataUtil.ToDataMonsterStatusList(response.monsters));
            }
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
        {
            GFactionRoutineDungeonOverResponse response = r.response as GFactionRoutineDungeonOverResponse;
            if (response != null)
            {
                Bean<FactionRoutineDungeonMan>.Instance.MemberChallengePoint = response.rewardValue;
            }
            // A chance is consumed even when the response is not the routine-dungeon type.
            Bean<FactionRoutineDungeonMan>.Instance.ConsumeChallengeChance();
        }
    }
}
