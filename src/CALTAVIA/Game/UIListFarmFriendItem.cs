/*
 * List cell for a friend in the farm friend list, showing the head icon with a VIP frame, the
 * name, the level and a worm marker. Tapping the visit button or the marker requests that friend's
 * farm detail. On success it closes the friend list and opens the friend's farm.
 */
using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIListFarmFriendItem : UIListItem
	{
		public UIUnifiedIcon icon;
		public GameObject btnVisit;
		public GameObject wormIndicator;

		protected override void OnStart()
		{
			base.OnStart();
			this.btnVisit.OnClick(this.DoVisitFriendClicked);
			this.wormIndicator.OnClick(this.DoVisitFriendClicked);
		}

		private void DoVisitFriendClicked()
		{
			// Expects a bound DataFriend; the assert fires otherwise.
			var friendData = this.DataItem.data as DataFriend;
			Global.Assert(friendData != null, "@coders the farm friend data should not be null,plz check the data");
			Bean<FarmMan>.Instance.GetFriendFarmDetailInfo(friendData.PlayerId, friendData.PlayerName, OnGetSuccess);
		}
		
		private void OnGetSuccess(DataFarmRun.FriendDataDetail data)
		{
			if (data != null)
			{
				var farmFriendListWin = Bean<UIMan>.Instance.GetWindow<GUIFarmFriendListPane>(WindowID.WinFarmFriendList);
				if (farmFriendListWin != null)
				{
					Bean<UIMan>.Instance.NavigateHide(farmFriendListWin.GetCmdID());
				}
				var garden = Bean<UIMan>.Instance.GetWindow<GUIFarmMain>(WindowID.WinFarmMain);
				// Reuses a farm main window that is already showing a friend's farm, switching it
				// to the new friend; otherwise it navigates to a new friend area command.
				if(garden && garden.IsVisible && garden.GetCmdID() == CmdID.CmdFriendFarm)
				{
					garden.SetFriendUuid(data.uuid, data.friendName);
					garden.Refresh();
				}
				else
				{
					var cmd = new GUIFarmMain.CmdFriendArea()
					{
						friendUuid = data.uuid,
						friendName = data.friendName,
					};
					Bean<UIMan>.Instance.NavigateShow(cmd);
				}
				
			}
			else
			{
				// A null result only logs, and the friend list stays open.
				LogMan.Log("retrieve the friend detail false");
			}
		}

		public override bool IsRightItemForData(object d)
		{
			return d is DataFriend;
		}

		public override void OnItemDataUpdated(int i, object d)
		{
			base.OnItemDataUpdated(i, d);
			if (!(d is DataFriend)) return;
			var data = (DataFriend) d;

			var headIconData = new HeroIconViewData(data);
			// Shows the marker only when the friend's farm has at least one worm.
			wormIndicator.SetActiveEx(data.FarmWormCount > 0);
			icon.Params.HasVipFrame = true;
			icon.Params.VipLevel = headIconData.vipLevel;
			icon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(headIconData).SetName(RemotePlayerTool.GetRemoteNameAbbr(data)).SetText(UIUnifiedIcon.LabelUsage.Count, StringConstants.Level + data.Level);
		}
	}
}
