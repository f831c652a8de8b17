/*
 * Lets the player spend stars on one of up to three buffs for the first section id that
 * GetSectionIdsOfBuffs returns. While shown, the window listens to
 * EndlessChallengeMan.ActBuffSelected. Each refresh, and each time that event fires, rebuilds the
 * buff items, preselects the highest slot the remaining stars can pay for, and updates the star
 * and property labels. The select and auto-select buttons send a commit and set waitingForNet,
 * which blocks further clicks until the event arrives. When no section has buffs left, the window
 * hides itself and shows the main endless-challenge window.
 */
using CALTAVIA.Unity;
using UnityEngine;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUIEndlessChallengeBuff : GUIWindow
    {

        /// <summary>
        /// The command that opens this window. The cleanout result window passes true. True forces
        /// the auto-select button visible, and it makes CloseBuffPanel open the direct window as
        /// well.
        /// </summary>
        public class CmdEndlessChallengeBuff : CmdBase
        {
            public CmdEndlessChallengeBuff(bool needAutoSelectBuff = false) : base(CmdID.CmdEndlessChallengeBuff)
            {
                this.needAutoSelectBuff = needAutoSelectBuff;
            }
            public bool needAutoSelectBuff;
        }
        public BoxCollider selectBtn;
        public BoxCollider autoSelectBtn;

        public GameObject[] attributesRoot;
        public UILabel[] attributesDes;
        public UILabel[] attributesNum;
        public GameObject[] roots;
        public UILabel noBuff;
        public UILabel starCount;

        public GUIEndlessChallengeBuffItem[] items;
        /// <summary>
        /// The buff id that the select button commits. RefreshBuffs updates it when an affordable
        /// slot exists, and item clicks update it too.
        /// </summary>
        public int selectedBuffId = 2;
        /// <summary>
        /// Star cost of the highlighted item. It is checked against the remaining stars before a
        /// commit.
        /// </summary>
        public int selectedBuffStarCount;

        int sectionId;
        /// <summary>
        /// Set from sending a commit until ActBuffSelected, or until the next show. Both click
        /// handlers return early while it is set, so a click sends at most one request.
        /// </summary>
        bool waitingForNet;
        int buffLabIndex;

        protected override void OnInit()
        {
            base.OnInit();

            for (int i = 0; i < items.Length; ++i)
                items[i].OnInit(this, i);

            UIEventUtils.OnClick(selectBtn, () => {
                if (waitingForNet)
                    return;

                // An unaffordable choice shows the lack-of-star message and leaves waitingForNet
                // false, so the player can pick again.
                if (EndlessChallengeMan.LackOfStar(selectedBuffStarCount))
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L("ui.endlesschallenge.lackof.star"));
                    return;
                }

                waitingForNet = true;
                Bean<EndlessChallengeMan>.Instance.CommitBuffSelect(sectionId, selectedBuffId);
            });
            // Auto-select skips the star check and leaves the choice to the manager.
            UIEventUtils.OnClick(autoSelectBtn, () => {
                if (waitingForNet)
                    return;

                waitingForNet = true;
                Bean<EndlessChallengeMan>.Instance.CommitAutoBuffeSelect();
            });
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Reset on every show, so a flag still pending from an earlier showing cannot lock the
            // buttons.
            waitingForNet = false;
            // Paired with the unsubscribe in OnHide, so the manager's event refreshes this window
            // only while it is shown.
            Bean<EndlessChallengeMan>.Instance.ActBuffSelected += OnActBuffSelected;
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            RefreshAll();
        }

        protected override void OnHide()
        {
            base.OnHide();
            Bean<EndlessChallengeMan>.Instance.ActBuffSelected -= OnActBuffSelected;
        }

        /// <summary>
        /// Reply to a commit: unlocks the buttons and rebuilds from the manager's new state. The
        /// rebuild may close the panel if no buffs remain.
        /// </summary>
        void OnActBuffSelected()
        {
            waitingForNet = false;
            RefreshAll();
        }

        private void RefreshAll()
        {
            RefreshBuffs();
            RefreshBuffLabs();
            starCount.SetTextEx(Bean<EndlessChallengeMan>.Instance.RemainingStarCount.ToString());
            SetFakeSelectBuffLab();
            // With no command the button is hidden. Otherwise it shows when forced, or when
            // BuffMap holds more than one entry. For example, a count of 1 without
            // needAutoSelectBuff hides it.
            var cmd = GetCmd<CmdEndlessChallengeBuff>();
            var binggo = cmd != null && (cmd.needAutoSelectBuff || Bean<EndlessChallengeMan>.Instance.CachedData.BuffMap.Count > 1);//预先判断是否有多个buff，随后显示按钮
            autoSelectBtn.SetActiveEx(cmd == null ? false : binggo);
        }

        void RefreshBuffs()
        {
            List<int> ids = Bean<EndlessChallengeMan>.Instance.GetSectionIdsOfBuffs();
            // An empty list means nothing is left to pick. The panel closes and returns early
            // without touching the items.
            if (ids.Count == 0)
            {
                CloseBuffPanel();
                return;
            }

            sectionId = ids[0];

            List<int> buffIds = null;
            // Slots 0 to 2 take buffIds in order. A slot at or past buffIds.Count is not updated
            // and keeps its earlier data.
            for (int i = 0; i < 3; ++i)
            {
                buffIds = Bean<EndlessChallengeMan>.Instance.GetBuffsBySectionId(sectionId);
                if (buffIds != null && i < buffIds.Count)
                    items[i].SetData(buffIds[i]);
            }

            // The search starts at slot 2, or at the last slot if fewer exist, and walks down to
            // the first affordable cost. For example, costs 1, 3 and 5 with 4 stars stop at slot
            // 1. With 0 stars and nonzero costs, index ends at -1.
            int index = 2;
            index = Mathf.Clamp(index, 0, buffIds.Count - 1);
            for (int i = index; i >= 0; --i, --index)
            {
                var conf = Config.Get<ConfEndlessChallengeBuff>(buffIds[i]);
                int starCost = conf != null ? conf.star_cost : 0;
                if (starCost <= Bean<EndlessChallengeMan>.Instance.RemainingStarCount)
                {
                    break;
                }
            }

            // When index is -1, selectedBuffId keeps its previous value and SetItemSelection(-1)
            // highlights no item.
            if (buffIds != null && index >= 0)
                selectedBuffId = buffIds[index];
            SetItemSelection(index);
        }

        void RefreshBuffLabs()
        {
            buffLabIndex = GUIEndlessChallengeMain.SetBuffPropertyLabs(attributesDes, attributesNum, roots, noBuff);
        }

        /// <summary>
        /// Hides this window first. It then shows first-pass awards if the last floor has any, then
        /// the optional direct window. Last, it shows or updates the main window with an action
        /// that refreshes all of its labels.
        /// </summary>
        private void CloseBuffPanel()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdEndlessChallengeBuff, null);

            EndlessChallengeTool.OpenFirstPassAwardsWindowIfLastFloorHas();

            OpenWipeDisplayWindow();

            Bean<UIMan>.Instance.NavigateShowOrUpdate(new GUIEndlessChallengeMain.CmdEndlessChallenge(), (cmd) =>
             {
                 cmd.action = new GUIEndlessChallengeMain.CmdActionRefreshAllLabels();
             }, null);
        }

        /// <summary>
        /// 这玩意是主动打开扫荡的
        /// 如果已关闭选择buff界面 且 需要进入扫荡界面 才会打开扫荡界面
        /// </summary>
        private void OpenWipeDisplayWindow()
        {
            // The direct window opens only when the command was created with needAutoSelectBuff,
            // as the cleanout result window does.
            var cmd = GetCmd<CmdEndlessChallengeBuff>();
            if (cmd != null && cmd.needAutoSelectBuff)
                Bean<CALTAVIA.Unity.UIMan>.Instance.NavigateShow(new GUIEndlessChallengeDirect.CmdEndlessChallengeDirect());
        }

        /// <summary>
        /// Highlights only the item at index and copies that item's cachedStarCount. An index
        /// outside the array, such as -1, clears every highlight and leaves selectedBuffStarCount
        /// unchanged.
        /// </summary>
        public void SetItemSelection(int index)
        {
            for (int i = 0; i < items.Length; ++i)
            {
                items[i].SetSelected(i == index);
                if (i == index)
                    selectedBuffStarCount = items[i].cachedStarCount;
            }
        }

        public void SetFakeSelectBuffLab()
        {
        }
    }
}
