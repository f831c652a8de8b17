/*
 * A list cell for a gem that can be picked for strengthening. It shows the gem's icon, a chosen
 * marker, and an indicator that lights when ItemGemMan reports the gem can be strengthened with
 * enough recommended material. Clicks go to the record's onClicked callback with this cell.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class UIGemStrengthenEquipItem : UIListItem
	{
		public class ListItemData
		{
			public DataItemGem gem;
			public Action<UIGemStrengthenEquipItem> onClicked;
			public bool choosed;
		}

		public UnityEngine.GameObject choosed;
		public UnityEngine.GameObject indicator;
		public UIUnifiedIcon icon;

		public override bool IsRightItemForData(object d)
		{
			return d is ListItemData;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			ListItemData o = this.DataItem.data as ListItemData;
			// An entry with no gem leaves the cell's previous display as it was.
			if (o != null && o.gem != null)
			{
				icon.ShowEx(o.gem);
				indicator.SetActiveEx(Bean<ItemGemMan>.Instance.IsGemStrengthenAbleAndRecommandFoodEnough(o.gem));
				choosed.SetActiveEx(o.choosed);
			}
		}

		public void OnClick()
		{
			if (this.DataItem != null)
			{
				ListItemData itemData = this.DataItem.data as ListItemData;
				if (itemData != null && itemData.onClicked != null)
				{
					itemData.onClicked(this);
				}
			}
		}

		/// <summary>
		/// 刷新当前选中宝石能否强化的提示状态
		/// </summary>
		public void RefreshInfos()
		{
			// Unlike OnItemDataUpdated, this leaves the chosen marker untouched and updates only
			// the icon and indicator.
			if (this.DataItem != null)
			{
				ListItemData itemData = this.DataItem.data as ListItemData;
				if (itemData != null && itemData.gem != null)
				{
					icon.ShowEx(itemData.gem);
					indicator.SetActiveEx(Bean<ItemGemMan>.Instance.IsGemStrengthenAbleAndRecommandFoodEnough(itemData.gem));
				}
			}
		}
	}
}
