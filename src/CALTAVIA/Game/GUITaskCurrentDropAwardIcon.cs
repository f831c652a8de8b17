/*
 * Draws one bonus of the drop award list: it accepts only ConfBonus data, shows it in the unified
 * icon with tips enabled, and writes bonus_count into the icon's count label.
 */
using System;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;
namespace CALTAVIA.Game
{
	public class GUITaskCurrentDropAwardIcon : UIListItem
	{
		public UIUnifiedIcon itemIcon;
		
		public override bool IsRightItemForData(object d)
		{
			return d is ConfBonus;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			var conf = d as ConfBonus;
			if (conf != null)
			{
				itemIcon.Params.ShowTip = true;
				itemIcon.Show(conf);
				itemIcon.SetText(UIUnifiedIcon.LabelUsage.Count, conf.bonus_count.ToStringEx(), UIUnifiedIcon.Kth._1);
			}
		}
	}
}
