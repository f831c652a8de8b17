/*
 * List cell for FarmAwardsData rewards, where critical rewards show the Custom0 label and a red
 * count instead of a white one.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmAwardsItem : UIListItem
	{
		public UIUnifiedIcon icon;

		public override bool IsRightItemForData(object d)
		{
			return d is FarmAwardsData;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var data = d as FarmAwardsData;
			if (data != null)
			{
				icon.Params.SetShowTip(true);
				icon.ShowEx(data.bonus).SetTextActive(UIUnifiedIcon.LabelUsage.Custom0, data.isCritical).SetTextColor(UIUnifiedIcon.LabelUsage.Count,
						data.isCritical ? Color.red : Color.white);
			}
		}
	}
}
