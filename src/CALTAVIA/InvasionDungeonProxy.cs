/*
 * Fights an enemy invader. The opponent id is sent on entry, and the invader's index is saved from
 * param[0] in OnBeforeEnter. When the battle ends, the win flag and that index are reported to
 * EnemyInvasionMan.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;
namespace CALTAVIA
{
    public class InvasionDungeonProxy : DungeonProxy
    {
        private int index;
        public InvasionDungeonProxy()
            : base(DungeonPlayType.EnemyInvasion)
        { }

		protected override MarshalData EnterRequest
		{
			get
			{
				return new GInvasionDungeonRequest
				{
					opponentId = opponentId
				};
			}
		}

		protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
            // Captured at entry so OnBeforeOver reports the index that was current when the battle
            // began.
            index = (int)param[0];
        }

		protected override void OnBeforeOver(TaskDungeonOver.Result r)
		{
            Bean<EnemyInvasionMan>.Instance.OnFightInvaderFinished(r.Win,index);
		}
    }
}
