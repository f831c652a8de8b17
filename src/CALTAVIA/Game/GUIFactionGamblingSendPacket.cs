/*
 * Shows the window for sending a faction gambling packet at the player's current award quality,
 * and sends it when a free send is available. Button clicks are wired once in OnInit. The
 * send-success subscription is added in OnShow and removed in OnHide, so a hidden window gets no
 * callbacks and reopening does not stack handlers. OnRefresh rebuilds every label from
 * FactionGamblingMan's current quality config. The send button asks the same manager to commit the
 * send, and its success event closes the window and shows a confirmation.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIFactionGamblingSendPacket: GUIWindow
    {
        public UILabel titleWindow;
        public Collider btnBack;

        public UITransformStatus statusVipInfo;
        public UILabel labelVip;
        public UILabel labelNextQualityVip;

        public UIUnifiedIcon iconPacket;
        public UILabel labelQuality;
        public UILabel labelInitCash;
        public UILabel labelFreeInfo;
        public Collider btnSendPacket;
        public UIUnifiedIcon iconCost;
        public UITransformStatus statusFree;

        private const string LocaleWindowTitle = "ui.faction.gambling.title.send.packet";
        private const string LocaleVipInfo = "ui.faction.gambling.text.vip.info";
        private const string LocaleNextQualityVipInfo = "ui.faction.gambling.text.next.quality.vip.info";
        private const string LocaleSendPacketSuccess = "ui.faction.gambling.text.send.packet.success";
        private const string LocaleErrorFreeCountIsZero = "ui.faction.gambling.error.free.count.is.zero";

        protected override void OnInit()
        {
            RegisterUIEvents();
        }
        
        protected override void OnShow()
        {
            Bean<FactionGamblingMan>.Instance.HideSendHint();
            RegisterManEvents();
        }
        
        protected override void OnRefresh()
        {
            RefreshAllUI();
        }

        protected override void OnHide()
        {
            UnRegisterManEvents();
        }

        private void RegisterUIEvents()
        {
            UIEventUtils.OnClick(btnBack, OnClickBtnBack);
            UIEventUtils.OnClick(btnSendPacket, OnClickBtnSendPacket);
        }

        private void RegisterManEvents()
        {
            FactionGamblingMan man = Bean<FactionGamblingMan>.Instance;
            man.OnSendPacketSuccess += OnSendPacketSuccess;
        }

        private void UnRegisterManEvents()
        {
            FactionGamblingMan man = Bean<FactionGamblingMan>.Instance;
            man.OnSendPacketSuccess -= OnSendPacketSuccess;
        }

        private void RefreshAllUI()
        {
            // Every field depends on the current quality config; when it is null nothing is
            // updated and the labels keep whatever they showed before.
            ConfFactionGamblingAwardQuality confQuality = Bean<FactionGamblingMan>.Instance.GetAwardQualityConf();
            if (confQuality != null)
            {
                // The next tier is looked up by quality plus one, e.g. current quality 2 asks for
                // quality 3; a null result means there is no higher tier.
                ConfFactionGamblingAwardQuality confNextQuality = Bean<FactionGamblingMan>.Instance.GetAwardQualityConfBy(confQuality.quality + 1);
                // title
                this.titleWindow.text = Locale.L(LocaleWindowTitle);
                // vip
                bool isAppStore = Bean<ServerMan>.Instance.IsAppStore();
                // On App Store servers the VIP block is hidden entirely and neither VIP label is
                // updated.
                if (isAppStore)
                {
                    this.statusVipInfo.gameObject.SetActiveEx(false);
                }
                else
                {
                    this.statusVipInfo.gameObject.SetActiveEx(true);
                    // A negative vip_limit_min is treated like a missing next tier: status "2" is
                    // shown and the next-tier label is left untouched.
                    if (confNextQuality == null || confNextQuality.vip_limit_min < 0)
                    {
                        // 已解锁全部红包
                        this.statusVipInfo.SetStatus("2");
                    }
                    else
                    {
                        this.statusVipInfo.SetStatus("1");
                        // The format arguments are the VIP level needed for the next tier and that
                        // tier's localized quality name.
                        this.labelNextQualityVip.text = string.Format(Locale.L(LocaleNextQualityVipInfo), confNextQuality.vip_limit_min, Locale.L(confNextQuality.quality_name));
                    }
                    this.labelVip.text = string.Format(Locale.L(LocaleVipInfo), Bean<VIPMan>.Instance.GetVIPLevel());
                }
                // icon
                this.iconPacket.Show(confQuality);
                // quality
                this.labelQuality.text = Locale.L(confQuality.quality_name);
                // initcash
                this.labelInitCash.text = confQuality.init_cash_number.ToString();
                // free send count
                string descFree;
                // Only the out description is used here; the bool result is ignored, so the label
                // shows the manager's text whether or not a free send remains.
                Bean<FactionGamblingMan>.Instance.CanFreeSendPacket(out descFree);
                this.labelFreeInfo.text = descFree;
                // 这个免费面板改用只有一个面板的特殊处理，原面板没有删掉
                this.statusFree.gameObject.SetActiveEx(false);
            }
        }

        private void OnClickBtnBack()
        {
            Finish();
        }

        private void OnClickBtnSendPacket()
        {
            // The quality is read again at click time, so the send uses the current tier rather
            // than the one shown at the last refresh.
            ConfFactionGamblingAwardQuality confQuality = Bean<FactionGamblingMan>.Instance.GetAwardQualityConf();
            if (confQuality != null)
            {
                string descFree;
                bool canFree = Bean<FactionGamblingMan>.Instance.CanFreeSendPacket(out descFree);
                // Only a free send is committed; with no free count left the click shows an error
                // and sends nothing.
                if (canFree)
                {
                    Bean<FactionGamblingMan>.Instance.CommitFactionGamblingPacketSend(confQuality.quality);
                }
                else
                {
                    UIUtils.ShowSystemNormalMessage(Locale.L(LocaleErrorFreeCountIsZero));
                }
            }
        }

        private void OnSendPacketSuccess(int quality)
        {
            // The window closes before the message is shown, and the message names the quality
            // from the manager's current config, not the quality argument passed with the event.
            Finish();
            ConfFactionGamblingAwardQuality confQuality = Bean<FactionGamblingMan>.Instance.GetAwardQualityConf();
            if (confQuality != null)
            {
                UIUtils.ShowSystemNormalMessage(string.Format(Locale.L(LocaleSendPacketSuccess), Locale.L(confQuality.quality_name)));
            }
        }
        
        
    }
}
