/*
 * Drives the paged hero-awakening screen, where only the page at curPageIndex is visible at a
 * time. The index is stored in HeroAwakenMan, so reopening the screen returns to the same page.
 * ShowPage hides the old page, returns every pooled joint and edge object, then shows the new page
 * with both pools and the area description pack. The previous and next buttons change the index,
 * and next only advances when HeroAwakenMan.IsPageAwaken(curPageIndex + 1) holds. While shown, the
 * window listens to HeroAwakenMan.PageAwaken, and it exposes page 0's first awakable joint to
 * tutorial hooks.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA.Unity;
using t_GUIHeroAwaken = CALTAVIA.Game.GUIHeroAwaken;
using t_GUIAwakenPageInfo = CALTAVIA.Game.GUIAwakenPageInfo;

namespace CALTAVIA.Game
{
    public class GUIHeroAwaken : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd():base(CmdID.CmdHeroAwaken) { }
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency():base(CmdID.CmdHeroAwakenCurrency) { }
        }

        public GUIHeroAwakenPage[] pages;
        public Collider troopEnchanceBtn;
        public UILabel troopEnchanceDesc;
        public GUIHeroAwakenJoint jointTemplate;

        public Collider prePageBtn;
        public Collider nextPageBtn;

        // 储物池
        public GameObject jointExample;
        public GameObject edgeExample;

        public GUIAreaDescPack areaDescPack;

        GameObjectPool jointPool;
        GameObjectPool edgePool;

        protected override void OnInit()
        {
            base.OnInit();
            // The pools are built before InitUI and before any ShowPage, because ShowPage
            // deallocates from them and passes them to pages.
            jointPool = new GameObjectPool(jointExample);
            edgePool = new GameObjectPool(edgeExample);          
            InitUI();
        }

        void InitUI()
        {
            troopEnchanceDesc.SetTextEx(Locale.L("ui.awakenarea.TroopEnhance"));
            for (int i = 0; i < pages.Length; i++)
            {
                // Pages receive 1-based numbers (index 0 gets 1), while curPageIndex stays
                // 0-based. Every page starts inactive until ShowPage shows one.
                pages[i].Init(i + 1);
                pages[i].SetActiveEx(false);
            }

            // The stored index is read here and read again in OnShow, so every show starts from
            // the manager's value.
            curPageIndex = Bean<HeroAwakenMan>.Instance.CurPageIndex;

            InitUIEvent();
        }

        void InitUIEvent()
        {
            troopEnchanceBtn.gameObject.OnClick(OnTroopEnhanceBtnClick);
            prePageBtn.gameObject.OnClick(OnPrePageClick);
            nextPageBtn.gameObject.OnClick(OnNextPageClick);
        }

        void OnPageAwaken()
        {
            //前一页变棕色，后一页显示
            if (Bean<HeroAwakenMan>.Instance.IsPageAwaken(curPageIndex + 1) && curPageIndex != pages.Length - 1)
            {
                // The last-page check keeps the next button hidden on the final page, where
                // OnNextPageClick could not move further anyway.
                nextPageBtn.SetActiveEx(true);
                pages[curPageIndex].PageAwaken();
            }
        }

        void OnTroopEnhanceBtnClick()
        {
            // CollectAttrs runs before both lists are read, so the popup gets freshly collected
            // values.
            Bean<HeroAwakenMan>.Instance.CollectAttrs();

            List<string> troopAttrs = Bean<HeroAwakenMan>.Instance.GetAllAttrs();
            List<string> mainHeroAttrs = Bean<HeroAwakenMan>.Instance.GetMainHeroAttrs();

            var cmd = new t_GUIAwakenPageInfo.Cmd();
            cmd.troopAttrs = troopAttrs;
            cmd.mainHeroAttrs = mainHeroAttrs;
            // NavigateShow opens GUIAwakenPageInfo, whose OnShow reads these two lists from the
            // command.
            Bean<UIMan>.Instance.NavigateShow(cmd);
        }

        void OnPrePageClick()
        {
            // Max clamps at page 0. From index 0 this stays 0, and ShowPage(0) hides and re-shows
            // the same page.
            int preIndex = System.Math.Max(0, curPageIndex - 1);
            Bean<HeroAwakenMan>.Instance.CurPageIndex = preIndex;
            ShowPage(preIndex);
        }

        void OnNextPageClick()
        {
            // This is the same test ShowPage uses to decide whether the next button is visible.
            if (Bean<HeroAwakenMan>.Instance.IsPageAwaken(curPageIndex + 1))
            {
                // Min clamps at the last page. With 3 pages at index 2 the result stays 2.
                int nextIndex = System.Math.Min(pages.Length - 1, curPageIndex + 1);
                Bean<HeroAwakenMan>.Instance.CurPageIndex = nextIndex;
                ShowPage(nextIndex);
            }
        }

        protected override void OnShow()
        {
            // The index is re-read on every show, so the screen opens on whatever page
            // HeroAwakenMan holds.
            curPageIndex = Bean<HeroAwakenMan>.Instance.CurPageIndex;
            ShowPage(curPageIndex);

            // 调用POST_PAGE_AWAKEN_FX
            Bean<HeroAwakenMan>.Instance.PageAwaken += OnPageAwaken;

            // The tutorial check runs after a 0.1-second TimeMan delay. A forced UI-event tutorial
            // for the awaken screen wins, and only when none fires is the waiting step named
            // PageHeroAwakenShow tried.
            Bean<TimeMan>.Instance.AddWaitTimeAction(0.1f, () =>
            {
                if (!Bean<TutorialMan>.Instance.CheckAndForceUIEventTriggerTutorial(TutorialTriggerUIEvent.TUTORIAL_TRIGGER_UI_EVENT_HEROAWAKEN))
                {
                    CALTAVIA.Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageHeroAwakenShow");
                }
            });
        }

        protected override void OnHide()
        {
            //取消POST_PAGE_AWAKEN_FX
            Bean<HeroAwakenMan>.Instance.PageAwaken -= OnPageAwaken;
            // The page's pooled joints and edges are not deallocated here. The next ShowPage does
            // that before showing a page.
            pages[curPageIndex].Hide();
        }

        /// <summary>
        /// The pools are only created in OnInit, so they stay null if OnInit never ran.
        /// </summary>
        protected override void OnBeforeDestroy()
        {
            if (edgePool != null)
            {
                edgePool.Release();
            }

            if (jointPool != null)
            {
                jointPool.Release();
            }
        }

        /// <summary>
        /// This is the 0-based index into pages of the page on screen. ShowPage hides the page at
        /// the old value before replacing it.
        /// </summary>
        int curPageIndex = 0;
        void ShowPage(int pageID)
        {
            // The order is: hide the old page, return all pooled objects, switch the index, then
            // show the new page, which allocates from the emptied pools.
            pages[curPageIndex].Hide();
            jointPool.DeallocAll();
            edgePool.DeallocAll();
            curPageIndex = pageID;
            pages[curPageIndex].Show(edgePool, jointPool, areaDescPack);

            // This always reads page 0, whatever page is current. It is null when that page
            // reports no awakable joint.
            firstAwakableJoint = pages[0].GetFirstAwakableJoint();

            //一定要先显示可点击状态
            prePageBtn.SetActiveEx(true);
            // Both buttons are switched on and then hidden case by case, so each call ends with
            // the right visibility whatever the previous page left.
            nextPageBtn.SetActiveEx(true);
            if (curPageIndex == 0)
            {
                prePageBtn.SetActiveEx(false);
            }

            //最后一页或者后面一页没激活时隐藏前进按钮
            if (curPageIndex == pages.Length - 1 || !Bean<HeroAwakenMan>.Instance.IsPageAwaken(pageID + 1))
            {
                // Example: with 3 pages at index 1, the button stays only if IsPageAwaken(2) is
                // true.
                nextPageBtn.SetActiveEx(false);
            }
        }

        /// <summary>
        /// Refreshed by every ShowPage and used only by the two tutorial hooks below.
        /// </summary>
        private GUIHeroAwakenJoint firstAwakableJoint;

        /// <summary>
        /// The alias "ClickFirstActiveJoint" returns the joint's object, or null when there is
        /// none. "WholeUI" returns the window root. Any other alias gives null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstActiveJoint")
            {
                if (firstAwakableJoint != null)
                {
                    return firstAwakableJoint.transform.gameObject;
                }
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }

            return null;
        }

        /// <summary>
        /// Only "ClickFirstActiveJoint" acts. It clicks the joint as a player would, which opens
        /// the joint info window.
        /// </summary>
        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickFirstActiveJoint")
            {
                if (firstAwakableJoint != null)
                {
                    firstAwakableJoint.OnClick();
                }
            }
        }
    }
}
