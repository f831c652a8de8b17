/*
 * List cell for picking one entry of a gift: it fills its icon from the row data, and a click
 * writes the entry's id into the gift-choose command, or -1 when its toggle is off.
 */
using CALTAVIA.Unity;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CALTAVIA.Game
{
	public class GUIItemGiftChoose : UIListItem
	{
		public UIUnifiedIcon icon;
		private ConfItemGift.GiftContainedItem item;
		private EGoodsType type;

		public override bool IsRightItemForData(object d)
		{
			return true;
		}

		protected override void OnStart()
		{
			InitEventHandler();
		}

		private void InitEventHandler()
		{
			UIEventUtils.OnClick(this, OnClickToChoose);
		}

		private void OnClickToChoose()
		{
			var cmd = Bean<UIMan>.Instance.GetCmd<GUIGiftChoose.Cmd>(CmdID.CmdGiftChoose);
			// The choice is written only while the command is in choose mode; otherwise a click
			// leaves it unchanged.
			if (cmd.choose) {
				if (GetComponent<UIToggle>().value) {
					cmd.choosedItemID = item.id;
				}
				else {
					cmd.choosedItemID = -1;
				}
			}
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			// Each rebind clears the toggle, so a reused cell never starts out picked for new
			// data.
			GetComponent<UIToggle>().value = false;
			var theItem = d as ConfItemGift.GiftContainedItem;
			if (theItem != null && theItem.bonus != null) {
				item = theItem;
				icon.ShowEx(item.bonus).SetDescription(item.bonus.Description, UIUnifiedIcon.Kth._1).Params.ShowTip=true;
			}
			else {
        // A plain bonus row gets its icon and description but no tip.
        var theBonus=d as ConfBonus;
        if (theBonus!=null)
          icon.ShowEx(theBonus).SetDescription(theBonus.Description, UIUnifiedIcon.Kth._1);
			}
		}
	}
}
