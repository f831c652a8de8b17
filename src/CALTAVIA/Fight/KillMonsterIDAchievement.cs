/*
 * A condition that completes once the monster with a given configured unit id, from
 * descriptor.param, dies. SyncCurrent asks the unit manager whether that id is already dead, which
 * covers a death before the subscription. Each death event then compares the event's MonsterID
 * with the target and latches the flag.
 */
using Unique.StageUnits;
using Client;
using Unique;
using Client.StageUnits;

namespace CALTAVIA.Fight
{
    // AchievementDesription的param标述某个怪物杀死，注意：是配置表中配置的角色的唯一ID，不是怪物的ID
	public class KillMonsterIDAchievement : SubAchievement
	{
        /// <summary>
        /// The configured unique id of the unit, matched against MonsterDeadEvent.Info.MonsterID.
        /// </summary>
        readonly int _stageUnitID;
        bool _dead;

        public KillMonsterIDAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor) 
		{
            _stageUnitID = descriptor.param;
		}

        /// <summary>
        /// This can set the flag back to false if the manager does not report the id as dead.
        /// </summary>
        public override void SyncCurrent()
        {
            _dead = Singleton<Unique.StageUnits.StageUnitManager>.Instance.IsDeadMonster(_stageUnitID);
        }

        public override void Subscribe()
        {
            _SubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDead);
        }

        /// <summary>
        /// The event is cast without a type check, and only a matching MonsterID sets the flag.
        /// Other deaths leave it unchanged.
        /// </summary>
        void _OnMonsterDead(StageEvent e)
        {
            var ev = e as MonsterDeadEvent;

            if (ev.Info.MonsterID == _stageUnitID)
            {
                _dead = true;
            }
        }

        public override bool IsCompleted
        {
            get
            {
                return _dead;
            }
        }

		public override string ToString()
		{
			return string.Format("type={0}, completed={1}, stageUnitID={2}, _dead={3}", 
                GetType().Name, 
                IsCompleted, 
                _stageUnitID,
                _dead);
		}
	}


}
