/*
 * Pane for the money-currency hero lottery. OnInit hooks up the preview button and limits the cost
 * icon to its main part. RefreshPane then redraws the single-draw cost and the free-draw countdown
 * through HeroLotteryTool, both keyed by the fixed MONEY_LOTTERY mode.
 */
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroLotteryMainPane1 : GUIView
    {
        public GameObject btnHeroPreview;
        public GameObject countdownObj;
        public GUICountdownLabel countdown_label;
        public GameObject freeObj;
        public UIUnifiedIcon cost_icon;
        public UILabel harmonious_label;
        readonly LotteryCurrencyMode currencyMode = LotteryCurrencyMode.MONEY_LOTTERY;
        public void OnInit()
        {
            InitEventHandler();
            cost_icon.Params.OnlyMain = true;
        }

        private void InitEventHandler()
        {
            btnHeroPreview.OnClick(OnClickHeroPreview);
        }

        private void RefreshCost()
        {
            HeroLotteryTool.RefreshCostOnce(currencyMode,cost_icon, harmonious_label);
        }

        private void RefreshCountdown()
        {
           
            HeroLotteryTool.RefreshCountdown(currencyMode,cost_icon, countdown_label, freeObj, countdownObj);
        }


        public void RefreshPane()
        {
            RefreshCost();
            RefreshCountdown();
        }

        void OnClickHeroPreview()
        {
            // Passing currencyMode ties the illustration command to the money lottery rather than
            // the cash one.
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroLotteryIllustrate.Cmd(CmdID.CmdHeroLotteryMainIllustrate, currencyMode));
        }
    }
}
