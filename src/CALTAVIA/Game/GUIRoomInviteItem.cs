/*
 * Renders one candidate row in the invite list and sends an invite when its button is clicked. The
 * list calls OnItemDataUpdated with a DataRoomItem. The row then shows the name and level (plus
 * the server name for players from another server), the fight power and an icon, and sets the
 * button to invite or already-sent from RoomMan's invited record. A click goes to a static
 * callback shared by all rows, together with an invite type derived from the current room's type.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Client;

namespace CALTAVIA.Game
{
    public class GUIRoomInviteItem : UIListItem
    {
        #region UI
        #region Public
        public UILabel nameLabel;

        public UILabel fightPowerLabel;

        public UIUnifiedIcon icon;

        public BoxCollider inviteBtn;

        public UILabel inviteBtnLabel;
        public UISprite inviteSp;

        /// <summary>
        /// Static, so a single handler serves every row; clicks do nothing while it is null.
        /// </summary>
        public static FFAction<long, int, InviteType, RoomType> OnClickInviteButton;

        #endregion

        #endregion

        #region Private
        private DataRoomItem _data;
        #endregion

        #region Implementation unity call
        void Awake()
        {
            UIEventUtils.OnClick(inviteBtn, OnClickInviteCollider);
        }
        #endregion

        #region UIListItem

        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);

            _data = d as DataRoomItem;
            // A payload that is not a DataRoomItem leaves _data null, which also makes this row's
            // invite button do nothing.
            if (_data == null)
            {
                LogMan.Crash("GUIRoomInviteItem.OnItemDataUpdated called but data == null index is {0}", index);
                return;
            }
            
            string str = "";
            // Players from another server get a title format that adds the short cross-server
            // name.
            if(Bean<ServerMan>.Instance.IsSameServer(_data.playerId))
                str = Locale.L("ui_room_invite_title_master", _data.level.ToString(), _data.name);
            else
                str = Locale.L("ui_room_invite_title_master_server", _data.level.ToString(), _data.name, Bean<EnterMan>.Instance.GetSimpleCrossServerName(_data.playerId.serverId));

            nameLabel.SetTextEx(str);
            fightPowerLabel.SetTextEx(Locale.L("common_fight_power", _data.fightPower));
             
            // Already-invited players get the sent label with inviteSp hidden. The click handler
            // checks whether inviteSp is visible.
            if (Bean<RoomMan>.Instance.IsFriendUuidInvited(_data.playerId))
            {
                inviteSp.SetActiveEx(false);
                inviteBtnLabel.SetTextEx(Locale.L("common_invite_send"));
            }
            else
            {
                inviteBtnLabel.SetTextEx(Locale.L("common_invite"));
                inviteSp.SetActiveEx(true);
            }

            // Copies the appearance fields into a PlayerInfo for the icon, which also gets a VIP
            // frame at the same VIP level.
            Client.PlayerInfo info = new Client.PlayerInfo(_data.playerId);
            info.HeroId = _data.HeroId;
            info.CareerId = _data.CareerId;
            info.VipLevel = _data.viplevel;

            info.FaceStyle = _data.FaceStyle;
            info.HairStyle = _data.HairStyle;
            info.HairColorID = _data.HairColorID;
            info.HeroUpStars = _data.upStar;

            icon.Params.HasVipFrame = true;
            icon.Params.VipLevel = info.VipLevel;
            icon.SetSpriteFilterFlag(SpriteType._MainCharacterView_).Show(info);
        }
        void OnClickInviteCollider()
        {
            // An active inviteSp means this row has no recorded invite yet. The row switches to
            // the sent state before the room type is checked.
            if (OnClickInviteButton != null && _data != null && inviteSp.gameObject.activeSelf)
            {
                inviteSp.SetActiveEx(false);
                inviteBtnLabel.SetTextEx(Locale.L("common_invite_send"));

                var roomRun = Singleton<DataRun>.Instance.roomData;
                var inviteType = InviteType.None;
                // Transport rooms use the transport invite and the listed dungeon and battle rooms
                // use the room invite. All other cases leave the type as None, so no callback is
                // made for them.
                switch (roomRun.roomType)
                {
                    case RoomType.CrystalTransport:
                        inviteType = InviteType.Transport;
                        break;
                    case RoomType.Duplicate:
                    case RoomType.ActivityThree:
                    case RoomType.RandomDungeon:
                    case RoomType.HardDungeonThree:
                    case RoomType.ItemMultiBattle:
                    case RoomType.TaskMultiBattle:
                        inviteType = InviteType.Room;
                        break;
                    case RoomType.FortuneDungeon:
                        break;
                    case RoomType.BossFight:
                        break;
                    case RoomType.RoomTypeMax:
                        break;
                    default:
                        break;
                }
                if (inviteType != InviteType.None)
                    OnClickInviteButton(_data.playerId.roleId, _data.playerId.serverId, inviteType, roomRun.roomType);
            }
        }
        #endregion
    }
}
