/*
 * Shows one ConfCost as an icon whose count label compares the owned amount of that cost with
 * cost_count, using the insufficient text when owned is below the requirement and the enough text
 * otherwise; for example, 3 owned of 5 gives insufficient and 5 of 5 gives enough.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUICostDetailIcon : UILayoutViewItem
	{
		public UIUnifiedIcon icon;
		protected override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			ConfCost confCost = d as ConfCost;
			if (confCost != null)
			{
				icon.ShowEx(confCost);
				icon.SetText(UIUnifiedIcon.LabelUsage.Count, GetText(confCost), UIUnifiedIcon.Kth._1);
			}
		}
		private string GetText(ConfCost cost)
		{
			long existCount = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
			if(existCount < cost.cost_count)
			{
				return Locale.L("ui.common.mail.reclaim.cost.insufficient", existCount, cost.cost_count);
			}
			else
			{
				return Locale.L("ui.common.mail.reclaim.cost.enough", existCount, cost.cost_count);
			}

		}
	}
}
