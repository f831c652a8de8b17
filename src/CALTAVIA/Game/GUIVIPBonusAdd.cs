/*
 * Shows the VIP bonus badge for one privilege and returns the multiplier it grants. Init compares
 * the player's VIP level with the level at which the privilege opens. A reached level shows the
 * bonus and returns 1 plus the percent. A level close below shows a darkened preview. All other
 * cases return 1.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIVIPBonusAdd : GUIView
    {
        public UISprite vipSprite;
        public UILabel bonusLabel;
        public float Init(ConfVIP.PrivilegeType privilegeType)
        {
            int openLevel = Bean<VIPMan>.Instance.GetPrivilegeOpenLevel(privilegeType);
            int vipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
            if (openLevel == -1)
            {
                this.SetActiveEx(false);
                return 1;
            }
            else if (vipLevel >= openLevel)
            {
                this.SetActiveEx(true);
                vipSprite.SetDarkenEx(false);
                bonusLabel.SetTextEx(Locale.L("ui.vip.bonus.add", vipLevel,  Bean<VIPMan>.Instance.GetPrivilegeValue(privilegeType, vipLevel)));
                // The privilege value is treated as a percent: a value of 20 returns 1 + 20/100 =
                // 1.2.
                return 1 + Bean<VIPMan>.Instance.GetPrivilegeValue(privilegeType, vipLevel) / 100f;
            }
            else if (vipLevel + Config.vipconst.PrivilegePreviewLevelDiff >= openLevel)
            {
                this.SetActiveEx(true);
                vipSprite.SetDarkenEx(true);
                bonusLabel.SetTextEx(Locale.L("ui.vip.bonus.disabled", openLevel, Bean<VIPMan>.Instance.GetPrivilegeValue(privilegeType, openLevel)));
                return 1;
            }
            else
            {
                this.SetActiveEx(false);
                return 1;
            }
        }
    }
}
