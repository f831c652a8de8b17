/*
 * A gem window holding a compose panel and an exchange panel, with its Cmd's currentTab choosing
 * which is active. The Cmd also keeps the exchange candidate and a fixed-length array of gem
 * uuids, one per compose slot. On init, both panels get a reference to this window, and the tab
 * toggles and gem lottery jump are wired. OnRefresh finishes the window when there is no command;
 * otherwise RefreshPanels shows one panel and hides the other. Before show, the effect assets for
 * each configured compose effect are queued for async load.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIGemCompose : GUIWindow
    {
        
        public class Cmd : CmdBase
        {
            //exchange arguments
            public long exchangeCandidate;

            //compose arguments
            public long[] composeCandidate = new long[GUIGemComposePanel.ComposeFoodCount];
            /// <summary>
            /// Only GemCompose selects the compose panel; any other value shows exchange. The host
            /// window copies its own tab into this field.
            /// </summary>
            public GUIComposeAndTransformMain.Tab currentTab = GUIComposeAndTransformMain.Tab.GemCompose;

            public Cmd() : base(CmdID.CmdGemCompose)
            {
            }

            /// <summary>
            ///  往合成槽里添加宝石
            /// </summary>
            /// <param name="index">合成槽索引</param>
            /// <param name="gemuuid">要添加的宝石的uuid</param>
            public void SetComposeSlot(int index, long gemuuid)
            {
                // An index outside the slot range is silently ignored.
                if (index >= 0 && index < GUIGemComposePanel.ComposeFoodCount)
                {
                    composeCandidate[index] = gemuuid;
                }
            }
        }

        public class CmdCurrency : GUICommonCurrency.Cmd
        {
            public CmdCurrency(): base(CmdID.CmdGemComposeCurrency)
            {
                // Uses the default stamina currency layout.
                info = GUICommonCurrency.LayoutDefaultStamina;
            }
        }

        public GameObject btnGotoGemLottery;

        /// <summary>
        /// 合成页面
        /// </summary>
        public GUIGemComposePanel composePanel;

        /// <summary>
        /// 兑换页面
        /// </summary>
        public GUIGemExchangePanel exchangePanel;

        /// <summary>
        /// 合成页面选项
        /// </summary>
        public UIToggleItem btnCompose;

        /// <summary>
        /// 兑换页面选项
        /// </summary>
        public UIToggleItem btnExchange;

        /// <summary>
        /// 教学1区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea1;

        /// <summary>
        /// 教学2区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea2;

        /// <summary>
        /// 教学3区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea3;

        /// <summary>
        /// 教学4区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea4;

        /// <summary>
        /// 教学5区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea5;

        /// <summary>
        /// 教学6区域
        /// </summary>
        public UnityEngine.GameObject tutorialArea6;

        #region 宝石放置界面共用成员合集

        /// <summary>
        /// 可选项详细数据列表
        /// </summary>
        List<UIGemOptionalIcon.ItemData> cachedCandidateDatas;

        public Cmd Command
        {
            get { return GetCmd<Cmd>(); }
        }

        /// <summary>
        /// Queues two loads per compose effect, flash and keep-shine, before calling the base. For
        /// example, three configured effects add six operations.
        /// </summary>
        protected override void OnPreloadBeforeShow(IList<IBundleLoadOperation> operations)
        {
            foreach (ConfGemComposeEffect effect in Config.itemgemconst.compose_effects)
            {
                IBundleLoadOperation operation;
                operation = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(effect.flash_effect);
                operations.Add(operation);
                operation = Singleton<ResourceManAsync>.Instance.LoadMainAndDepend(effect.keep_shine_effect);
                operations.Add(operation);
            }

            base.OnPreloadBeforeShow(operations);
        }

        #endregion

        #region 初始化

        protected override void OnInit()
        {
            base.OnInit();
            // The panels receive this window before any click is wired, so they can reach its
            // Command.
            composePanel.OnInit(this);
            exchangePanel.OnInit(this);
            
            btnGotoGemLottery.OnClick(OnGotoGemLotteryClicked);
            btnCompose.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_SYNTH, OnComposeClicked);
            btnExchange.OnAccessLimitedClick(ModuleName.MODULE_NAME_GEM_EXCHANGE, OnExchangeClicked);
        }

        void OnGotoGemLotteryClicked()
        {
            JumpTool.JumpTo(ConfObtainWay.WayType.GEM_LOTTERY);
        }

        #endregion

        #region 通用事件

        protected override void OnShow()
        {
            base.OnShow();
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageGemComposeShow");
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();

            var cmd = Command;
            if (null == cmd)
            {
                Finish();
                return;
            }

            RefreshPanels();
        }

        void RefreshPanels()
        {
            // Any tab other than GemCompose shows the exchange panel. The unused panel is both
            // deactivated and given OnHide.
            if (Command.currentTab == GUIComposeAndTransformMain.Tab.GemCompose)
            {
                composePanel.SetActiveEx(true);
                composePanel.OnShow();
                exchangePanel.SetActiveEx(false);
                exchangePanel.OnHide();

                btnCompose.value = true;
                btnExchange.value = false;
            }
            else
            {
                btnCompose.value = false;
                btnExchange.value = true;
                composePanel.SetActiveEx(false);
                composePanel.OnHide();
                exchangePanel.SetActiveEx(true);
                exchangePanel.OnShow();
            }

        }

        protected override void OnHide()
        {
            base.OnHide();
            // Both panels are hidden whatever the current tab is.
            composePanel.OnHide();
            exchangePanel.OnHide();
        }

        #endregion

        #region 合成与兑换页面切换相应

        void OnComposeClicked()
        {
            // Does nothing on the current tab. It writes only this window's own Cmd; the host
            // window keeps its tab in a separate field.
            if (Command.currentTab != GUIComposeAndTransformMain.Tab.GemCompose)
            {
                Command.currentTab = GUIComposeAndTransformMain.Tab.GemCompose;

                // The toggles are set here and again inside RefreshPanels.
                btnExchange.value = false;
                btnCompose.value = true;

                RefreshPanels();
            }
        }

        void OnExchangeClicked()
        {
            if (Command.currentTab != GUIComposeAndTransformMain.Tab.GemExchange)
            {
                Command.currentTab = GUIComposeAndTransformMain.Tab.GemExchange;

                btnExchange.value = true;
                btnCompose.value = false;

                RefreshPanels();
            }
        }

        #endregion

        #region 教学

        /// <summary>
        /// Maps IntroduceArea1 to IntroduceArea6 to the matching tutorial areas. ClickTabExchange
        /// gives the exchange toggle's object and WholeUI the whole window; any other alias gives
        /// null.
        /// </summary>
        public override GameObject GetButton(string buttonAlias, int param)
        {
            if (buttonAlias == "IntroduceArea1") return tutorialArea1;
            if (buttonAlias == "IntroduceArea2") return tutorialArea2;
            if (buttonAlias == "IntroduceArea3") return tutorialArea3;
            if (buttonAlias == "IntroduceArea4") return tutorialArea4;
            if (buttonAlias == "IntroduceArea5") return tutorialArea5;
            if (buttonAlias == "IntroduceArea6") return tutorialArea6;
            if(buttonAlias == "ClickTabExchange") return btnExchange != null ? btnExchange.gameObject : null;
            if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            // Only the exchange tab click can be driven by the tutorial; other aliases are
            // ignored.
            if(buttonAlias == "ClickTabExchange")OnExchangeClicked();
        }
        #endregion
    }
}
