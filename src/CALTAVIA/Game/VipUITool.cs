/*
 * Opens the VIP, first-charge and gift-bag windows through the UIMan singleton. The two VIP entry
 * points first set VIPMan.CurView, so the same GUIVIPMain window opens on either its charge or its
 * privilege view.
 */
#region

using Client;
using CALTAVIA.Unity;

#endregion


namespace CALTAVIA.Game
{
    public static class VipUITool
    {
        #region VIPMain

        /// <summary>
        /// 打开VIP功能主界面充值界面
        /// </summary>
        public static void OpenVIPChargeView()
        {
            // CurView is set before navigation, so the window sees the charge view when it opens.
            // The level tab is the player's current VIP level from VIPMan.
            Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Charge;
            var uiMan = Bean<UIMan>.Instance;
            var cmd = new GUIVIPMain.Cmd
            {
                level_tab = Bean<VIPMan>.Instance.GetVIPLevel()
            };
            uiMan.NavigateShow(cmd, null, false);
            // After showing the window, the VIP main command is updated again with a null
            // argument.
            Bean<UIMan>.Instance.UpdateCmd<GUIVIPMain.Cmd>(CmdID.CmdVIPMain, null);
        }

        /// <summary>
        /// 打开VIP功能主界面特权界面
        /// </summary>
        public static void OpenVipPrevilegeView(int vipLevel)
        {
            // The privilege view opens on the tab for the VIP level the caller passes, which need
            // not be the player's own level.
            Bean<VIPMan>.Instance.CurView = VIPMan.ViewType.Privelege;
            var uiMan = Bean<UIMan>.Instance;
            var cmd = new GUIVIPMain.Cmd
            {
                level_tab = vipLevel
            };
            uiMan.NavigateShow(cmd, null, false);
        }
        #endregion


        #region 首充

        public static void OpenChargeFirst()
        {
            // The first call sets ChargeFirstOpened right away and opens the window only inside
            // the callback given to AnimPreloader.PreloadAndPlay. Every later call opens the
            // window directly, with no animation.
            if (!Bean<SettingsMan>.Instance.ChargeFirstOpened)
            {
                Bean<SettingsMan>.Instance.ChargeFirstOpened = true;
                AnimPreloader.PreloadAndPlay(Config.chargeconst.animId, null, 
                    () => Bean<UIMan>.Instance.NavigateShow(new GUIChargeFirst.Cmd(), null, false));
            }
            else
            {
                Bean<UIMan>.Instance.NavigateShow(new GUIChargeFirst.Cmd(),null, false);    
            }
        }

        #endregion

        #region charge giftbag detail main

        public static void OpenChargeGiftbagDetailMain(ConfChargeGiftBag giftBag)
        {
            var uiMan = Bean<UIMan>.Instance;
            // The config gift bag is wrapped in ChargeMan.GiftBagData with false as its second
            // argument.
            var cmd = new GUIChargeGiftBagDetail.CmdMain(new ChargeMan.GiftBagData(giftBag,false));
            uiMan.NavigateShow(cmd, null, false);
        }
                #endregion

    }
}
