/*
 * Handles the hero trial mode. Entry records the level being played and clears the crossing-day
 * flag. The over result stores the critical flag and passes the dungeon id and win to
 * HeroTrialMan, and a lost battle also refreshes the hero trial status after the base over
 * handling. Sweeps send the chapter id from param[0] and reset the local cleanout count once it
 * reaches the free maximum.
 */
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class HeroTrialDungeonProxy : DungeonProxy
    {
        public int chapterId { get { return (int)param[0]; } }

        public HeroTrialDungeonProxy()
            : base(DungeonPlayType.HeroTrial)
        {
            over_tasks.Add(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIN_NUM);
        }

        protected override MarshalData WipeRequest
		{
			get
			{
				return new GHeroTrialDungeonRequest
				{
                    chapterId = chapterId,
				};
			}
		}

        protected override void OnRecvOver(NetworkTask t)
		{
			// Base handling runs first, so the refresh after a loss comes after the base over
			// handling.
			base.OnRecvOver(t);
			TaskDungeonOver task = t as TaskDungeonOver;
            if (task!=null && task.IsAccpeted)
            {
                TaskDungeonOver.Result r = task.GetResult() as TaskDungeonOver.Result;
                if (!r.Win)Bean<DungeonMan>.Instance.RefreshHeroTrialStatue(r.dungeonId);
            }
		}

        protected override void OnBeforeEnter(TaskDungeonEnter.Result r)
        {
			DataRun.Instance.heroTrialData.PlayingLevelId = r.dungeon.id;
			Bean<HeroTrialMan>.Instance.IsCrossingDay = false;
        }

        protected override void OnBeforeOver(TaskDungeonOver.Result r)
		{
            GHeroTrialDungeonOverResponse response = r.response as GHeroTrialDungeonOverResponse;
			if (response != null)
            {
				DataRun.Instance.dungeons.preDungeonRewardCritical = response.critical;
			}
			Bean<HeroTrialMan>.Instance.SetDataFromNetwork(r.dungeonId, r.Win);
		}

        protected override void OnBeforeWipeCleanout(TaskDungeonWipe.Result r)
		{
			// The count is reset only on an exact match with the maximum, after which the refresh
			// callback runs if one is subscribed.
			if(DataRun.Instance.heroTrialData.HeroTrialCleanoutCount == Bean<HeroTrialMan>.Instance.MaxFreeCleanoutCount)
            {
				DataRun.Instance.heroTrialData.HeroTrialCleanoutCount = 0;
				if(Bean<HeroTrialMan>.Instance.ActRefreshCleanoutCount != null)
                {
					Bean<HeroTrialMan>.Instance.ActRefreshCleanoutCount();
				}
			}
		}
    }
}
