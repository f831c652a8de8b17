/*
 * Draws one row of the VIP privilege list from a GUIVIPMain.VIPPrivilegeDesc, choosing its text
 * and icons by the row type.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIVIPPrivilegeItem : UIListItem
    {
        public UILabel desc_label;
        public UILabel desc_label_target;
        public UILabel cash_icon;
        public UISprite new_icon; 

        protected override void OnStart()
        {
            InitEventHandler();
        }

        void InitEventHandler()
        {
            
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            var item = d as GUIVIPMain.VIPPrivilegeDesc;
            // Data of any other type leaves the row unchanged.
            if (item == null)
                return;
            if (item.type == GUIVIPMain.VIPPrivilegeDescType.RechargeDesc)
            {
                // Shows the total recharge needed for this row's level, turned into money,
                // together with the cash icon and target label.
                desc_label.SetTextEx(string.Format(Locale.L("ui.vip.recharge.total"), Bean<VIPMan>.Instance.GetExpRelatedMoney(Bean<VIPMan>.Instance.GetTotalRechargeCount(item.level))));
                new_icon.SetActiveEx(false);
                cash_icon.SetActiveEx(true);
                desc_label_target.SetActiveEx(true);
                desc_label_target.SetTextEx(Locale.L("ui.vip.recharge.target"));
            }
            else if (item.type == GUIVIPMain.VIPPrivilegeDescType.PreLevelDesc)
            {
                // Uses the level below the row's level. Example: a level 3 row formats 2.
                desc_label.SetTextEx(string.Format(Locale.L("ui.vip.pre.level.desc"), item.level - 1));
                new_icon.SetActiveEx(false);
                cash_icon.SetActiveEx(false);
                desc_label_target.SetActiveEx(false);
            }
            else
            {
                // Normal rows rely on privilege being set, which OnRefreshPrivileges does for
                // every Normal entry; the new icon follows is_new.
                desc_label.SetTextEx(Locale.L(item.privilege.desc));
                new_icon.SetActiveEx(item.privilege.is_new);
                cash_icon.SetActiveEx(false);
                desc_label_target.SetActiveEx(false);
            }
        }

        public override bool IsRightItemForData(object d)
        {
            // Lets the list assign only VIPPrivilegeDesc data to this item type.
            return d is GUIVIPMain.VIPPrivilegeDesc;
        }
    }
}
