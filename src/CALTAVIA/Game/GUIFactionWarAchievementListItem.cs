/*
 * One row of the achievement list, showing the required score, the reward icons and one of three
 * states: unfinished, reward claimed, or claim button. OnItemDataUpdated keeps the row's
 * achievement config in a field. The claim button uses that field to send a network request while
 * the faction war is active. When the request is accepted, the reward result is synced, the
 * manager's list data is updated, the achievement command for the current panel is updated, and
 * the intelligence hint action is invoked.
 */
namespace CALTAVIA.Game
{
    using CALTAVIA.Unity;
    public class GUIFactionWarAchievementListItem : UIListItem
    {
        public UILabel requridScore;
        public UIUnifiedIcon[] bonuses;

        public UnityEngine.GameObject getAwardGroup;
        public UnityEngine.Collider getAwardBtn;
        public UILabel getAwardBtnDesc;

        public UnityEngine.GameObject gotAwardGroup;
        public UILabel gotAwardDesc;
        public UILabel unfinishedDesc;


        const string requiredScoreStr = "ui.faction.war.achievement.require.score";
        const string getAwardBtnDescStr = "ui.faction.war.achievement.get.award.btn.desc";
        const string unfinishedDescStr = "ui.faction.war.achievement.unfinished";
        const string gotAwardStr = "ui.faction.war.achievement.got.award";

        /// <summary>
        /// Set on every data update, so the claim button acts on the achievement bound by the
        /// latest OnItemDataUpdated.
        /// </summary>
        ConfFactionWarAchievement confAchievement;

        protected override void OnStart()
        {
            // The fixed texts are set once when the item starts; the per-achievement content is
            // set in OnItemDataUpdated.
            getAwardBtnDesc.SetTextEx(Locale.L(getAwardBtnDescStr));
            gotAwardDesc.SetTextEx(Locale.L(gotAwardStr));
            unfinishedDesc.SetTextEx(Locale.L(unfinishedDescStr));
            getAwardBtn.OnClick(OnClickGetBtn);
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);

            // d is expected to be a DataFactionWarAchievementItem; its config supplies the score
            // and rewards, and its gotAward flag supplies the claimed state.
            DataFactionWarAchievementItem itemData = d as DataFactionWarAchievementItem;
            var achievement = itemData.confAchievement;
            confAchievement = achievement;
            requridScore.SetTextEx(Locale.L(requiredScoreStr, achievement.requiredScore));
            /// 奖励
            for (int index = 0; index < bonuses.Length; index++)
            {
                bonuses[index].SetActive(false);
            }
            // All reward slots are hidden first and then the first N are shown, where N is the
            // number of configured bonuses; a row that showed 4 rewards and is rebound to one with
            // 3 therefore hides its fourth slot.
            for (int index = 0; index < achievement.bonuses.Length; index++)
            {
                bonuses[index].SetActive(true);
                bonuses[index].Params.ShowTip = true;
                bonuses[index].Show(achievement.bonuses[index]).SetCount(achievement.bonuses[index].bonus_count);
            }
            /// 领奖
            if (Bean<FactionWarMan>.Instance.PeakScoreToday < achievement.requiredScore)
            {
                // The score check comes first, so a row below today's peak requirement shows
                // unfinished whatever gotAward says. For example, with a required score of 500, a
                // peak of 300 shows unfinished, and a peak of 600 shows claimed or the claim
                // button depending on gotAward.
                unfinishedDesc.SetActiveEx(true);
                gotAwardGroup.SetActiveEx(false);
                getAwardGroup.SetActive(false);
            }
            else if (itemData.gotAward)
            {
                unfinishedDesc.SetActiveEx(false);
                gotAwardGroup.SetActiveEx(true);
                getAwardGroup.SetActive(false);
            }
            else
            {
                unfinishedDesc.SetActiveEx(false);
                gotAwardGroup.SetActiveEx(false);
                getAwardGroup.SetActive(true);
            }
        }

        void OnClickGetBtn()
        {
            // Outside the war period only a message is shown and no request is sent.
            if (Bean<FactionWarMan>.Instance.IsInWarState)
            {
                TaskFactionWarGetAchievementAward t = new TaskFactionWarGetAchievementAward(confAchievement.id);
                t.OnFinish(RecvGetAchievementAward);
                // RecvGetAchievementAward, registered through OnFinish before the commit, handles
                // the response.
                Bean<NetworkMan>.Instance.SyncCommit(t);
            }
            else
            {
                VirtualUIMan.Instance.ShowMessage(Locale.L(Bean<FactionWarMan>.Instance.notInWarPeroidStr));
            }
        }

        void RecvGetAchievementAward(NetworkTask t)
        {
            var task = t as TaskFactionWarGetAchievementAward;
            // Nothing happens if the task is not of the expected type or was not accepted.
            if (task != null && task.IsAccpeted)
            {
                // StartTrack runs before the reward result is synced, and the stop broadcast is
                // sent right after it.
                Bean<TrackerMan>.Instance.StartTrack();
                var result = task.GetResult() as TaskFactionWarGetAchievementAward.Result;

                Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.costOrBonus);

                Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent();

                Bean<FactionWarMan>.Instance.UpdateAchievementListData(confAchievement);
                // Only the command for the panel held in CurPanel is updated; when CurPanel is
                // None, neither command is updated.
                if (Bean<FactionWarMan>.Instance.CurPanel == FactionWarMan.PanelType.Area)
                {
                    Bean<UIMan>.Instance.UpdateCmd<GUIFactionWarAchievement.CmdFactionWarArea>((cmd) =>
                        {

                        });
                }
                else if (Bean<FactionWarMan>.Instance.CurPanel == FactionWarMan.PanelType.Map)
                {
                    Bean<UIMan>.Instance.UpdateCmd<GUIFactionWarAchievement.CmdFactionWarMap>((cmd) =>
                        {

                        });
                }

                // The delegate is read into a local once, so the null check and the call use the
                // same value.
                FFAction action = Bean<FactionWarMan>.Instance.OnUpdateIntelligenceHint;
                if (action != null)
                {
                    action();
                }
            }
        }
    }
}
