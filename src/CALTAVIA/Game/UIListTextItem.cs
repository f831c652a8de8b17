/*
 * List cell that accepts only string data and writes it into its label.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListTextItem : UIListItem
	{
		public UILabel Text;

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			Text.SetTextEx(d);
		}

		public override bool IsRightItemForData(object d)
		{
			return d is string;
		}
	}
}
