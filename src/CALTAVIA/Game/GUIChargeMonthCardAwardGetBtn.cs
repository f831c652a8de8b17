/*
 * Drives one month card's button group, which shows exactly one of three controls: buy, claim, or
 * a claimed marker. Init must run once to bind clicks and texts. Each OnShow stores the card and
 * sets the state from ChargeMan: not purchased means Buy, purchased but not yet listed in
 * todayMonthCardGetIds means Get, and otherwise Got. Claiming sends a network task, and only an
 * accepted reply applies the bonus, records the claim locally and switches to Got.
 */
using CALTAVIA;
using LANRAREL;
using UnityEngine;
using CALTAVIA.Unity;
namespace CALTAVIA.Game
{
    /// <summary>
    /// 充值商城界面
    /// </summary>
    public class GUIChargeMonthCardAwardGetBtn : GUIView
    {
        public Collider buyBtn;
        public Collider getBtn;

        public UILabel buyBtnDesc;
        public UILabel getBtnDesc;
        public UILabel gotDesc;

        public GameObject gotGo;

        private const string buyBtnDescStr = "ui.charge.month.card.buy";
        private const string getBtnDescStr = "ui.charge.month.card.get";
        private const string gotDescStr = "ui.charge.month.card.got";

        ConfChargeCommodity monthCard;

        /// <summary>
        /// The id is captured at click time, so the reply records the card that was requested, even
        /// if OnShow replaced monthCard in the meantime.
        /// </summary>
        private int curMonthCardGotId = 0;

        public void Init()
        {
            UIEventUtils.OnClick(buyBtn, OnBuyBtnClick);
            UIEventUtils.OnClick(getBtn, OnGetBtnClick);

            buyBtnDesc.SetTextEx(Locale.L(buyBtnDescStr));
            getBtnDesc.SetTextEx(Locale.L(getBtnDescStr));
            gotDesc.SetTextEx(Locale.L(gotDescStr));
        }
        public void OnShow(ConfChargeCommodity monthCard)
        {
            this.monthCard = monthCard;
            SetState(GetState());
        }

        public void SetState(GUIChargeMonthCard.CardState cardState)
        {
            buyBtn.SetActiveEx(cardState == GUIChargeMonthCard.CardState.Buy);
            getBtn.SetActiveEx(cardState == GUIChargeMonthCard.CardState.Get);
            gotGo.SetActiveEx(cardState == GUIChargeMonthCard.CardState.Got); 
        }

        private GUIChargeMonthCard.CardState GetState()
        {
            if (!Bean<ChargeMan>.Instance.IsMonthCardPurchased(monthCard.id))
            {
                return GUIChargeMonthCard.CardState.Buy;
            }
            else
            {
                // 未领取
                if (!IsMonthCardGet(monthCard.id))
                {
                    return GUIChargeMonthCard.CardState.Get;
                }
                else
                {
                    return GUIChargeMonthCard.CardState.Got;
                }
            }
        }

        private bool IsMonthCardGet(int id)
        {
            // The card counts as claimed today when its id appears anywhere in ChargeMan's list of
            // ids claimed today.
            int monthCard = Bean<ChargeMan>.Instance.todayMonthCardGetIds.FindIndex(e => e == id);
            return monthCard != -1;
        }


        // -------------------- 事件处理 --------------------
        private void OnBuyBtnClick()
        {
          VipUITool.OpenVIPChargeView();
        }

        private void OnGetBtnClick()
        {
            curMonthCardGotId = monthCard.id;
            TaskMonthCardAwardGet task = new TaskMonthCardAwardGet(monthCard.id);
            task.OnFinish(RecvMonthCardAward);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }


        private void RecvMonthCardAward(NetworkTask t)
        {
            TaskMonthCardAwardGet task = t as TaskMonthCardAwardGet;
            // A rejected or mismatched reply leaves both the state and the local data unchanged,
            // so the claim button stays shown.
            if (task == null || !task.IsAccpeted)
            {
                return;
            }
            Bean<TrackerMan>.Instance.StartTrack();

            var result = task.GetResult() as TaskMonthCardAwardGet.Result;
            // The bonus result is applied between the start and the stop of tracking.
            Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.bonus);
            Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE);

            // 设置本地数据
            Bean<ChargeMan>.Instance.todayMonthCardGetIds.Add(curMonthCardGotId);

            SetState(GUIChargeMonthCard.CardState.Got);

            // Announces the change to the welfare activity.
            Bean<ActivityMan>.Instance.BroadCastChangeEventInWelfare();
        }
    }
}
