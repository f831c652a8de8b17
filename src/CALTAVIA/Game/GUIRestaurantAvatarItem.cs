/*
 * Drives one restaurant seat button. SetAvatar either shows the seated role's icon and name or
 * clears the seat. RefreshEmptyLabel then sets the text and click action of an empty seat: sit
 * down, or the pool text after today's feast, while the restaurant is waiting, and invite
 * otherwise. The seat's index ties it to its name label in GUIRestaurantNameLabel and to the seat
 * passed to FactionRestaurantMan.Sit.
 */
using UnityEngine;
using CALTAVIA.Unity;
using LANRAREL.Realm;
using Client.Character;

namespace CALTAVIA.Game
{
	public class GUIRestaurantAvatarItem : MonoBehaviour
	{
		const string WAIT_STATUS = "wait";
		const string AVATAR_STATUS = "avatar";
		const string INVITE_STATUS = "invite";

		public int index;

		[SerializeField]
		Collider buttonAdd;
		[SerializeField]
		UIUnifiedIcon iconAvatar;
		[SerializeField]
		UILabel operationLabel;
		[SerializeField]
		UITransformStatus status;
		[SerializeField]
		GUIFactionRestaurantSeatList ownerList;
		GSimpleRoleInfo currentRoleInfo = null;

		/// <summary>
		/// Replaced by RefreshEmptyLabel and cleared when a role is shown, so clicking an occupied
		/// seat does nothing.
		/// </summary>
		public System.Action OnClickEvent { private get; set; }



		void Start ()
		{
			UIEventUtils.OnClick(buttonAdd, OnClick);
			iconAvatar.gameObject.SetActive(true); //setActive(false)在OnDestory时会出错，所以不这样做
		}

		public void OnClick ()
		{
			if (OnClickEvent != null)
				OnClickEvent();
		}

		public void SetAvatar (GSimpleRoleInfo roleInfo)
		{
			if (roleInfo == null)
			{
				ClearAvatar();
			}
			else 
			{
				ShowAvatar(roleInfo);
			}
			RefreshEmptyLabel();
		}

		void ClearAvatar()
		{
			currentRoleInfo = null;

			SetStatus(WAIT_STATUS);
			RefreshEmptyLabel();
			if (GUIRestaurantNameLabel.Instance != null)
			{
				GUIRestaurantNameLabel.Instance.SetName("", index);
			}
		}


		void ShowAvatar (GSimpleRoleInfo roleInfo)
		{
			iconAvatar.Params.HasVipFrame = true;
			iconAvatar.SetSpriteFilterFlag(SpriteType._MainCharacterView_);
			currentRoleInfo = roleInfo;
			SetStatus(AVATAR_STATUS);
			OnClickEvent = null;

			// The local player's seat is drawn from the main hero and the player's own VIP level
			// rather than from the role info.
			if (roleInfo.roleid == Bean<RoleMan>.Instance.RoleId)
			{
				iconAvatar.Params.VipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
				iconAvatar.Show(Bean<HeroMan>.Instance.GetMain()).SetName(Bean<HeroMan>.Instance.GetMain().Name, UIUnifiedIcon.Kth._1);
				if (GUIRestaurantNameLabel.Instance != null)
				{
					GUIRestaurantNameLabel.Instance.SetName(Bean<HeroMan>.Instance.GetMain().Name, index);
				}
			}
			else
			{
				HeroIconViewData roleData = new HeroIconViewData(roleInfo);
				// The role name is run through localization only when the role info flags it as a
				// locale key.
				string name = roleInfo.localename ? Locale.L(roleInfo.rolename) : roleInfo.rolename;

				iconAvatar.Show(roleData).SetName(name, UIUnifiedIcon.Kth._1);
				if (GUIRestaurantNameLabel.Instance != null)
				{
					GUIRestaurantNameLabel.Instance.SetName(name, index);
				}
			}
		}


		/// <summary>
		/// A transition is allowed only from the current status: wait to avatar or invite, avatar
		/// only back to wait, invite to avatar or wait. Any other request is ignored, for example
		/// invite while an avatar is shown. An unknown current status is logged.
		/// </summary>
		void SetStatus (string nextStatus)
		{
			switch (status.CurrentStatus.key)
			{
				case WAIT_STATUS:
					if (nextStatus == AVATAR_STATUS || nextStatus == INVITE_STATUS)
						status.SetStatus(nextStatus);
					break;

				case AVATAR_STATUS:
					if (nextStatus == WAIT_STATUS)
						status.SetStatus(nextStatus);
					break;

				case INVITE_STATUS:
					if (nextStatus == AVATAR_STATUS || nextStatus == WAIT_STATUS)
						status.SetStatus(nextStatus);
					break;

				default:
					Debug.Log(string.Format("ERROR:GUIRestaurantAvatarItem 的状态不包括：{0}", nextStatus));
					break;
			}
		}

		public void RefreshEmptyLabel ()
		{
			var restaurant = Singleton<DataRun>.Instance.factionRestaurant;

			string text = "";
			if (currentRoleInfo == null)
			{
				if (restaurant.isWaiting)
				{
					if (restaurant.HasEatenFeastToday)
						text = Locale.L("ui.faction.restaurant.button.pool");
					else
						text = Locale.L("ui.faction.restaurant.button.sit");

					SetStatus(WAIT_STATUS);
					OnClickEvent = OnSitDownClick;
				}
				else
				{
					text = Locale.L("ui.faction.restaurant.button.invite");
					SetStatus(INVITE_STATUS);
					OnClickEvent = OnInviteClick;
				}
			}
			// An occupied seat keeps the empty text, so its label is blanked.
			operationLabel.text = text;
		}

		void OnSitDownClick ()
		{
			Bean<FactionRestaurantMan>.Instance.Sit(index);
		}

		void OnInviteClick ()
		{
			if (! Bean<FactionRestaurantMan>.Instance.Invite())
			{
				Bean<UIMan>.Instance.NavigateShow(new GUIFloatingMessage.Cmd(Locale.L("ui.restaurant.invite.wait"), GUIFloatingMessage.Cmd.MessageType.Normal));
			}
		}



	}
}
