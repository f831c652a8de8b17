/*
 * Runs a hero trial sweep over the dungeon list that HeroTrialMan computes when the controller is
 * built. FetchData submits that list. The callback turns each returned bonus list into one
 * CleanoutData, marks every returned dungeon as cleaned out, and passes the list on for display.
 */
using System.Collections.Generic;
using LANRAREL;
using LuaInterface;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class HeroTrialCleanoutController : CleanoutController
    {
        private readonly List<int> dungeonIdList;

        public HeroTrialCleanoutController()
        {
            // Computed once here, and the same list later names each entry in CleanoutOrderLocale.
            dungeonIdList = Bean<HeroTrialMan>.Instance.CalculateCleanoutDungeonIds();
        }

        public override int DungeonId
        {
            get { return 0; }
        }

        protected override void FetchData(int count)
        {
            Bean<HeroTrialMan>.Instance.CommitCleanoutRequest(dungeonIdList, ProcessHeroTrialCleanoutData);
        }

        private void ProcessHeroTrialCleanoutData(TaskHeroTrialWipe.Result r)
        {
            // A missing result or bonus list ends the sweep with nothing shown.
            if (r == null || r.bonuses == null)
            {
                StopCleanout();
                return;
            }

            // Each bonus entry is one run, and both the win and wipe objectives advance by that
            // count.
            TargetCount = r.bonuses.Count;
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIN_NUM, 0, TargetCount);
            Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_HERO_TRIAL_WIPE_NUM, 0, TargetCount);
            Init(TargetCount);
            List<CleanoutData> list = new List<CleanoutData>();
            for (int i = 0; i < r.bonuses.Count; ++i)
            {
                // Cost and critical lists shorter than the bonus list fall back to null and false
                // for the remaining entries.
                CleanoutData data = CreateCleanoutData(i < r.costs.Count ? r.costs[i] : null, r.bonuses[i],
                    i < r.critical.Count?r.critical[i]:false);
                list.Add(data);
            }
            for (int i = 0; i < r.dungeonIdList.Count; ++i)
                Bean<DungeonMan>.Instance.RefreshStatus(r.dungeonIdList[i], DungeonPlayType.HeroTrial, DungeonStatus.Cleanout, true, false);
            ProcessCleanoutData(list);
        }

        public override  string CleanoutOrderLocale(int index)
        {
            // index follows dungeonIdList order. Past its end, or without chapter data, the
            // generic text with a 1-based number is used, so index 0 shows 1.
            if (dungeonIdList != null && index < dungeonIdList.Count)
            {
                var did = dungeonIdList[index];
                var data = Bean<HeroTrialMan>.Instance.dicGungeonIdToNumData[did];
                if (data != null)
                {
                    var chapter = Config.Get<ConfHeroTrialChapter>(data.chapterId, true);
                    if (chapter != null)
                    {
                        return Locale.L("ui.herotrial.cleanout.title", chapter.chapter_count, data.levelShowIndex);
                    }
                }
            }
            return Locale.L("ui_herotrial_cleanout_order_desc", index + 1);
        }
    }
}
