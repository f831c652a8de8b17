/*
 * Displays one room seat: member name, level, fight power, master tag and title, plus a 2D widget
 * that tracks a scene transform. The owning window calls InitUI once, InitFollow when scene
 * positions are known, ResetItem on each refresh, and LateUpdate every frame to move the widget.
 * ResetItem chooses between the filled and the empty layout, and subclasses can extend both.
 */
using UnityEngine;
using Unique;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIRoomItem : GUIView
    {
        public UILabel nameLabel;
        public UILabel levelLabel;
        public UILabel fightPowerLabel;
        public UILabel masterLabel;

        public Collider button;
        public Transform menuPos;

        public UITransformStatus transStatus;

        public GameObject goTitle;
        public GUITitleModel titleModel = null;
        public Vector3 offset;
        public bool isEditOffset = false;

        /// <summary>
        /// Moves this transform after _target on each LateTick, shifted by offset; InitFollow sets
        /// it up.
        /// </summary>
        private TransformFollower2D follower = new TransformFollower2D();
        private SimpleTransformObject _target = null;
        /// <summary>
        /// Seat data from the last ResetItem, read by ResetItemValue and its overrides; null for an
        /// empty seat.
        /// </summary>
        protected DataRoomItem itemData = null;
        private int position = 0;

        public void InitUI()
        {
            InitUIEvent();

        }

        public void InitFollow(Transform target)
        {
            _target = new SimpleTransformObject(target);
            follower.Init(transform, _target, offset);
        }

        private void InitUIEvent()
        {
            UIEventUtils.OnClick(button, OnClickButton);
        }

        private void OnClickButton()
        {
        }

        private Vector3 PosTo2DPos(Vector3 pos)
        {
            UICamera myUICamera = UICamera.FindCameraForLayer(gameObject.layer);
            if (myUICamera != null)
            {
                Camera cam = myUICamera.GetComponent<Camera>();
                // Converts through the UI camera whose layer matches this object; if none is found
                // the result is Vector3.zero.
                return cam.WorldToScreenPoint(pos);
            }
            return Vector3.zero;
        }

        public void HideMenu()
        {
            Bean<UIMan>.Instance.NavigateHide(Singleton<RoomItemMenu>.Instance.MenuCmd);
            // Because the shared command is cleared after hiding, a second call passes null to
            // NavigateHide.
            Singleton<RoomItemMenu>.Instance.MenuCmd = null;
        }

        public virtual void ResetItem(DataRoomItem item, RoomType rt, int positionType)
        {
            itemData = item;
            position = positionType;
            if (item != null)
            {
                ResetItemValue();
            }
            else
            {
                ResetItemNull();
            }
        }

        protected virtual void ResetItemValue()
        {
            // The status key is the role plus the seat index, such as master0 for the master in
            // seat 0 or member2 for another player in seat 2.
            transStatus.SetStatus(string.Format("{0}{1}", itemData.isMaster ? "master" : "member", position), true, true);
            if (Bean<ServerMan>.Instance.IsSameServer(itemData.playerId))
                nameLabel.SetTextEx(Locale.L("ui_room_name", itemData.name));
            else
                nameLabel.SetTextEx(Locale.L("ui_room_name_server", itemData.name, Bean<EnterMan>.Instance.GetSimpleCrossServerName(itemData.playerId.serverId)));

            // Robot seats get a displayed level no lower than the dungeon's unlock level. If a
            // config lookup fails, the method returns here and leaves level, fight power, master
            // and title as they were.
            if (itemData.roleType == RoleType.Robot)
            {
                DataRoomItemRun roomData = Singleton<DataRun>.Instance.roomData;
                ConfTeamDungeon conf = Config.Get<ConfTeamDungeon>(roomData.configID);
                if (conf == null)
                {
                    LogMan.Error("组队副本id不存在" + roomData.configID);
                    return;
                }

                ConfAccess accessConf = Config.Get_E<ModuleName, ConfAccess>(conf.module);
                if (accessConf == null)
                {
                    LogMan.Error("ModuleName不存在" + conf.module);
                    return;
                }

                if (itemData.level < accessConf.unlock_condition.role_level)
                {
                    int roleLevel = Singleton<DataRun>.Instance.role.level + 5;
                    int minLevel = accessConf.unlock_condition.role_level;
                    // For unlock level 20 and a player at level 30 this calls RandomInt(20, 36).
                    // The result is written back into itemData, so it persists for later resets of
                    // the same item.
                    itemData.level = Rand.RandomInt(minLevel, roleLevel + 1);
                }
            }

            levelLabel.SetTextEx(Locale.L("ui_room_level", itemData.level));
            fightPowerLabel.SetTextEx(Locale.L("ui_room_fight_power", itemData.fightPower));
            masterLabel.SetTextEx(Locale.L("ui_room_master"));
            // A title needs both a title model and a positive TitleId; otherwise the title object
            // is hidden.
            if (titleModel != null && itemData.TitleId > 0)
            {
                titleModel.Show(itemData.TitleId, position);
            }
            else
            {
                goTitle.SetActiveEx(false);
            }
        }

        protected virtual void ResetItemNull()
        {
            // Empty seats always use the member status for their seat index, for example member1.
            transStatus.SetStatus(string.Format("{0}{1}", "member", position), true, true);
            levelLabel.SetTextEx(string.Empty);
            nameLabel.SetTextEx(string.Empty);
            fightPowerLabel.SetTextEx(string.Empty);
            masterLabel.SetTextEx(string.Empty);
            goTitle.SetActiveEx(false);
        }

        public void LateUpdate()
        {
            if (isEditOffset)
            {
                // While isEditOffset is set, the follower is rebuilt every frame, so changes to
                // offset apply at once.
                follower.Init(transform, _target, offset);
            }
            follower.LateTick();
        }
    }
}
