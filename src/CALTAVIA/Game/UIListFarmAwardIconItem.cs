/*
 * List cell showing one farm reward icon, with a marker for rewards that came from friends' help.
 * Tapping such a cell opens the friend help list.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmAwardIconItem : UIListItem
	{
		public UIUnifiedIcon icon;
		public GameObject friendsHelp;

		public class FarmAwardData
		{
			public ConfBonus bonus;
			public bool isFriendsHelp;
			public bool showCount;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			var data = d as FarmAwardData;
			if (data != null)
			{
				if (data.isFriendsHelp)
				{
					friendsHelp.SetActiveEx(true);
					icon.ShowEx(data.bonus);
				}
				else
				{
					friendsHelp.SetActiveEx(false);
					icon.ShowEx(data.bonus);
				}
				// Clears the count label when the data asks to hide it.
				if (!data.showCount)
					icon.SetText(UIUnifiedIcon.LabelUsage.Count, string.Empty);
			}
		}
		public void OnClick()
		{
			if (this.DataItem != null)
			{
				var data = this.DataItem.data as FarmAwardData;
				if (data != null)
				{
					if (data.isFriendsHelp)
					{
						// Acts only while the farm start window is visible, because the help list
						// is filled from that window's cached help infos.
						var garden = Bean<UIMan>.Instance.GetWindow<GUIFarmStart>(WindowID.WinFarmStart);
						if (garden != null && garden.IsVisible)
						{
							var cmd = new GUIFarmFriendHelpList.Cmd();
							cmd.infos = garden.CachedHelpInfos;
							Bean<UIMan>.Instance.NavigateShow(cmd);
						}
					}
				}
			}
		}
	}
}
