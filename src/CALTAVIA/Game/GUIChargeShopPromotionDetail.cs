/*
 * Shows the detail popup for a charge promotion. Each time it is shown, it checks whether
 * ShopMan's promotion target percent has reached 1. If so, it reveals the detail panel, starts a
 * countdown, and fills in the coupon amount and price from the role's current charge commodity.
 * Otherwise it shows only the description label. The charge button opens the VIP charge view, then
 * hides both this window and the fortune window.
 */
using CALTAVIA.Unity;
using CALTAVIA.Game;

namespace CALTAVIA.Game
{
    public class GUIChargeShopPromotionDetail : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public Cmd() : base(CmdID.CmdChargeShopPromotionDetail)
            {
            }
        }

        public GUICountdownLabel time;
		public UILabel cost_desc;
		public UILabel cash_get;
		public UnityEngine.Collider close_btn;
		public UnityEngine.Collider charge_btn;

		public UnityEngine.GameObject detail;
		public UILabel desc;

        protected override void OnInit()
        {
            InitEventHandler();
        }

        private void InitEventHandler()
        {
            UIEventUtils.OnClick(close_btn,OnCloseWindow);
            UIEventUtils.OnClick(charge_btn, OnGotoCharge);
        }

        private void OnCloseWindow()
        {
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdChargeShopPromotionDetail);
        }

        private void OnGotoCharge()
        {
            VipUITool.OpenVIPChargeView();
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdChargeShopPromotionDetail);
            Bean<UIMan>.Instance.NavigateHide(CmdID.CmdFortune);
        }

        protected override void OnShow()
        {
            if(Bean<ShopMan>.Instance.GetChargePromotionTargetPercent() >= 1)
            {
                detail.SetActiveEx(true);
                desc.SetActiveEx(false);

                time.On = true;
                var chargeIdTime = Bean<RoleMan>.Instance.ChargeIdTime / 1000;
                var now = Bean<TimeMan>.Instance.Now;
                // The countdown length is duration minus Now plus ChargeIdTime/1000. For example,
                // a duration of 3600, a Now of 1000 and a ChargeIdTime of 500000 give 3600 - 1000
                // + 500 = 3100.
                time.Begin(Config.chargepromotionconst.duration - now + chargeIdTime);

                var id = Bean<RoleMan>.Instance.ChargeId;
                // The labels are filled only when ChargeId is above -1 and a matching
                // ConfChargeCommodity entry exists. Otherwise they keep the text they already had.
                if(id > -1)
                {
                    var cc = Config.Get<ConfChargeCommodity>(id);
                    if(cc != null)
                    {
                        cash_get.SetTextEx(cc.couponAmount);
                        cost_desc.SetTextEx(Locale.L("ui.fortune.shop.promotion.charge.cost", cc.price));
                    }
                }
            }
            else
            {
                detail.SetActiveEx(false);
                desc.SetActiveEx(true);
            }
        }
    }
}
