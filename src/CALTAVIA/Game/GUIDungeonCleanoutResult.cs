/*
 * Dungeon variant of the cleanout result panel. It fills promptLabel with the main-drop text
 * whenever the panel shows or the controller updates. A repeated cleanout is clamped to the entry
 * count the dungeon's cost allows before the display restarts. Showing also fires this panel's
 * tutorial event after a 0.1 second wait.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIDungeonCleanoutResult : GUICleanoutResultCommon {
        public UILabel promptLabel;

        protected override void OnShow() {
            base.OnShow();
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, delegate {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelDungeonCleanOutResultShow");
            }, true);
        }

        protected override void OnShowSub() {
            ProcessMainDrop();
        }

        protected override void OnControllerUpdate(int count) {
            base.OnControllerUpdate(count);
            ProcessMainDrop();
        }

        /// <summary>
        /// Only a DungeonCleanoutController supplies drop text; any other controller type blanks
        /// the label.
        /// </summary>
        void ProcessMainDrop() {
            var arenaController = cleanoutController as DungeonCleanoutController;
            if (arenaController != null) {
                promptLabel.SetTextEx(arenaController.GetMainDropLocale());
            }
            else {
                promptLabel.SetTextEx(string.Empty);
            }
        }

        protected override void OnClickCleanoutAgain() {
            var times = this.cleanoutController.CleanoutAgainCount;
            var conf = Config.Get<ConfDungeon>(cleanoutController.DungeonId);
            if (!DungeonTool.CheckDungeonEnter(conf)) {
                return;
            }

            // 扫荡次数不能超过当前允许进入次数
            times = Mathf.Min(this.cleanoutController.CleanoutAgainCount,
                DungeonMan.GetMaxTimesForDungeonCost(cleanoutController.DungeonId));
            // The capped count feeds Reset; for example, CleanoutAgainCount 10 with a cost limit
            // of 6 gives 6. The grid and list are then rebuilt from the controller's fresh
            // DataList.
            cleanoutController.Reset(times);
            RefreshGrid(false);
            provider.Set(cleanoutController.DataList);
            itemList.SetData(provider);
            ScrollToBottom();

            // The fight power indicator's animation, when one exists, is paused before the first
            // result is requested.
            if (GUIHeroFightPowerIndicator.Instance != null) {
                GUIHeroFightPowerIndicator.Instance.PauseAnim = true;
            }

            cleanoutController.RequestToDisplay(1);
        }
    }
}
