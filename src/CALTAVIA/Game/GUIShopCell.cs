/*
 * A list cell for one shop entry in the shop entrance list. SetShopData, reached through
 * OnItemDataUpdated, stores the shop type and draws the hint badge, icons, name, refresh countdown
 * and locked overlay. Later clicks and countdown expiry act on that stored type. OnInit must be
 * called for the click and countdown handlers to exist.
 */
using CALTAVIA.Unity;
using UnityEngine;
using CALTAVIA;

namespace CALTAVIA.Game
{
    public class GUIShopCell : UILayoutViewItem
    {
        public UILabel shopName;
        public UILabel shopName2;
        public UISprite icon_bg;
        public UISprite icon;
        public UISprite hint;
        public GUICountdownLabel time;
        public UISprite time_bg;
        public UISprite not_open_lay;
        public UILabel not_open_label;

        /// <summary>
        /// This is set by SetShopData and read by the click handler and the timer. Until data
        /// arrives it holds the enum's default value.
        /// </summary>
        ConfShopConst.ShopType type;
        public void OnInit()
        {
            this.OnClick(OnClickEnterShop);

            // When the countdown reaches zero, this restarts it with the time left until the
            // shop's next refresh.
            time.TimeDue += (sender, e) => RefreshTimeNev();
        }

        public void OnClickEnterShop()
        {
            if (Bean<ShopMan>.Instance.CanOpenShop(type))
            {
                ShopTool.OpenShop(type, 0);
            }
            else
            {
                UIUtils.ShowSystemErrorMessage(Bean<ShopMan>.Instance.GetShopUnlockDesc(type, false));
            }
        }

        protected override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            SetShopData(d as ConfShopConst);
        }

        public void SetShopData(ConfShopConst shop)
        {
            if (shop == null) return;

            type = shop.shop_type;
            bool shopHint = Bean<SettingsMan>.Instance.dataSaveLocal.ShopHint.DoesShopNeedHintByMainShopType(type);
            // The badge shows either for an openable multi-refresh shop while the mysterious-shop
            // flag is active, or whenever the locally saved hint setting asks for it.
            hint.SetActiveEx((Bean<ShopMan>.Instance.IsMutiRefreshTimesShop(type) && Bean<ShopMan>.Instance.isMysteriousShopActives && Bean < ShopMan >.Instance.CanOpenShop(type)) || shopHint);

            icon.SetSpriteEx(shop.icon_path);

            icon_bg.SetSpriteEx(shop.icon_bg_path);

            shopName.SetTextEx(Locale.L(shop.name));
            shopName2.SetTextEx(Locale.L(shop.name));

            RefreshTimeNev();

            CheckOpenCondition();
        }

        public void RefreshTimeNev()
        {
            // The countdown runs only for shops that both refresh several times and can currently
            // be opened. Any other shop turns the timer and its background off.
            if (Bean<ShopMan>.Instance.IsMutiRefreshTimesShop(type) && Bean<ShopMan>.Instance.CanOpenShop(type))
            {
                time.On = true;
                time_bg.SetActiveEx(true);
                long timeLeft = Bean<ShopMan>.Instance.GetDiffWithNextRefreshTime(type);
                time.Begin(timeLeft);
            }
            else
            {
                time.On = false;
                time_bg.SetActiveEx(false);
            }
        }

        private void CheckOpenCondition()
        {
            // There are three outcomes: an openable shop hides the overlay, a visible but locked
            // shop shows its unlock text, and any other shop hides the whole cell.
            if (Bean<ShopMan>.Instance.CanOpenShop(type))
            {
                not_open_lay.SetActiveEx(false);
            }
            else if (Bean<ShopMan>.Instance.CanShowShop(type))
            {
                not_open_lay.SetActiveEx(true);
                not_open_label.SetTextEx(Bean<ShopMan>.Instance.GetShopUnlockDesc(type, false));
            }
            else
            {
                this.SetActiveEx(false);
            }

        }
    }
}
