/*
 * Difficulty selection window for the current endless-challenge floor. It initialises each item
 * once, then refreshes it with its array position as the difficulty index. The close button hides
 * the window. Tutorials can reach the window's own area and the last item's cleanout button or
 * area through alias lookups. After each refresh, a timed action tries the window's show tutorial
 * trigger.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeDifficulty : GUIWindow
    {
        public class CmdEndlessChallengeDifficulty : CmdBase
        {
            public CmdEndlessChallengeDifficulty() : base(CmdID.CmdEndlessChallengeDifficulty)
            {

            }
        }
        public GUIEndlessChallengeDifficultyItem[] items;
        public BoxCollider closeBtn;
        public GameObject tutorialArea1;

        protected override void OnInit()
        {
            base.OnInit();

            UIEventUtils.OnClick(closeBtn, () =>
            {
                Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEndlessChallengeDifficulty);
            });

            for (int i = 0; i < items.Length; ++i)
                items[i].OnInit();
        }

        protected override void OnShow()
        {
            base.OnShow();
        }

        protected override void OnHide()
        {
            base.OnHide();
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            // Item i reads level_infoes[i] and dungeon i of the current floor, so the order of the
            // items array must match that config order.
            for (int i = 0; i < items.Length; ++i)
                items[i].Refresh(i);

            //增加等待期的原因是 此时的UI尚未完全显示
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PanelEndlessChallengeDifficultytShow");
            });
        }

        /// <summary>
        /// "IntroduceArea1" returns the window's own area; "ClickHardFight" and "IntroduceArea2"
        /// target the last entry in items. Any other alias returns null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1")
            {
                return tutorialArea1;
            }
            if (buttonAlias == "ClickHardFight")
            {
                int irank = items.Length;
                if (items[irank - 1] != null)
                {
                    // Null is returned when the last item has no cleanout button assigned.
                    return items[irank - 1].cleanoutBtn != null ? items[irank - 1].cleanoutBtn.gameObject : null;
                }

            }
            else if (buttonAlias == "IntroduceArea2")
            {
                int irank = items.Length;
                if (items[irank - 1] != null)
                {
                    return items[irank - 1].tutorialArea;
                }

            }
            return null;
        }

        /// <summary>
        /// Runs the last item's cleanout handler directly, the same path as a click on its button.
        /// Other aliases do nothing.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickHardFight")
            {
                int irank = items.Length;
                if (items[irank - 1] != null)
                {
                    items[irank - 1].OnClickCleanoutBtn();
                }

            }
        }
    }
}
