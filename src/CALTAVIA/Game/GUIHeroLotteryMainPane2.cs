/*
 * Pane for the cash-currency hero lottery, built like the money pane but with a half-price badge
 * and a block predicting what more draws will give. OnInit creates the prediction helper before
 * anything reads it, so RefreshPane must not run before OnInit or the helper is still null.
 * RefreshPane redraws cost, countdown and prediction in that order, all for the fixed CASH_LOTTERY
 * mode.
 */
using System;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIHeroLotteryMainPane2 : GUIView
    {
        public GameObject btnHeroPreview;
        public GameObject lottery_more_obj;
        public UILabel lottery_more_will_get;
        public GameObject countdownObj;
        public GUICountdownLabel countdown_label;
        public GameObject freeObj;
        public UIUnifiedIcon cost_icon;
        public UITransformStatus priceStatus;
        public UILabel harmonious_label;
        public GameObject tutorialArea;
        /// <summary>
        /// Created in InitData with the cash mode; it supplies the prediction text.
        /// </summary>
        LotteryMoreWillGetHelper helper;
        readonly LotteryCurrencyMode currencyMode = LotteryCurrencyMode.CASH_LOTTERY;
        public void OnInit()
        {
            InitData();
            cost_icon.Params.OnlyMain = true;
            InitEventHandler();
        }

        void InitData()
        {
            helper = new LotteryMoreWillGetHelper(currencyMode);
        }

        private void InitEventHandler()
        {
            btnHeroPreview.OnClick(OnClickHeroPreview);
        }

        private void RefreshCost()
        {
            // The status name switches the price display between its Half and None looks,
            // depending on whether the next single draw is half price.
            priceStatus.SetStatus(Bean<HeroLotteryMan>.Instance.IsLotteryOnceHalfPrice(currencyMode) ? "Half" : "None",true);

            HeroLotteryTool.RefreshCostOnce(currencyMode, cost_icon, harmonious_label);
        }

        private void RefreshCountdown()
        {
            HeroLotteryTool.RefreshCountdown(currencyMode,cost_icon, countdown_label, freeObj, countdownObj);
        }

        private void RefreshLotteryPrediction()
        {
            // When the helper reports no description, the whole prediction block is hidden instead
            // of keeping stale text.
            if (helper.GetHeroLotteryMoreWillGetDesc(out string s))
            {
                lottery_more_obj.SetActiveEx(true);
                lottery_more_will_get.SetTextEx(s);
            }
            else
            {
                lottery_more_obj.SetActiveEx(false);
            }
        }

        public void RefreshPane()
        {
            RefreshCost();
            RefreshCountdown();
            RefreshLotteryPrediction();
        }

        void OnClickHeroPreview()
        {
            Bean<UIMan>.Instance.NavigateShow(new GUIHeroLotteryIllustrate.Cmd(CmdID.CmdHeroLotteryMainIllustrate, currencyMode));
        }
    }
}
