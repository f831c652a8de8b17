/*
 * Runs the month-card window, which compares a normal card and a perpetual card. Each show first
 * clears expired cards in ChargeMan and rebuilds its display data, then takes both cards. If
 * either card is missing, nothing on the window is updated. Each card goes to its own award
 * button, and its area shows the icon, the description, and either a discount tip with a countdown
 * to the discount deadline or the bought text with the days left. When a countdown ends, the
 * window redraws itself by calling OnShow again.
 */
using CALTAVIA;
using LANRAREL;
using System;
using LANRAREL.Realm;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    /// <summary>
    /// 充值商城界面
    /// </summary>
    public class GUIChargeMonthCard : GUIWindow
    {
        public UILabel title;

        public UILabel monthCardCompatibleDesc;

        public UISprite normalMonthCardIcon;
        public UISprite perpetualMonthCardIcon;

        public GameObject normalGetTipGo;
        public UILabel normalGetTip;

        public GameObject normalLeftTime;
        public UILabel normalLeftDescLabel;
        public GUICountdownLabel normalLeftTimeLabel;

        public UILabel normalMonthCardDesc;
        public UILabel perpetualMonthCardDesc;

        public GameObject perpetualGetTipGo;
        public UILabel perpetualGetTip;

        public GameObject perpetualLeftTime;
        public UILabel perpetualLeftDescLabel;
        public GUICountdownLabel perpetualLeftTimeLabel;

        public GUIChargeMonthCardAwardGetBtn normalCardBtn;
        public GUIChargeMonthCardAwardGetBtn perpetualCardBtn;

        public Collider clostBtn;

        //月卡状态
        public enum CardState
        {
            Buy ,
            Get ,
            Got,
        }

        private ConfChargeCommodity normalMonthCard =null;
        private ConfChargeCommodity perpetualMonthCard = null;

        /// <summary>
        /// Set while the normal card's discount countdown is running. The perpetual area reads it
        /// so that only one countdown triggers the redraw, which requires UpdateNormalMonthCardArea
        /// to run first.
        /// </summary>
        private bool nowNormalIsDiscount = false;

        public class Cmd : CALTAVIA.Unity.CmdBase
        {
            public Cmd() : base(CmdID.CmdChargeMonthCard) { }
        }
        
        protected override void OnInit()
        {
            normalCardBtn.Init();
            perpetualCardBtn.Init();

            UIEventUtils.OnClick(clostBtn, OnCloseBtnClick);

            title.SetLocalTextEx("ui.charge.month.card.title");
            monthCardCompatibleDesc.SetTextEx(Locale.L("ui.charge.month.card.both.buy"));
            normalLeftDescLabel.SetTextEx(Locale.L("ui.charge.month.card.normal.left.time"));
            perpetualLeftDescLabel.SetTextEx(Locale.L("ui.charge.month.card.perpetual.left.time"));
        }

        protected override void OnShow()
        {
            InitMonthCardData();

            // Without both cards the buttons and areas keep their previous content.
            if (normalMonthCard == null || perpetualMonthCard == null)
            {
                return;
            }
            normalCardBtn.OnShow(normalMonthCard);
            perpetualCardBtn.OnShow(perpetualMonthCard);

            UpdateNormalMonthCardArea();
            UpdatePerpetualMonthCardArea();
        }

        protected override void OnHide()
        {
            // Stops both countdowns while hidden, so no time-due redraw fires against a closed
            // window.
            if (normalLeftTimeLabel != null) normalLeftTimeLabel.End();
            if (perpetualLeftTimeLabel != null) perpetualLeftTimeLabel.End();
        }


        void InitMonthCardData()
        {
            // Expiry is handled before the display data is built, so an expired card shows as
            // purchasable again.
            Bean<ChargeMan>.Instance.CheckMonthCardsExpired();  // 处理月卡过期
            Bean<ChargeMan>.Instance.InitUIShowMonthCardData(); // 初始化界面数据

            // 本月月卡
            normalMonthCard = Bean<ChargeMan>.Instance.GetUIShowNormalMonthCard();

            // 永久月卡
           perpetualMonthCard = Bean<ChargeMan>.Instance.GetUIShowPerpetualMonthCard();
        }

        
        void UpdateNormalMonthCardArea()
        {
            nowNormalIsDiscount = false;
            normalMonthCardIcon.SetSpriteEx(normalMonthCard.iconPath);

            normalGetTipGo.SetActiveEx(false);
            normalLeftTime.SetActiveEx(false);

            // Not bought yet: show the price text, and if the card has a discount string, also its
            // tip and the countdown.
            if (!Bean<ChargeMan>.Instance.IsMonthCardPurchased(normalMonthCard.id))
            {
                if (!string.IsNullOrEmpty(normalMonthCard.discountStr))
                {
                    normalGetTipGo.SetActiveEx(true);
                    normalGetTip.SetTextEx(Locale.L(normalMonthCard.discountStr));
                    normalLeftTime.SetActiveEx(true);
                    if (normalLeftTimeLabel != null)
                    {
                        // The discount lasts roleCreateHours hours from role creation. With 48
                        // hours and a role created 100000 seconds ago, 172800 - 100000 = 72800
                        // seconds remain. A deadline that has already passed turns the label off.
                        var TimeLimit = Bean<RoleMan>.Instance.GetRole().createTime + Config.chargemonthcardconst.roleCreateHours*3600 - Bean<TimeMan>.Instance.Now;
                        normalLeftTimeLabel.On = TimeLimit > 0;
                        normalLeftTimeLabel.Begin(TimeLimit);
                        nowNormalIsDiscount = true;
                        // OnTimeDue calls OnShow, which comes back here, so the handler is
                        // removed before it is added to keep a single subscription.
                        normalLeftTimeLabel.TimeDue -= OnTimeDue;
                        normalLeftTimeLabel.TimeDue += OnTimeDue;

                    }
                }

                // Price, duration and daily bonus count fill the template, in that order.
                normalMonthCardDesc.SetTextEx(Locale.L("ui.charge.month.card.normal", new object[] { normalMonthCard.cashAmount , normalMonthCard.availableDays , normalMonthCard.dailyGetAmount.bonus_count}));
            }
            else
            {
                // A bought card shows its daily bonus count and the days left.
                normalMonthCardDesc.SetTextEx(Locale.L("ui.charge.month.card.normal.bought", new object[] { normalMonthCard.dailyGetAmount.bonus_count ,NormalMonthCardLeftDays }));
            }
        }

        void UpdatePerpetualMonthCardArea()
        {
            perpetualMonthCardIcon.SetSpriteEx(perpetualMonthCard.iconPath);
            perpetualGetTipGo.SetActiveEx(false);
            perpetualLeftTime.SetActiveEx(false);
            perpetualLeftTime.SetActiveEx(false);
            

            if (!Bean<ChargeMan>.Instance.IsMonthCardPurchased(perpetualMonthCard.id))
            {
                // With no discount, a negative availableDays still shows the perpetual tip.
                if (string.IsNullOrEmpty(perpetualMonthCard.discountStr))
                {
                    if(perpetualMonthCard.availableDays<0)
                    {
                        perpetualGetTipGo.SetActiveEx(true);
                        perpetualGetTip.SetLocalTextEx("ui.charge.month.card.perpetual.tip");
                    }
                }
                else
                {
                    perpetualGetTipGo.SetActiveEx(true);
                    perpetualGetTip.SetTextEx(Locale.L(perpetualMonthCard.discountStr));
                    perpetualLeftTime.SetActiveEx(true);
                    if (perpetualLeftTimeLabel != null)
                    {
                        var TimeLimit = Bean<RoleMan>.Instance.GetRole().createTime + Config.chargemonthcardconst.roleCreateHours * 3600 - Bean<TimeMan>.Instance.Now;
                        perpetualLeftTimeLabel.On = TimeLimit > 0;
                        perpetualLeftTimeLabel.Begin(TimeLimit);
                        // The handler is always removed, and re-added only when the normal card is
                        // not already counting down, so a deadline reached by both cards triggers
                        // a single redraw.
                        perpetualLeftTimeLabel.TimeDue -= OnTimeDue;
                        if (!nowNormalIsDiscount)
                        {
                            perpetualLeftTimeLabel.TimeDue += OnTimeDue;
                        }
                    }
                }

                perpetualMonthCardDesc.SetTextEx(Locale.L("ui.charge.month.card.perpetual", new object[] { perpetualMonthCard.cashAmount, perpetualMonthCard.dailyGetAmount.bonus_count }));
            }
            else
            {
                // Only a card with no discount string and negative availableDays uses the template
                // without days left. Any other bought card also shows PerpetualMonthCardLeftDays.
                if (string.IsNullOrEmpty(perpetualMonthCard.discountStr) && perpetualMonthCard.availableDays<0)
                {
                    perpetualGetTipGo.SetActiveEx(true);
                    perpetualGetTip.SetLocalTextEx("ui.charge.month.card.perpetual.tip");
                    
                    perpetualMonthCardDesc.SetTextEx(Locale.L("ui.charge.month.card.perpetual.bought", new object[] { perpetualMonthCard.dailyGetAmount.bonus_count}));

                }
                else
                {
                    perpetualMonthCardDesc.SetTextEx(Locale.L("ui.charge.month.card.perpetual.bought.special", new object[] { perpetualMonthCard.dailyGetAmount.bonus_count, PerpetualMonthCardLeftDays }));
                } 
            }
        }

        /// <summary>
        /// Reruns the whole show, which rechecks expiry and purchase state and resubscribes to the
        /// countdowns as needed.
        /// </summary>
        void OnTimeDue(object sender, EventArgs e)
        {
            OnShow();
        }
       
        private int NormalMonthCardLeftDays
        {
            get
            {
                // Looks up the owned card by id. A card that is not found, or whose start of end
                // day has already passed, counts as 0 days.
                GMonthCard monthCard = Bean<ChargeMan>.Instance.chargeMonthCards.Find(e => {
                    return e.id == normalMonthCard.id;
                });

                if (monthCard !=null)
                {
                    var endTime = monthCard.endTime;
                    var leftTime =Bean<TimeMan>.Instance.BeginningOfDay(endTime)-Bean<TimeMan>.Instance.Now;
                    if (leftTime < 0)
                    {
                        return 0;
                    }


                    // One is added to the day count of the time left before the start of the end
                    // day.
                    return TimeUtil.DaysInTimeSpan(leftTime) + 1;
                }

                return 0;
            }
        }

        private int PerpetualMonthCardLeftDays
        {
            get
            {
                GMonthCard monthCard = Bean<ChargeMan>.Instance.chargeMonthCards.Find(e => {
                    return e.id == perpetualMonthCard.id;
                });

                if (monthCard != null)
                {
                    var endTime = monthCard.endTime;
                    var leftTime = Bean<TimeMan>.Instance.BeginningOfDay(endTime) - Bean<TimeMan>.Instance.Now;
                    if (leftTime <0)
                    {
                        return 0 ;
                    }

                    return TimeUtil.DaysInTimeSpan(leftTime) + 1;
                }

                return 0;
            }
        }
    

        // -------------------- 事件处理 --------------------
        private void OnCloseBtnClick()
        {
            Finish();
        }
    }
}
