/*
 * List row for one gift bag content: icon with coloured name and count, plus the item's goods
 * description.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unique;

namespace CALTAVIA.Game
{
	public class GUIChargeGiftBagDetailListItem : UIListItem
	{
		public UIUnifiedIcon icon;
		public UILabel desc;

		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			ConfBonus data = d as ConfBonus;
			icon.Show(data).SetName(data.NameWithColor).SetCount(data.bonus_count);
			string this_desc = Bean<ItemMan>.Instance.GoodsDesc(data.bonus_type, data.bonus_id, data.bonus_count);
			// The description label is hidden when ItemMan returns an empty or null text.
			desc.SetActiveEx(!ExtendedString.IsNullOrEmpty(this_desc));
			desc.SetTextEx(this_desc);
		}
	}
}
