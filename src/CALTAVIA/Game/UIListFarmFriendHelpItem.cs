/*
 * List cell that writes one helper line: the friend's name, the fixed help bonus count shared by
 * all entries, and the stamina name.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmFriendHelpItem : UIListItem
	{
		public UILabel text;

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var data = d as DataFarmRun.FriendHelpInfos.HelpInfo;
			if (data != null)
			{
				text.SetTextEx(Locale.L("ui.farm.friend.help.info", data.friendName,
					DataFarmRun.FriendHelpInfos.HelpInfo.HelpBonus.bonus_count, Locale.L("ui.common.bonus.name.stamina")));
			}
		}
	}
}
