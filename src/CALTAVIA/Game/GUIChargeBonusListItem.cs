/*
 * List row that shows one ConfBonus from its list data through the bonus icon, with tips on and
 * the bonus count set.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{
	public class GUIChargeBonusListItem : UIListItem
	{
		public UIUnifiedIcon bonus;

		public override void OnItemDataUpdated(int index, object d)
		{
			base.OnItemDataUpdated(index, d);
			ConfBonus data = d as ConfBonus;

			bonus.Params.ShowTip = true;
			bonus.Show(data).SetCount(data.bonus_count);
		}
	}
}
