/*
 * One card bonus exchange row built from a ConfCardSchedule: it shows the bonus, the cost cards,
 * the exchanges left and a countdown, and decides whether exchange is allowed. OnStart binds the
 * button, initializes every card and installs a countdown customizer. OnItemDataUpdated computes
 * isCouldExchange, which OnExchange reads when the button is pressed, after checking again that
 * the schedule is active and the count is not used up. OnEnable and OnDisable restart and stop the
 * countdown.
 */
using System;
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
    public class GUICardBonusExchangeListItem : UIListItem
    {
        public Collider btnExchange;
        public UIUnifiedIcon iconBonus;
        public GUICard[] cards;
        public GameObject objSpecialEffect;
        public GUICountdownLabel countDown;
        public UILabel exchangeLeftCount;

        private const string localeCardBonusExchangeError = "ui.card.bonus.exchange.list.item.card.bonus.exchange.error";
        private const string localeCardTimeOut = "ui.card.exchange.time.out";

        private int id;
        private ConfCardBonus cardBonus;
        private ConfCardSchedule cardSchedule;
        private bool isCouldExchange;

        protected override void OnStart()
        {
            base.OnStart();
            UIEventUtils.OnClick(btnExchange, OnExchange);
            InitCardInfos();

            if (iconBonus != null)
            {
                iconBonus.Params.SetCountDisplayMode(UIUnifiedIcon.CountDisplayMode.xCount).SetShowTip(true);
            }
            GUICountdownLabel.GeneralCustomizer cc = new GUICountdownLabel.GeneralCustomizer();
            cc.Handler = Handler;
            countDown.Customizer = cc;
        }

        /// <summary>
        /// Passes the formatted remaining time through unchanged.
        /// </summary>
        private static string Handler(string remainingTimeText, TimeSpan remainingTime)
        {
            return remainingTimeText;
        }

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            if (d is ConfCardSchedule)
            {
                cardSchedule = d as ConfCardSchedule;
                cardBonus = Config.Get<ConfCardBonus>(cardSchedule.bonus_id);
                id = cardSchedule.id;

                if (iconBonus != null)
                {
                    // The count label is shown only when the bonus gives more than one.
                    iconBonus.ShowEx(cardBonus.bonus).SetTextActive(UIUnifiedIcon.LabelUsage.Count, cardBonus.bonus.bonus_count > 1);
                }

                int i = 0;
                // A negative count hides the label; 0 or more is shown, and 0 also blocks exchange
                // further down.
                int exchangeCountLeft = Bean<TradeCardMan>.Instance.GetScheduleSysExchangeCountLeft(cardSchedule);
                if (exchangeCountLeft >= 0)
                {
                    exchangeLeftCount.SetActiveEx(true);
                    exchangeLeftCount.SetTextEx(Locale.L("ui.card.exchange.left.count", exchangeCountLeft));
                }
                else
                {
                    exchangeLeftCount.SetActiveEx(false);
                }

                isCouldExchange = true;
                // cards needs at least as many entries as there are costs. Ownership here is
                // checked with GetItemCountByID, while SetCardInfo displays GetItemCostOwnedCount,
                // and the exchange flag follows the former.
                for (; i < cardBonus.costs.Length; ++i)
                {
                    cards[i].SetActiveEx(true);
                    int ownCount = Bean<ItemMan>.Instance.GetItemCountByID(cardBonus.costs[i].cost_id);
                    cards[i].SetCardInfo(cardBonus.costs[i]);
                    if (ownCount < cardBonus.costs[i].cost_count)
                    {
                        isCouldExchange = false;
                    }
                }

                if (exchangeCountLeft == 0)
                {
                    isCouldExchange = false;
                }

                objSpecialEffect.SetActiveEx(isCouldExchange);
                btnExchange.SetEnabledEx(isCouldExchange);
                btnExchange.SetDarkenEx(!isCouldExchange);
                // i continues from the cost count, hiding cards left over from a longer cost list.
                for (; i < cards.Length; ++i)
                {
                    cards[i].SetActiveEx(false);
                }

                // Permanent schedules show no countdown, timed ones count down to their end, and
                // inactive ones show the finished text.
                if (Bean<TradeCardMan>.Instance.IsScheduleActived(cardSchedule))
                {
                    if (cardSchedule.type == ConfCardSchedule.ScheduleType.Permanent)
                    {
                        countDown.End();
                        countDown.SetActiveEx(false);
                    }
                    else
                    {
                        countDown.SetActiveEx(true);
                        countDown.Begin(Bean<TradeCardMan>.Instance.GetScheduleTimeLeft(cardSchedule));

                    }
                }
                else
                {
                    countDown.SetActiveEx(true);
                    countDown.End();
                    countDown.SetIdleText(Locale.L("ui.card.exchange.finished"));
                }

            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Before the first data update there is no schedule, so there is nothing to restart.
            if (cardSchedule != null)
            {
                if (Bean<TradeCardMan>.Instance.IsScheduleActived(cardSchedule))
                {
                    if (cardSchedule.type == ConfCardSchedule.ScheduleType.Permanent)
                    {
                        countDown.End();
                    }
                    else
                    {
                        // The time left is recomputed from the schedule end in server time here,
                        // while OnItemDataUpdated uses GetScheduleTimeLeft.
                        countDown.Begin(Bean<TimeMan>.Instance.ServerUtcTime(cardSchedule.end_time) - Bean<TimeMan>.Instance.Now);
                    }

                }
                else
                {
                    countDown.End();
                }
            }
        }

        protected void OnDisable()
        {
            countDown.End();
        }

        private void OnExchange()
        {
            // The active state is checked again at press time, because the schedule may have ended
            // after the row was drawn.
            if(!Bean<TradeCardMan>.Instance.IsScheduleActived(cardSchedule))
            {
                UIUtils.ShowSystemErrorMessage(Locale.L(localeCardTimeOut)); 
            }
            else if (isCouldExchange)
            {
                // The count left is read again here instead of relying on the value drawn earlier.
                int exchangeCountLeft = Bean<TradeCardMan>.Instance.GetScheduleSysExchangeCountLeft(cardSchedule);
                if (exchangeCountLeft == 0)
                {
                    UIUtils.ShowSystemErrorMessage(Locale.L("ui.card.exchange.error.count.exhaust"));
                }
                else
                {
                    Bean<TradeCardMan>.Instance.CommitCardExchange(id);
                }
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Locale.L(localeCardBonusExchangeError));
            }
        }

        private void InitCardInfos()
        {
            // Called once from OnStart so that each card binds its click handler.
            for (int i = 0; i < cards.Length; ++i)
            {
                cards[i].Init();
            }
        }//InitCardInfos
    }
}
