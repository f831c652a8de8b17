/*
 * Shows one hero of another player's troop as an icon and, on click, fetches that player's
 * extended data to open the troop hero view at this hero. Setup must run before a click so
 * playerId and heroId are set. One overload builds a DataHero from simple hero info, the other
 * shows prepared icon data with an explicit uuid, and both clear the icon on null data.
 */
using UnityEngine;
using CALTAVIA.Unity;
using CALTAVIA;

namespace CALTAVIA.Game
{
	public class GUIFriendTroopMemberThumbnail : GUIView 
    {
		[SerializeField]
		private UIUnifiedIcon iconHero;

		[SerializeField]
		private Collider buttonMember;

		private PlayerId playerId;
		private long heroId;
		private int order;

		private void Start()
		{
			buttonMember.OnClick (OnClickButtonMember);
		}

		public void Setup(PlayerId playerId, DataSimpleHeroInfo data, int order)
		{
            this.playerId = playerId;
			this.order = order;

			if (data == null) 
			{
				heroId = 0;
				Clear ();
			} 
			else 
			{
				heroId = data.uuid;

                DataHero tmp = new DataHero();
                tmp.cfgId = data.heroId;
                tmp.uuid = data.uuid;
                tmp.level = data.heroLevel;
                tmp.upStar = data.heroUpStars;
                tmp.augiteId = data.augiteId;

				if (iconHero != null) 
				{
                    iconHero.Params.HasLeader = data.isMainHero;
                    iconHero.Show(tmp)
							.SetCount(data.heroLevel, UIUnifiedIcon.Kth._1);
				}
			}
		}

		public void Setup(PlayerId playerId, HeroIconViewData data, int level, int order, long heroUuid)
		{
            this.playerId = playerId;
			this.order = order;
			this.heroId = heroUuid;

			if (data == null) 
			{
				Clear ();
			} 
			else 
			{
				if (iconHero != null) 
				{
                    iconHero.Params.HasLeader = data.isMain;
                    iconHero.Show(data)
						    .SetCount(level, UIUnifiedIcon.Kth._1);
				}
			}
		}

		public void OnClickButtonMember()
        {
            // A function switch can turn the jump off. Otherwise the inspected player is recorded
            // and OnReceiveExtendedData is passed as the callback for the request.
            if (AppConfig.functionswitchconst.disable_troop_hero_icon_jump) return; 
			Bean<RemotePlayerMan>.Instance.InspectedPlayerId = playerId;
			Bean<RemotePlayerMan>.Instance.RequestExtendedPlayerData(playerId, OnReceiveExtendedData);
		}

		public void OnReceiveExtendedData(DataRemotePlayerExtendedTroop extended)
		{
            RemotePlayerTool.ExtractClientPlayerInfo(extended);

			// Closes both simple player info dialogs before opening the hero view.
			UIMan.Instance.NavigateHide (CmdID.CmdSimplePlayerInfo);
			UIMan.Instance.NavigateHide (CmdID.CmdSimplePlayerInfoInPrivateChat);

			// A negative FindHeroIndex result such as -1 is clamped to 0, so a hero not found in
			// the troop opens at the first hero.
			int searchedIndex = System.Math.Max(0, extended.FindHeroIndex(heroId));
			HeroTool.OpenHeroRemotePlayerTroop(extended, searchedIndex);
		}

		public void Clear()
		{
			if (iconHero != null) {
				iconHero.Clear ();
			}
		}
	}
}
