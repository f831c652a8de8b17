/*
 * A popup for the feast reward. It shows a spirit goods icon whose count comes from the role's
 * faction_restaurant_feast value. Confirming calls Eat on the restaurant manager, disables the
 * button and closes the popup. Each new Cmd records itself in the static Instance.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFactionFacilityRestaurantReward : GUIWindow
    {
        public class Cmd : CmdBase
        {
            public static Cmd Instance = null;
            public Cmd()
                : base(CmdID.CmdFactionRestaurantReward)
            {
                Instance = this;
            }
        }

        [SerializeField]
        private UIButton buttonConfirm;
        [SerializeField]
        private UIUnifiedIcon rewardIcon;

        protected override void OnInit()
        {
            InitUI();
            InitEvents();
        }

        private void InitEvents()
        {
            UIEventUtils.OnClick(buttonConfirm, OnClickBtnConfirm);
        }

        private void InitUI()
        {
            // The confirm handler disables the button, so initialisation turns it back on.
            buttonConfirm.enabled = true;
            int count = Bean<RoleMan>.Instance.GetRole().faction_restaurant_feast;
            var bonus = new ConfBonus()
            {
                bonus_type = EGoodsType.GOODS_SPIRIT,
                bonus_count = count
            };
            rewardIcon.ShowEx(bonus);
        }

        private void OnClickBtnConfirm()
        {
            Bean<FactionRestaurantMan>.Instance.Eat();
            // The button is disabled right after Eat so that a second click cannot send another
            // Eat before the popup closes.
            buttonConfirm.enabled = false;
            Finish(null, false);
        }
    }
}
