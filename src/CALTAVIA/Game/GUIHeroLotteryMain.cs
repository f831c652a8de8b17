/*
 * The lottery entry window, where pane1 is the money lottery and pane2 is the cash lottery.
 * Clicking a pane navigates to the 3D lottery window with the matching mode. While the window is
 * shown, it listens for free lottery status changes and refreshes only the pane for the mode that
 * changed. OnRefresh runs the command's action, which by default refreshes both panes, and then
 * notifies the tutorial manager that the page is showing.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    using CALTAVIA;
    using UnityEngine;

    public class GUIHeroLotteryMain : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public ICmdAction<GUIHeroLotteryMain> action = new CmdActionOpen();
            public Cmd() : base(CmdID.CmdHeroLotteryMain) {}
        }

        public class CmdCommonCurrency : GUICommonCurrency.Cmd
        {
            public CmdCommonCurrency() : 
				base(CmdID.CmdHeroLotteryMainCommonCurrency) 
			{
				// When the summon coin is masked, the currency bar uses the money and cash layout
				// instead of the summon coin layout.
				if (Bean<ModuleMan>.Instance.SummonCoinIsMask)
					info = GUICommonCurrency.LayoutMoneyAndCash;
				else
					info = GUICommonCurrency.LayoutSummonCoin;
			}
        }

        public class CmdActionOpen : ICmdAction<GUIHeroLotteryMain>
        {
            public void OnRefresh(GUIHeroLotteryMain win)
            {
                win.RefreshSubPanes();
            }
        }

        public GUIHeroLotteryMainPane1 pane1;
        public GUIHeroLotteryMainPane2 pane2;

        /// <summary>
        /// No animation object is produced for this window's transitions.
        /// </summary>
        protected override CALTAVIA.Unity.AnimationBase PlayAnimation(UIViewAnimation anim, Vector3 startPos)
        {
            return null;
        }

        protected override void OnInit()
        {
			InitView();
            InitEventHandler();
        }

        private void InitView()
        {
            // Both panes are initialised before their click handlers are attached in
            // InitEventHandler.
            pane1.OnInit();
            pane2.OnInit();
        }

        private void InitEventHandler()
        {
            pane1.OnClick(OnClickLotteryMoney);
            pane2.OnClick(OnClickLotteryCash);
        }

        void OnClickLotteryMoney()
		{
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroLottery3D.Cmd { action = new GUIHeroLottery3D.CmdActionOpen { Mode = LotteryCurrencyMode.MONEY_LOTTERY } });
		}

        void OnClickLotteryCash()
		{
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroLottery3D.Cmd { action = new GUIHeroLottery3D.CmdActionOpen { Mode = LotteryCurrencyMode.CASH_LOTTERY } });
		}

        private void RefreshSubPanes()
        {
            pane1.RefreshPane();
            pane2.RefreshPane();
        }

        protected override void OnShow()
        {
            base.OnShow();
            HeroLotteryMan man = Bean<HeroLotteryMan>.Instance;
            // Paired with the removal in OnHide, so each show leaves exactly one subscription
            // active.
            man.OnFreeLotteryStatusChanged += OnFreeLotteryStatusChanged;
        }

        protected override void OnHide()
        {
            HeroLotteryMan man = Bean<HeroLotteryMan>.Instance;
            man.OnFreeLotteryStatusChanged -= OnFreeLotteryStatusChanged;
            base.OnHide();
        }

        /// <summary>
        /// Only the pane for the changed mode refreshes. Any other mode value is ignored.
        /// </summary>
        void OnFreeLotteryStatusChanged(LotteryCurrencyMode cm)
        {
            if (cm == LotteryCurrencyMode.MONEY_LOTTERY)
            {
                pane1.RefreshPane();
            }
            else if (cm == LotteryCurrencyMode.CASH_LOTTERY)
            {
                pane2.RefreshPane();
            }
        }

        protected override void OnRefresh()
        {
            Cmd cmd = GetCmd<Cmd>();
            // Without a command, neither the panes nor the tutorial trigger run.
            if (cmd == null) return;
            if (cmd.action != null) cmd.action.OnRefresh(this);
            Bean<TutorialMan>.Instance.TryTriggerAnyWaitUIEventTutorialStep("PageLotteryMainShow");
        }

        public override GameObject GetButton(string buttonAlias, int param)
        {
            // The tutorial gets the cash pane's tutorial area, or null when pane2 or that area is
            // missing. "WholeUI" returns the window itself, and any other alias returns null.
            if (buttonAlias == "ClickLotteryCash")
            {
                if (pane2 != null && pane2.tutorialArea)
                    return pane2.tutorialArea;
            }
            else if (buttonAlias == "WholeUI")
            {
                return gameObject;
            }
            return null;
        }

        public override void DoTutorialStep(string buttonAlias, int param)
        {
            if (buttonAlias == "ClickLotteryCash")
            {
                // The tutorial step performs the same navigation as a click on the cash pane.
                OnClickLotteryCash();
            }
        }
    }
}
