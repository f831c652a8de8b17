/*
 * Shows one dungeon inside a cleanout chapter row. ConfigDungeon stores the config, shows the main
 * drop icon, the name and the cleanout count, then calls UpdateStatus, which chooses between the
 * cleanout and reset buttons. A cleanout click first checks the star condition and offers to open
 * the dungeon if stars are short. Otherwise it checks the package and dungeon entry, fetches
 * results through a DungeonCleanoutController and opens the result window. Reset passes
 * UpdateStatus as the callback so the buttons refresh afterwards.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{     
    public class GUISuperCleanoutDungeon : GUIView
    {
        public UIUnifiedIcon icon;

        public UILabel nameLabel;

        public Collider btnCleanout;
        public Collider btnReset;

        public UILabel cleanoutLabel;

        /// <summary>
        /// Null until ConfigDungeon runs; OnClickCleanout and UpdateStatus return early while it is
        /// null.
        /// </summary>
        private ConfDungeon confDungeon = null;

        void Start()
        {
            UIEventUtils.OnClick(btnCleanout, OnClickCleanout);
            UIEventUtils.OnClick(btnReset, OnCleantReset);
        }

        void OnClickCleanout()
        {
            if (confDungeon == null) return;
            var starConditionForCleanout = GetCleanoutStarCondition();
            // Stars are compared against the first StarLevel condition. With greater_than_value 3,
            // 2 stars opens the prompt and 3 proceeds. With no such condition, the cleanout always
            // proceeds.
            if (starConditionForCleanout != null &&
                Bean<DungeonMan>.Instance.GetStarCount(confDungeon.id) < starConditionForCleanout.greater_than_value)
            {
                string titleS = Locale.L("ui.tip.system.tip");
                string contentS = Locale.L("ui.dungeon.supercleanout.prompt", starConditionForCleanout.greater_than_value);
                string yesS = Locale.L("ui.common.go");
                string noS = StringConstants.ButtonTextCancel;

                UINodeEventListener listener = new UINodeEventListener();
                listener.onNodeFinish = evt =>
                {
                    // Only a confirming answer navigates, opening the dungeon view at this
                    // dungeon's chapter and dungeon without smooth scrolling.
                    if (evt != null && evt.BoolenParam)
                    {
                        Bean<UIMan>.Instance.NavigateShow(new GUIDungeon.Cmd() {action = new GUIDungeon.CmdActionOpenFromList
                        {
                            ChapterId = Bean<DungeonMan>.Instance.GetDungeonChapterId(confDungeon.id),
                            DungeonId = confDungeon.id,
                            Smooth = false
                        }});
                    }
                };

                DialogCreator.ShowYesNoMessage(titleS, contentS, yesS, noS, listener);
            }
            else
            {
                // A full package or a failed entry check stops the cleanout before anything is
                // requested.
                if (ItemTool.CheckPackageIsFull(false, new[] { CmdID.CmdDungeonMain }))
                {
                    return;
                }
                if (!DungeonTool.CheckDungeonEnter(confDungeon, null))
                {
                    return;
                }
                // The fight power indicator's animation is paused before the results are fetched.
                if (GUIHeroFightPowerIndicator.Instance != null)
                {
                    GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
                }
                // Requests cleanout_times runs, fetches data for the controller's RealCount and
                // opens the result window with that same controller once the fetch calls back.
                var cleanoutController = new DungeonCleanoutController(confDungeon.id, confDungeon.cleanout_times, 0, 0);
                cleanoutController.FetchData(cleanoutController.RealCount, () =>
                {
                    Bean<UIMan>.Instance.NavigateShow(new GUICleanoutResultBase.Cmd(CmdID.CmdCleanoutResult, cleanoutController));
                });
            }
        }

        /// <summary>
        /// UpdateStatus is passed as the callback so the reset and cleanout buttons refresh after
        /// the reset check.
        /// </summary>
        void OnCleantReset()
        {
            //扫荡之前，看看是否需要重置副本
            DungeonTool.CheckDungeonNeedReset(confDungeon, UpdateStatus);
        }

        public void ConfigDungeon(ConfDungeon conf)
        {
            confDungeon = conf;
            if (confDungeon == null) return;
            var itemConf = Config.Get<ConfItem>(confDungeon.main_drop_id);
            if (itemConf != null)
            {
                icon.SetActiveEx(true);
                icon.Show(itemConf);
            }
            else
            {
                icon.SetActiveEx(false);
            }
            nameLabel.SetTextEx(confDungeon.Name);
            cleanoutLabel.SetTextEx(Locale.L("ui_trial_cleanout_x_times_name_desc", confDungeon.cleanout_times));
            UpdateStatus();
        }

        public void UpdateStatus()
        {
            if (confDungeon == null) return;
            // A count_limit of 0 means no daily limit, so that case always takes the cleanout
            // branch. With a limit of 3 and 3 challenges today, the reset button replaces cleanout
            // and is darkened once today's resets reach the maximum.
            if (confDungeon.count_limit > 0 && Bean<DungeonMan>.Instance.GetTotayChallengeCount(confDungeon.id) >= confDungeon.count_limit)
            {
                btnReset.SetDarkenEx(Bean<DungeonMan>.Instance.GetTodayResetCount(confDungeon.id) >= Bean<DungeonMan>.Instance.GetMaxResetCount());
                btnCleanout.SetActiveEx(false);
                btnReset.SetActiveEx(true);
            }
            else
            {
                string cleanoutReason;
                // The cleanout button stays visible but is darkened when the cleanout condition
                // check fails.
                btnCleanout.SetDarkenEx(!Bean<DungeonMan>.Instance.CheckDungeonCleanoutCondition(confDungeon, out cleanoutReason));
                btnCleanout.SetActiveEx(true);
                btnReset.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Returns the first condition whose type is StarLevel, or null if there is none or the
        /// dungeon has no conditions.
        /// </summary>
        private ConfCleanoutCondition GetCleanoutStarCondition()
        {
            if (confDungeon != null && confDungeon.cleanout_conditions!=null)
            {
                foreach (var item in confDungeon.cleanout_conditions)
                {
                    var type = item.contition_type;
                    if (type != CleanoutConditionType.StarLevel)
                    {
                        continue;
                    }
                    return item;
                }
            }
            return null;
        }
    }
}
