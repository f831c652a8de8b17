/*
 * Keeps the client's view of a multiplayer room in step with the server. Create, fast-enter,
 * enter, leave and leader operations go out as network tasks, and their response handlers and the
 * server's room notifications write the results into a shared room cache that OnInit takes from
 * DataRun. Members sit in two lists: resolved entries in items, and entries still waiting for
 * player details in partItems. An entry moves from the second list to the first once its details
 * arrive, either inside the notice itself or through an asynchronous request. UI code listens
 * through the FFAction fields, and a LockUI(true) raised before a request is released by that
 * request's response handler.
 */
using CALTAVIA.Net;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Per-process manager reached through Bean&lt;RoomMan&gt;.Instance. OnInit must run before any
    /// other member, because nearly every method dereferences runCache.
    /// </summary>
    public class RoomMan : Bean<RoomMan>
    {
        /// <summary>
        /// Raised only after the server accepts a leave sent by CommitDuplicateRoomLeave; by then
        /// the local room data has already been cleared.
        /// </summary>
        public FFAction OnDuplicateRoomLeave;
        /// <summary>
        /// Shared room state bound in OnInit. A nonzero roomID means the player is in a room, for
        /// AutoLeave and both leave methods.
        /// </summary>
        private DataRoomItemRun runCache;
        public List<DataRoomItem> inviteTargets = new List<DataRoomItem>();
        public List<DataRoomItem> inviteTargetsAnother = new List<DataRoomItem>();
        public List<long> _invitedFriendUuids = new List<long>();
        /// <summary>
        /// 小队副本弹出来的finishing选项，里面存的都是已经申请加入队伍的好友ID
        /// </summary>
        public List<PlayerId> appliedFriendUuids = new List<PlayerId>();
        /// <summary>
        /// 小队副本弹出来的invite list,里面存的是已经邀请到房间的好友ID
        /// </summary>
        public List<PlayerId> invitedFriendUuids = new List<PlayerId>();
        /// <summary>
        /// Holds -1 while no create or fast-enter chain is running. Otherwise it holds the config
        /// ID (or 0) chosen before entering. Example: creating a Duplicate room with config 1001
        /// stores 1001, and a rejected enter then raises OnDuplicateEnterFailed. A direct
        /// TryRoomEnter call leaves it at -1, so a rejected enter raises only OnRoomEnter(false).
        /// </summary>
        public int waitDuplicateConfigID = -1;
        /// <summary>
        /// The backup fields are copied from each accepted duplicate enter and sit on the manager,
        /// not in runCache. Nothing in this class resets them when the room is left.
        /// </summary>
        public RoomType backupRoomType = RoomType.None;
        public int backupConfigID = 0;
        public int backupActivityID = 0;
        public int backupHardness = 0;
        /// <summary>
        /// Set outside this class and only read here. It decides whether BeExpel raises
        /// OnRoomBeExpel or force-closes the room UI, and whether TryCheckRoomStatusNeedGet asks
        /// the server at all.
        /// </summary>
        public bool IsInRoomUI = false;
        #region 房间ACTION

        public FFAction<bool>   OnRoomEnter;
        public FFAction         OnRoomRefresh;
        public FFAction         OnRoomBeExpel;
        public FFAction         OnRoomLeave;
        public FFAction         OnDuplicateChange;
        public FFAction         OnOperateFail;
        public FFAction         OnStartBattle;
        public FFAction         OnDuplicateEnterFailed;
        /// <summary>
        /// Receives true to block input while a request is in flight and false when its response
        /// arrives. It is raised only through LockUI.
        /// </summary>
        public FFAction<bool>   OnRoomNeedLock;
        /// <summary>
        /// Carries the member and whether that member's troop-changing indicator should be shown.
        /// </summary>
        public FFAction<PlayerId, bool> OnRoomMemberTroopStatus;
        #endregion

        #region Room Interface
        /// <summary>
        /// Shares its response handler with CommitDuplicateRoomCreate, so an accepted creation is
        /// followed straight away by an enter into the new room.
        /// </summary>
        public void CommitActivityThreeRoomCreate(RoomType roomType,int configId,int activityId, int hardness)
        {
            var task = new TaskDuplicateRoomCreate(roomType, configId, activityId, hardness);
            task.OnFinish(OnRecvDuplicateRoomCreate);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// Shares OnRecvDuplicateRoomFastEnter, which enters the room that was found or falls back
        /// to creating one with the activity and hardness echoed by the server.
        /// </summary>
        public void CommitActivityThreeRoomFastEnter(RoomType roomType, int configId, int activityId, int hardness)
        {
            var task = new TaskDuplicateRoomFastEnter(roomType, configId, activityId, hardness);
            task.OnFinish(OnRecvDuplicateRoomFastEnter);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        #region CrystalTransport
        /// <summary>
        /// Refused with an error message while already in a room. It also needs both a crystal
        /// color and a transport position chosen. Otherwise CrystalTransportMan broadcasts the
        /// failure and the server is never contacted.
        /// </summary>
        public void CommitCrystalTransportRoomEnter(long roomID,int dungeonID=0)
        {
            if (!AutoLeave(roomID)) return;
            DataCrystalTransportRun curCrystalTransportData = Singleton<DataRun>.Instance.crystalTransportData;
            if (curCrystalTransportData.crystalColor != RaffleColorType.None && curCrystalTransportData.crystalTransportPosition != CrystalTransportPosition.None)
            {
                var task = new TaskCrystalTransportRoomEnter(roomID);
                task.OnFinish(OnRecvCrystalTransportRoomEnter);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
            else
            {
                Bean<CrystalTransportMan>.Instance.BroadcastEnterFailedEvent();
            }
        }
        /// <summary>
        /// On acceptance this fills the cache like a duplicate enter, but forces configID to 0 and
        /// updates only backupRoomType among the backup fields. No LockUI call happens here,
        /// because the commit never locked.
        /// </summary>
        private void OnRecvCrystalTransportRoomEnter(NetworkTask t)
        {
            var task = t as TaskCrystalTransportRoomEnter;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskCrystalTransportRoomEnter.Result;
                runCache.roomType = res.roomType;
                backupRoomType = res.roomType;
                runCache.roomID = res.roomID;
                runCache.configID = 0;
                // Order matters. ChangeMaster flags the master among entries already in items,
                // RemoveOldRoomItem drops entries missing from the reply, and AddNewRoomItem
                // appends the rest, which keep the server's isMaster flag, then sorts and
                // refreshes.
                ChangeMaster(res.items);
                RemoveOldRoomItem(res.items);
                AddNewRoomItem(res.items);
                if (OnRoomEnter != null)
                {
                    OnRoomEnter(true);
                }
            }
            else
            {
                if (OnRoomEnter != null)
                {
                    OnRoomEnter(false);
                }
            }
        }
        #region CrystalTransport Commit
        /// <summary>
        /// Expels by role ID alone. Unlike CommitDuplicateRoomExpel, no server ID is sent.
        /// </summary>
        public void CommitCrystalTransportRoomExpel(long roleID)
        {
            var task = new TaskCrystalTransportRoomKick(roleID);
            task.OnFinish(OnRecvCrystalTransportRoomExpel);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// An accepted kick reconciles the member list against the returned items. A rejection
        /// raises no event.
        /// </summary>
        private void OnRecvCrystalTransportRoomExpel(NetworkTask t)
        {
            var task = t as TaskCrystalTransportRoomKick;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskCrystalTransportRoomKick.Result;
                ChangeMaster(res.items);
                RemoveOldRoomItem(res.items);
                AddNewRoomItem(res.items);
            }
        }
        /// <summary>
        /// Replaces the whole resolved list with the server's list and leaves partItems untouched.
        /// It then re-flags the master, which may add a chat notice, and refreshes the UI.
        /// </summary>
        public void OnRoomNotify(List<DataRoomItem> list)
        {
            runCache.items.Clear();
            runCache.items.AddRange(list);
            ChangeMaster(list);
            if (OnRoomRefresh != null)
            {
                OnRoomRefresh();
            }
        }
        /// <summary>
        /// Acts only while roomID is nonzero. The task captures the room ID before the cache is
        /// cleared, and with no finish handler the server's answer is never observed.
        /// </summary>
        public void CommitCrystalTransportRoomLeave()
        {
            if (runCache.roomID != 0)
            {
                var task = new TaskCrystalTransportRoomLeave(runCache.roomID);
                runCache.ClearRoomData();
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }
        #endregion
        #endregion
        #region Dungeon
        /// <summary>
        /// 创建并且进入小队副本
        /// </summary>
        /// <param name="configId"></param>
        public void CommitDuplicateRoomCreate(RoomType roomType,int configId)
        {
            var task = new TaskDuplicateRoomCreate(roomType, configId, 0, 0);
            task.OnFinish(OnRecvDuplicateRoomCreate);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// Unlocks first. On acceptance it records waitDuplicateConfigID and enters the new room at
        /// once; that enter locks the UI again.
        /// </summary>
        private void OnRecvDuplicateRoomCreate(NetworkTask t)
        {
            LockUI(false);
            var task = t as TaskDuplicateRoomCreate;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskDuplicateRoomCreate.Result;
                // Example: a Duplicate reply with config 1001 stores 1001, while an ActivityThree
                // reply stores 0, so a later failed enter for ActivityThree does not raise
                // OnDuplicateEnterFailed.
                if (res.roomType == RoomType.Duplicate   || 
                    res.roomType == RoomType.RandomDungeon ||
                    res.roomType == RoomType.ItemMultiBattle ||
                    res.roomType == RoomType.TaskMultiBattle) waitDuplicateConfigID = res.configID;
                else waitDuplicateConfigID = 0;

                // This goes through AutoLeave. If the cache still shows a room, the chain stops
                // with an error message and the UI stays unlocked.
                CommitDuplicateRoomEnter(res.roomID, res.roomType);
            }
            else
            {
                if (OnRoomEnter != null)
                {
                    OnRoomEnter(false);
                }
            }
        }
        #endregion
        #region Fast
        /// <summary>
        /// Asks the server for any joinable room of this type and config; the handler creates one
        /// when none exists.
        /// </summary>
        public void CommitDuplicateRoomFastEnter(RoomType roomType, int configId)
        {
            var task = new TaskDuplicateRoomFastEnter(roomType, configId, 0, 0);
            task.OnFinish(OnRecvDuplicateRoomFastEnter);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// A roomID of 0 in the reply means no joinable room was found, so a new room is created.
        /// Rejected replies and room types not listed only unlock the UI.
        /// </summary>
        private void OnRecvDuplicateRoomFastEnter(NetworkTask t)
        {
            LockUI(false);
            var task = t as TaskDuplicateRoomFastEnter;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskDuplicateRoomFastEnter.Result;
                switch (res.roomType)
                {
                    case RoomType.Duplicate:
                    case RoomType.RandomDungeon:
                    case RoomType.HardDungeonThree:
                        if (res.roomID != 0)
                        {
                            // Only Duplicate records its config ID. RandomDungeon and
                            // HardDungeonThree store 0, so their failed enters skip
                            // OnDuplicateEnterFailed.
                            if (res.roomType == RoomType.Duplicate) waitDuplicateConfigID = res.configID;
                            else waitDuplicateConfigID = 0;
                            CommitDuplicateRoomEnter(res.roomID, res.roomType);
                        }
                        else
                        {
                            // Locks again because the create response handler starts by unlocking.
                            LockUI(true);
                            CommitDuplicateRoomCreate(res.roomType,res.configID);
                        }
                        break;
                    case RoomType.ActivityThree:
                        if (res.roomID != 0)
                        {
                            waitDuplicateConfigID = 0;
                            CommitDuplicateRoomEnter(res.roomID, res.roomType);
                        }
                        else
                        {
                            LockUI(true);
                            // extraValue1 and extraValue2 are passed in the activityId and
                            // hardness positions of the ActivityThree create.
                            CommitActivityThreeRoomCreate(res.roomType, res.configID, res.extraValue1,res.extraValue2);
                        }
                        break;
                }              
            }
        }
        #endregion

        /// <summary>
        /// Joins a team dungeon room from an invite. Nothing happens unless the dungeon ID is
        /// nonzero and the room type is Duplicate.
        /// </summary>
        public void TryRoomEnter_TeamDungeon(long roomID, RoomType roomType,int teamDungeonId)
        {
            if (teamDungeonId != 0)
            {
                if (roomType == RoomType.Duplicate)
                {
                    // NONE and LEVEL share one locked message and DUNGEON has its own. Any other
                    // lock state falls through to the fight power check.
                    switch (Bean<TeamDungeonMan>.Instance.GetTeamDungeonLockState(teamDungeonId))
                    {
                        case TeamDungeonMan.LockType.NONE:
                        case TeamDungeonMan.LockType.LEVEL:
                            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.team.dungeon.invite.dungeon.locked"));
                            return;
                        case TeamDungeonMan.LockType.DUNGEON:
                            Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.team.dungeon.invite.related.dungeon.locked"));
                            return;
                    }

                    // When fight power is not enough, this returns silently; any prompt is up to
                    // TeamDungeonMan.
                    if (!Bean<TeamDungeonMan>.Instance.CheckTeamDungeonEnterFightpowerSatisfied(teamDungeonId))
                        return;

                    CommitDuplicateRoomEnter(roomID, roomType);                   
                }
            }
        }
        /// <summary>
        /// Needs a nonzero dungeon ID and a RandomDungeon room. When the module is still locked,
        /// the module-locked prompt is shown and nothing is sent.
        /// </summary>
        public void TryRoomEnter_RandomDungeon(long roomID, RoomType roomType, int randomDungeonId)
        {
            if (randomDungeonId != 0)
            {
                if (roomType == RoomType.RandomDungeon)
                {
                    if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON))
                    {
                        CommitDuplicateRoomEnter(roomID, roomType);
                    }
                    else
                    {
                        Bean<ModuleMan>.Instance.ShowModuleLockedPrompt(ModuleName.MODULE_NAME_TEAM_RANDOM_DUNGEON);
                    }
                }
            }
        }
        /// <summary>
        /// 进入道具多人副本
        /// </summary>
        /// <param name="roomID"></param>
        /// <param name="roomType"></param>
        /// <param name="itemId"></param>
        public void TryRoomEnter_ItemMultiDungeon(long roomID, RoomType roomType, int itemId)
        {
            if (itemId != 0)
            {
                if (roomType == RoomType.ItemMultiBattle)
                {
                    CommitDuplicateRoomEnter(roomID, roomType);
                }
            }  
        }
        /// <summary>
        /// 任务多人副本房间进入
        /// </summary>
        /// <param name="roomID"></param>
        /// <param name="roomType"></param>
        /// <param name="taskId"></param>
        public void TryRoomEnter_TaskMultiDungeon(long roomID, RoomType roomType, int taskId)
        {
            if (taskId != 0)
            {
                if (roomType == RoomType.TaskMultiBattle)
                {
                    CommitDuplicateRoomEnter(roomID, roomType);
                }
            }
        }
        #region RoomEnter
        /// <summary>
        /// Common enter path for every duplicate-style room. AutoLeave may stop it before the lock;
        /// once locked, OnRecvDuplicateRoomEnter releases it.
        /// </summary>
        public void CommitDuplicateRoomEnter(long roomID,RoomType roomType)
        {
            if(!AutoLeave(roomID))return;
            LockUI(true);
            var task = new TaskDuplicateRoomEnter(roomID);
            task.OnFinish(OnRecvDuplicateRoomEnter);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// 当已经在一个房间的时候不允许进入其他房间
        /// </summary>
        /// <param name="roomID"></param>
        /// <returns></returns>
        private bool AutoLeave(long roomID)
        {            
            if (runCache.roomID != 0)
            {
                Singleton<VirtualUIMan>.Instance.ShowErrorMessage(Locale.L("ui.team.dungeon.room.leave.no.ok"));
                return false;
            }
            return true;
        }
        public void CommitFortuneRoomEnter(long roomID, int dungeonID = 0)
        {
        }
        /// <summary>
        /// 响应进入房间
        /// </summary>
        /// <param name="t"></param>
        private void OnRecvDuplicateRoomEnter(NetworkTask t)
        {           
            LockUI(false);
            var task = t as TaskDuplicateRoomEnter;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskDuplicateRoomEnter.Result;
                runCache.roomType = res.roomType;
                backupRoomType = res.roomType;
                backupConfigID = res.configID;
                backupActivityID = res.activityID;
                backupHardness = res.hardness;
                runCache.roomID = res.roomID;
                runCache.configID = res.configID;
                runCache.activityID = res.activityID;
                runCache.hardness =res.hardness;
                // Only Duplicate rooms push their config into TeamDungeonMan as the selected team
                // dungeon.
                if (res.roomType == RoomType.Duplicate) Bean<TeamDungeonMan>.Instance.SetSelectedTeamdungeon(res.configID);
                ChangeMaster(res.items);
                RemoveOldRoomItem(res.items);
                AddNewRoomItem(res.items);
                if (OnRoomEnter != null)
                {
                    OnRoomEnter(true);
                }
            }
            else
            {
                // Only a chain that stored a positive config ID raises OnDuplicateEnterFailed; 0
                // and -1 skip it.
                if (waitDuplicateConfigID > 0)
                {
                    if (OnDuplicateEnterFailed != null)
                    {
                        OnDuplicateEnterFailed();
                    }
                }
                if (OnRoomEnter != null)
                {
                    OnRoomEnter(false);
                }
            }
            // Reset on both paths so a later unrelated enter does not inherit the value.
            waitDuplicateConfigID = -1;
        }
        #endregion
        #region RoomLeave
        /// <summary>
        /// 提交离开房间消息
        /// </summary>
        public void CommitDuplicateRoomLeave()
        {

            DataDungeon curDungeon = Singleton<DataRun>.Instance.dungeons.curDungeon;
            // && binds tighter than ||, so the leave is sent during a coop boss battle even when
            // roomID is 0, and otherwise whenever roomID is nonzero.
            if (curDungeon != null && DungeonPlayTypeUtility.IsCoopBossBattle(curDungeon.playType) || runCache.roomID != 0)
            {
                // The room ID is read into the task before ClearRoomData runs. Friend lists are
                // also emptied now, so the UI sees no room even if the server later rejects the
                // leave.
                var task = new TaskDuplicateRoomLeave(runCache.roomID);
                runCache.ClearRoomData();
                appliedFriendUuids.Clear();
                invitedFriendUuids.Clear();
                task.OnFinish(OnRecvDuplicateRoomLeave);
                Bean<NetworkMan>.Instance.SyncCommit(task);
            }
        }
        /// <summary>
        /// 响应离开房间
        /// </summary>
        /// <param name="t"></param>
        private void OnRecvDuplicateRoomLeave(NetworkTask t)
        {
            var task = t as TaskDuplicateRoomLeave;
            if (task != null && task.IsAccpeted)
            {
                if (OnDuplicateRoomLeave != null)
                {
                    OnDuplicateRoomLeave();
                }
            }
        }
        #endregion
        #region RoomOperate
        /// <summary>
        /// 队长:请出某人出房间
        /// </summary>
        /// <param name="playerId"></param>
        public void CommitDuplicateRoomExpel(PlayerId playerId)
        {
            var operate = new DataRoomOperate();
            operate.operate = RoomOperateType.Expel;
            operate.parameter1 = playerId.roleId;
            operate.serverId = playerId.serverId;

            string st = string.Format("Commit Expel PlayerId: roleId {0} ServerId {1} ", playerId.roleId, playerId.serverId);
            // Logging follows the same hide_room_notify_log switch that ExpelMember uses.
            if (!Config.teamdungeonconst.hide_room_notify_log) LogMan.Log(st);

            CommitDuplicateRoomOperate(operate);
        }
        /// <summary>
        /// 队长:改变副本id
        /// </summary>
        /// <param name="configID"></param>
        public void CommitDuplicateRoomChangeDuplicate(int configID)
        {
            var operate = new DataRoomOperate();
            operate.operate = RoomOperateType.ChangeDuplicate;
            operate.parameter1 = configID;
            CommitDuplicateRoomOperate(operate);
        }
        /// <summary>
        /// 队长 开始副本
        /// </summary>
        public void CommitDuplicateRoomStartDungeon()
        {
            invitedFriendUuids.Clear();
            appliedFriendUuids.Clear();
            var operate = new DataRoomOperate();
            operate.operate = RoomOperateType.StartDungeon;
            LockUI(true);
            CommitDuplicateRoomOperate(operate);
        }
        /// <summary>
        /// Every leader operation uses this one task type and handler; the reply echoes the
        /// operation so it can be dispatched.
        /// </summary>
        private void CommitDuplicateRoomOperate(DataRoomOperate operate)
        {
            var task = new TaskDuplicateRoomOperate(operate);
            task.OnFinish(OnRecvDuplicateRoomOperate);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Unlocks first, then applies the echoed operation locally. Any rejection, whatever the
        /// operation, raises OnOperateFail.
        /// </summary>
        private void OnRecvDuplicateRoomOperate(NetworkTask t)
        {
            LockUI(false);
            var task = t as TaskDuplicateRoomOperate;
            if (task.IsAccpeted)
            {
                var res = task.GetResult() as TaskDuplicateRoomOperate.Result;
                switch (res.operate.operate)
                {
                    case RoomOperateType.Expel:
                        // The PlayerId is rebuilt from parameter1 and the separate serverId field,
                        // in the same layout used when sending.
                        ExpelMember(new PlayerId(res.operate.parameter1, res.operate.serverId));
                        break;
                    case RoomOperateType.ChangeMaster:
                        ChangeMaster(new PlayerId(res.operate.parameter1, res.operate.serverId));
                        if (OnRoomRefresh != null)
                        {
                            OnRoomRefresh();
                        }
                        break;
                    case RoomOperateType.ChangeDuplicate:
                        // parameter1 is narrowed to int because config IDs are ints.
                        ChangeDuplicate((int)res.operate.parameter1);
                        break;
                    case RoomOperateType.StartDungeon:
                        if (OnStartBattle != null)
                        {
                            OnStartBattle();
                        }
                        break;
                }
            }
            else
            {
                if (OnOperateFail != null)
                {
                    OnOperateFail();
                }
            }
        }
        #endregion
        /// <summary>
        /// Dispatches server-pushed room events. Unknown types are ignored.
        /// </summary>
        public void OnRoomNotify(DataRoomNotify info)
        {
            switch (info.operate)
            {
                case RoomNotifyType.Expel:
                    // When the local player is the one expelled, the whole room is dropped.
                    // Otherwise only that member's entry is removed.
                    if (info.playerId1.IsHostPlayer)
                    {
                        BeExpel();
                    }
                    else
                    {
                        ExpelMember(info.playerId1);
                    }
                    break;
                case RoomNotifyType.RoomDestroy:
                    // Room destruction is handled as an expel of the local player, with the
                    // destroy chat text.
                    BeExpel(true);
                    break;
                case RoomNotifyType.ChangeMaster:
                    ChangeMaster(info.playerId1);
                    if (OnRoomRefresh != null)
                    {
                        OnRoomRefresh();
                    }
                    break;
                case RoomNotifyType.ChangeDuplicate:
                    ChangeDuplicate((int)info.parameter1);
                    break;
                case RoomNotifyType.MemberLeave:        
                    RemoveMember(info.playerId1,info.members);
                    break;
                case RoomNotifyType.MemberEnter:                  
                    AddMember(info.playerId1,info.roleInfo,info.members);
                    break;
                case RoomNotifyType.ChangeTroop:                  
                    SomebodyChangeTroop(info.playerId1, info.roleInfo,info.members);
                    break;
                case RoomNotifyType.ChangeTroopStatus:
                    // Any nonzero parameter2 means the indicator should be shown.
                    SomebodyTroopStatusChanging(info.playerId1, info.parameter2 != 0);
                    break;
            }
        }
        /// <summary>
        /// 收到新玩家信息
        /// </summary>
        /// <param name="info"></param>
        private void OnRecivePlayerDetails(DataRemotePlayerExtendedTroop info)
        {
            int count = runCache.partItems.Count;
            for (int i = 0; i < count; i++)
            {
                var item = runCache.partItems[i];
                if (item.playerId.Equals(info.PlayerId))
                {
                    SetDataRoomItem(ref item, info);
                    runCache.partItems.RemoveAt(i);
                    runCache.items.Add(item);
                    runCache.items.Sort(TitleTool.SortRoomItems);
                    if (Bean<RoomMan>.Instance.IsMaster())
                        Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_enter", new object[] { item.name }));
                    break;
                }
            }
            // The refresh waits until every pending entry is resolved. With two pending members,
            // only the second callback refreshes the UI.
            if (runCache.partItems.Count == 0)
            {
                if (OnRoomRefresh != null)
                {
                    OnRoomRefresh();
                }
            }
        }
        /// <summary>
        /// Same move as OnRecivePlayerDetails, but the details come straight from the notice's
        /// GRoleInfo, so no request is made.
        /// </summary>
        private void OnAddMemberWithPlayerDetails(LANRAREL.Realm.GRoleInfo info)
        {
            int count = runCache.partItems.Count;
            for (int i = 0; i < count; i++)
            {
                var item = runCache.partItems[i];
                // GRoleInfo is not a PlayerId, so role and server IDs are compared field by field.
                if (item.playerId.roleId == info.roleid && item.playerId.serverId == info.serverId)
                {
                    SetDataRoomItem(ref item, info);
                    runCache.partItems.RemoveAt(i);
                    runCache.items.Add(item);
                    runCache.items.Sort(TitleTool.SortRoomItems);
                    if (IsMaster())
                        Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_enter",new object[]{item.name}));
                    break;
                }
            }
            if (runCache.partItems.Count == 0)
            {
                if (OnRoomRefresh != null)
                {
                    OnRoomRefresh();
                }
            }
        }
        private void SomebodyTroopStatusChanging(PlayerId playerId, bool show)
        {
            if (OnRoomMemberTroopStatus != null) {
                OnRoomMemberTroopStatus(playerId, show);
            }
        }
        /// <summary>
        /// Acts only when the notice's role info belongs to the named player; otherwise nothing
        /// changes and no refresh is raised.
        /// </summary>
        private void SomebodyChangeTroop(PlayerId playerId,LANRAREL.Realm.GRoleInfo roleInfo, List<PlayerId> members)
        {
            if (roleInfo != null && roleInfo.roleid == playerId.roleId && roleInfo.serverId == playerId.serverId)
            {
                bool havefound = false;
                var count = runCache.partItems.Count;
                for (int i = 0; i < count; i++)
                {
                    var item = runCache.partItems[i];
                    if (item.playerId == playerId)
                    {
                        havefound = true;
                        // A fresh entry replaces the pending one and is marked non-master, as the
                        // inline note says.
                        DataRoomItem item1 = new DataRoomItem();
                        item1.playerId = playerId;
                        item1.isMaster = false;// master does not change                    
                        SetDataRoomItem(ref item1, roleInfo);
                        runCache.partItems.RemoveAt(i);
                        runCache.items.Add(item1);
                        runCache.items.Sort(TitleTool.SortRoomItems);
                        break;
                    }                   
                }
                if (!havefound)
                {
                    var count2 = runCache.items.Count;
                    // Walks backwards without breaking, so every resolved entry for this player is
                    // updated in place.
                    for (int i = count2 - 1; i > -1; i--)
                    {
                        if (runCache.items[i].playerId == playerId)
                        {
                            var item = runCache.items[i];
                            SetDataRoomItem(ref item, roleInfo);
                        }
                    }    
                }
                // The refresh runs after either branch, even when the player was in neither list.
                if (OnRoomRefresh != null)
                {
                    OnRoomRefresh();
                }
            }            
        }
        /// <summary>
        /// room_notify成员新加入
        /// </summary>
        /// <param name="playerId"></param>
        private void AddMember(PlayerId playerId, LANRAREL.Realm.GRoleInfo roleInfo, List<PlayerId> members)
        {
            DataRoomItem item = new DataRoomItem();
            item.playerId = playerId;
            item.isMaster = false;

            // With no member list, every pending entry is dropped, but resolved entries stay.
            if (members == null || members.Count == 0)
            {
                runCache.partItems.Clear();
            }
            else
            {
                // the latest member list
                RemoveExpiredRoomItemsForRoomNotify(members);
            }
            
            // Added after pruning, so the newcomer cannot be removed by it.
            runCache.partItems.Add(item);
            if (roleInfo != null && roleInfo.roleid == playerId.roleId && roleInfo.serverId == playerId.serverId)
            {
                // Get player details from notice directly
                OnAddMemberWithPlayerDetails(roleInfo);
            }
            else
            {
                // OnRecivePlayerDetails finishes the move once the remote data arrives.
                Bean<RemotePlayerMan>.Instance.RequestExtendedPlayerData(playerId, OnRecivePlayerDetails);
            }
        }
        /// <summary>
        /// room_notify成员离开
        /// </summary>
        /// <param name="playerId"></param>
        private void RemoveMember(PlayerId playerId, List<PlayerId> members)
        {
            int count = runCache.items.Count;
            bool isFound = false;
            for (int i = 0; i < count; i++)
            {
                if (runCache.items[i].playerId == playerId)
                {                    
                    Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_leave",new object[]{runCache.items[i].name}));                    
                    runCache.items.RemoveAt(i);
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                count = runCache.partItems.Count;
                for (int i = 0; i < count; i++)
                {
                    if (runCache.partItems[i].playerId == playerId)
                    {
                        runCache.partItems.RemoveAt(i);
                        break;
                    }
                }
            }
            // A null or empty member list here drops every pending entry and every resolved entry
            // except the local player's.
            RemoveExpiredRoomItemsForRoomNotify(members);
            if (OnRoomRefresh != null)
            {
                OnRoomRefresh();
            }
        }
        /// <summary>
        /// 某些情况下被踢
        /// </summary>
        private void BeExpel(bool isRoomDestroy = false)
        {
            if (IsInRoomUI)
            {            
                if (OnRoomBeExpel != null)
                {
                    OnRoomBeExpel();
                }      
            }else
            {
                Singleton<VirtualUIMan>.Instance.CloseRoomUIByForce();               
            }
            // roomType is read before the cache is cleared below. BossFight rooms post no chat
            // notice, and neither does a player outside the room UI.
            if (runCache.roomType != RoomType.BossFight && Bean<RoomMan>.Instance.IsInRoomUI)
            {
                if (isRoomDestroy) Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_room_destroy"));
                else Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_beexpel"));
            }
            
            runCache.ClearRoomData();
        }
        /// <summary>
        /// 某人被踢
        /// </summary>
        /// <param name="playerId"></param>
        private void ExpelMember(PlayerId playerId)
        {
            string st = string.Format(" Receive Expel PlayerId: roleId {0} ServerId {1} and all runcache items are : ", playerId.roleId, playerId.serverId);
            int count = runCache.items.Count;
            for (int i = 0; i < count; i++)
            {
                st += string.Format(" Index {0} RoleId {1} ServerId {2} ", i, runCache.items[i].playerId.roleId, runCache.items[i].playerId.serverId);
                if (runCache.items[i].playerId == playerId)
                {
                    Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_expel", new object[] { runCache.items[i].name }));
                    runCache.items.RemoveAt(i);
                    break;
                }
            }
            if (!Config.teamdungeonconst.hide_room_notify_log) LogMan.Log(st);
            if (OnRoomRefresh != null)
            {
                OnRoomRefresh();
            }
        }
        /// <summary>
        /// 更换副本
        /// </summary>
        /// <param name="configID"></param>
        private void ChangeDuplicate(int configID)
        {
            string name = string.Empty;
            switch (runCache.roomType)
            {
                case RoomType.Duplicate:
                    ConfTeamDungeon dungeonConf = Config.Get<ConfTeamDungeon>(configID, true);
                    name = dungeonConf.name;
                    Bean<TeamDungeonMan>.Instance.SetSelectedTeamdungeon(configID);
                    break;
                default:
                    LogMan.Error(string.Concat("房间类型", runCache.roomType, "不支持更换副本ID"));
                    return;
            }            
            // The dungeon name from config is a locale key, so it is localized before being placed
            // in the notice.
            Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_dungeon", new object[] { Locale.L(name) }));
            runCache.configID = configID;
            if (OnDuplicateChange != null)
            {
                OnDuplicateChange();
            }
        }
        /// <summary>
        /// Master taken from the last full member list, even when no entry there was flagged as
        /// master.
        /// </summary>
        public PlayerId backupRoomMasterID;

        /// <summary>
        /// Picks the first entry flagged isMaster. If none is flagged, a newly constructed PlayerId
        /// is passed on, and the roleId check in the other overload decides whether anything
        /// changes.
        /// </summary>
        private void ChangeMaster(List<DataRoomItem> items, bool needChatBrordcast = true)
        {
            PlayerId masterPlayerID = new PlayerId();
            int count = items.Count;
            for (int i = 0; i < count; i++)
            {
                if (items[i].isMaster)
                {
                    masterPlayerID = items[i].playerId;
                    break;
                }
            }
            backupRoomMasterID = masterPlayerID;
            ChangeMaster(masterPlayerID, needChatBrordcast);            
        }
        private void ChangeMaster(PlayerId masterPlayerID, bool needChatBrordcast = true)
        {   
            // A non-positive roleId leaves the stored master and every isMaster flag as they were.
            if (masterPlayerID.roleId > 0)
            {                
                runCache.masterPlayerID = masterPlayerID;
                int count = runCache.items.Count;
                for (int i = 0; i < count; i++)
                {
                    if (runCache.items[i].playerId == masterPlayerID)
                    {
                        // The master is re-flagged here, and also any entry whose flag the server
                        // set, while all others are cleared. With needChatBrordcast true, a master
                        // notice is posted each time this runs, even if the master did not change.
                        runCache.items[i].isMaster = true;
                        if (needChatBrordcast)
                            Bean<ChatMan>.Instance.AddPublicChatData(ChatChannel.SYSTEM, EChatDataType.Notice, Locale.L("ui_room_chat_notice_master", new object[] { runCache.items[i].name }));
                    }
                    else
                    {
                        runCache.items[i].isMaster = false;
                    }
                }
            }
        }
        /// <summary>
        /// 依据RoomNotify中的成员列表，来清除不在列表中，但是本地列表中的人（大概是房主同一事件中踢人、加人，移除人）
        /// </summary>
        /// <param name="otherMembers"></param>
        private void RemoveExpiredRoomItemsForRoomNotify(List<PlayerId> otherMembers)
        {
            if (otherMembers != null && otherMembers.Count > 0)
            {
                int iCount = runCache.partItems.Count;
                for (int i = iCount - 1; i >= 0; i--)
                {
                    bool contain = otherMembers.Contains(runCache.partItems[i].playerId);
                    if (!contain)
                    {
                        runCache.partItems.RemoveAt(i);
                    }
                }

                int count = runCache.items.Count;
                for (int i = count - 1; i >= 0; i--)
                {
                    if (runCache.items[i].playerId.IsHostPlayer == false)
                    {
                        bool contain = otherMembers.Contains(runCache.items[i].playerId);
                        if (!contain)
                        {
                            runCache.items.RemoveAt(i);
                        }
                    }
                }
            }
            else
            {
                runCache.partItems.Clear();

                int count = runCache.items.Count;
                for (int i = count - 1; i >= 0; i--)
                {
                    if (runCache.items[i].playerId.IsHostPlayer == false)
                    {
                        runCache.items.RemoveAt(i);
                    }
                }

            }
        }
        /// <summary>
        /// 移除不存在的玩家item
        /// </summary>
        /// <param name="items"></param>
        private void RemoveOldRoomItem(List<DataRoomItem> items)
        {
            int count = runCache.items.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                bool isFound = false;
                foreach (var item in items)
                {
                    if (item.playerId == runCache.items[i].playerId)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    runCache.items.RemoveAt(i);
                }
            }
        }
        /// <summary>
        /// 添加新玩家item
        /// </summary>
        /// <param name="items"></param>
        private void AddNewRoomItem(List<DataRoomItem> items)
        {            
            // Clearing partItems first discards any pending resolution, so the check below always
            // passes and the refresh always fires.
            runCache.partItems.Clear();
            int count = items.Count;
            long roleID = Bean<UserMan>.Instance.GetRoleId();
            for (int i = 0; i < count; i++)
            {
                bool isFound = false;
                foreach (var item in runCache.items)
                {
                    if (item.playerId == items[i].playerId)
                    {
                        isFound = true;
                        break;
                    }
                }
                if (!isFound)
                {
                    // The local player's entry is filled from local role data instead of the
                    // server's copy, so its hero and power match the client.
                    if (items[i].playerId.IsHostPlayer)
                    {
                        var item = items[i];
                        SetDataRoomItem(ref item, Singleton<DataRun>.Instance.role);
                        runCache.items.Add(item);
                    }
                    else
                    {
                        runCache.items.Add(items[i]);
                    }
                }
            }
            runCache.items.Sort(TitleTool.SortRoomItems);
            if (runCache.partItems.Count == 0)
            {
                if (OnRoomRefresh != null)
                {
                    OnRoomRefresh();
                }
            }
        }
        #region SetDataRoomItem
        /// <summary>
        /// Copies remote player data into a room entry. The first hero defaults to the main hero
        /// and is replaced by the hero at troopIndex 1, if one exists.
        /// </summary>
        private void SetDataRoomItem(ref DataRoomItem item, DataRemotePlayerExtendedTroop info)
        {
            item.roleType       = info.RoleType;
            item.level          = info.Level;
            item.fightPower     = info.FightPower;
            item.name           = info.PlayerName;
			item.CareerId  		= info.CareerId;
            item.FaceStyle      = info.FaceId;
            item.HairStyle      = info.HairId;
            item.HairColorID    = info.HairColor;
            item.HeroId         = info.MainHeroId;
            item.TitleId        = info.TitleId;
            item.upStar         = info.UpStar;
            // Example: main hero 300 with a troopIndex 1 hero 412 gives FirstHeroid 412 and that
            // hero's IsMainHero flag and power. With no such hero, FirstHeroid stays 300 and
            // FirstHeroFightPower is not set.
            item.FirstHeroid    = item.HeroId;
            item.IsFirstMainPartner = true;
            if (info.Heroes != null)
            {
                int count = info.Heroes.Length;
                for (int i = 0; i < count; i++)
                {
                    if (info.Heroes[i] != null && info.Heroes[i].troopIndex == 1)
                    {
                        item.FirstHeroid = info.Heroes[i].cfgId;
                        item.IsFirstMainPartner = info.Heroes[i].IsMainHero;
                        item.FirstHeroFightPower = info.Heroes[i].FightPower;
                        item.hero = info.Heroes[i];
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Converts the notice's role info and also stores it in RemotePlayerMan, so later lookups
        /// of that player have the same data.
        /// </summary>
        private void SetDataRoomItem(ref DataRoomItem item, LANRAREL.Realm.GRoleInfo info)
        {
            DataRemotePlayerExtendedTroop extendTroop = NetDataUtil.ToDataRemotePlayerExtendedTroop(info);
            Bean<RemotePlayerMan>.Instance.SetPlayerData(info);
            SetDataRoomItem(ref item, extendTroop);
        }
        /// <summary>
        /// 设置数据
        /// </summary>
        /// <param name="item"></param>
        /// <param name="info"></param>
        private void SetDataRoomItem(ref DataRoomItem item, DataRoleRun info)
        {
            item.level = info.level;
            item.fightPower = Bean<FightPowerMan>.Instance.FightPower;
            item.name = info.name;
			item.CareerId = info.careerId;
            item.FaceStyle = info.face_id;
            item.HairStyle = info.hair_id;
            item.HairColorID = info.hair_color_id;
            item.HeroId = Bean<HeroMan>.Instance.GetMain().cfgId;
            item.TitleId = Bean<TitleMan>.Instance.ShowedTitleId;
            item.FirstHeroid = item.HeroId;
            item.IsFirstMainPartner = true;
            DataHero fightheroData_a = Bean<HeroMan>.Instance.GetTroopInBattleHeroData(BattlePositionType.Attack, 0);
            if (fightheroData_a != null)
            {
                item.FirstHeroid = fightheroData_a.cfgId;
                item.IsFirstMainPartner = fightheroData_a.IsMainHero;
                // Power is read from a stripped copy. If the copy is null, FirstHeroFightPower
                // keeps its earlier value while the hero reference is still updated.
                DataHero copyheroData = DataHero.CopyStripped(fightheroData_a);
                if (copyheroData != null)
                    item.FirstHeroFightPower = copyheroData.FightPower;
                item.hero = fightheroData_a;
            }
        }
        #endregion
        /// <summary>
        /// After a troop switch, the local player's entry is refilled from local data, and the UI
        /// refreshes even when no such entry exists.
        /// </summary>
        private void OnHeroWarTroopSwitch(TaskHeroWarTroopsSwitch.Result parameter)
        {
            var e = runCache.items.GetEnumerator();
            long roleID = Bean<UserMan>.Instance.GetRoleId();
            while (e.MoveNext())
            {
                if (e.Current.playerId.IsHostPlayer)
                {
                    var item = e.Current;
                    SetDataRoomItem(ref item, Singleton<DataRun>.Instance.role);
                    break;
                }
            }
            if (OnRoomRefresh != null)
            {
                OnRoomRefresh();
            }
        }

        /// <summary>
        /// Sent only while online, with no response handler; other members learn of it through the
        /// ChangeTroopStatus notice.
        /// </summary>
        public void SendRoomTroopChangeStatus(bool toShow)
        {
            LANRAREL.Realm.RoomMemberChangingTroopStatus remote = new LANRAREL.Realm.RoomMemberChangingTroopStatus();
            remote.show = toShow;
            Bean<NetworkMan>.Instance.SendIfOnline(remote);
        }
        #region 房间状态同步
        /// <summary>
        /// 提交进入房间状态验证请求
        /// </summary>
        public void TryCheckRoomStatusNeedGet()
        {
            if (!IsInRoomUI) return;
            LockUI(true);
            var task = new TaskRoomStatusGet();
            task.OnFinish(OnRecvRoomStatusGet);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }
        /// <summary>
        /// 响应回调
        /// </summary>
        /// <param name="t"></param>
        private void OnRecvRoomStatusGet(NetworkTask t)
        {
            LockUI(false);
            var task = t as TaskRoomStatusGet;
            if (task.IsAccpeted)
            {                
                var res = task.GetResult() as TaskRoomStatusGet.Result;
                if (res.roomID == 0)
                {
                    if (OnRoomBeExpel != null)
                    {
                        OnRoomBeExpel();
                    }                    
                    runCache.ClearRoomData();
                }
                else
                {
                    if (res.roomID == runCache.roomID)
                    {
                        // 是同一个房间，刷新数据
                        ChangeMaster(res.items, false);
                        RemoveOldRoomItem(res.items);
                        AddNewRoomItem(res.items);
                        if (OnRoomRefresh != null)
                        {
                            OnRoomRefresh();
                        }
                    }
                    else
                    {                       
                        if (OnRoomBeExpel != null)
                        {
                            OnRoomBeExpel();
                        }
                        runCache.ClearRoomData();
                        // Its return value is ignored, so this call does no more than possibly
                        // show AutoLeave's message.
                        AutoLeave(res.roomID);
                    }
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// Binds runCache to the shared room data and registers the background tasks that deliver
        /// room notifications. It also hooks logout, troop switch and reconnect events. Both friend
        /// lists are replaced with new empty lists.
        /// </summary>
        public override void OnInit()
        {
            runCache = Singleton<DataRun>.Instance.roomData;
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCommonRoomNotify>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportRoomNotify>.CreateInstance());
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCrystalTransportTeamBeKick>.CreateInstance());
            Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            Bean<HeroMan>.Instance.OnHeroWarTroopSwitch += OnHeroWarTroopSwitch;
            Bean<SyncLayer>.Instance.OnUserOnline += OnUserOnline;
            appliedFriendUuids = new List<PlayerId>();
            invitedFriendUuids = new List<PlayerId>();
        }   
        /// <summary>
        /// 清理数据
        /// </summary>
        private void RecvRoleLogout()
        {
            runCache.ClearRoomData();
        }
        /// <summary>
        /// Raises OnRoomLeave and empties both friend lists; the room cache itself is not cleared
        /// here.
        /// </summary>
        public void RoomLeave()
        {
            if (OnRoomLeave != null)
            {
                OnRoomLeave();
            }
            invitedFriendUuids.Clear();
            appliedFriendUuids.Clear();
        }
        /// <summary>
        /// Reconnecting re-checks the room status through TryCheckRoomStatusNeedGet.
        /// </summary>
        private void OnUserOnline()
        {
            TryCheckRoomStatusNeedGet();
        }
        /// <summary>
        /// Forwards to OnRoomNeedLock when a listener is attached; otherwise the call does nothing.
        /// </summary>
        public void LockUI(bool doLock)
        {           
            if (OnRoomNeedLock != null) OnRoomNeedLock(doLock);
        }
        #region Quiry
        /// <summary>
        /// True when the stored master ID is the local player, as ChangeMaster last recorded it.
        /// </summary>
        public bool IsMaster()
        {
            return runCache.masterPlayerID.IsHostPlayer;
        }
        /// <summary>
        /// 检查还是否在房间或者战斗状态
        /// </summary>
        /// <returns></returns>
        public bool IsWorking()
        {
            if (runCache.roomType == RoomType.None)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 是否不是自己
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool IsNotSelf(DataRoomItem item)
        {
            if (item.playerId.IsHostPlayer)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 添加已申请的列表
        /// </summary>
        /// <param name="playerIds"></param>
        public void AddAppliedFriendUuids(List<PlayerId> playerIds)
        {
            if (playerIds == null) return;

            foreach (var start in playerIds)
            {
                if (appliedFriendUuids.Contains(start))
                {
                    continue;
                }
                appliedFriendUuids.Add(start);
            }
        }
        public bool IsFriendUuidApplied(PlayerId playerId)
        {
            return appliedFriendUuids.Contains(playerId);
        }
        /// <summary>
        /// Adds the ID only once; repeated invites do not grow the list.
        /// </summary>
        public void AddInvitedFriendUuid(PlayerId playerId)
        {
            if (invitedFriendUuids.Contains(playerId)) return;
            invitedFriendUuids.Add(playerId);
        }
        public bool IsFriendUuidInvited(PlayerId playerId)
        {
            return invitedFriendUuids.Contains(playerId);
        }
        /// <summary>
        /// Looks up the local player's first hero in config and compares its element. A missing
        /// config entry counts as no match.
        /// </summary>
        public bool IsRandomSelfHeroSameAsDungeonElement(HeroElement heroElement)
        {
            int count = runCache.items.Count;
            for (int j = 0; j < count; j++)
            {
                if (runCache.items[j].playerId.IsHostPlayer)
                {
                    var confStyleA = Config.Get<ConfHero>(runCache.items[j].FirstHeroid, false);
                    if (confStyleA != null && confStyleA.hero_element == (int)heroElement)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Same check over every other member; the first match returns true.
        /// </summary>
        public bool IsRandomOtherHeroSameAsDungeonElement(HeroElement heroElement)
        {
            int count = runCache.items.Count;
            for (int j = 0; j < count; j++)
            {
                if (!runCache.items[j].playerId.IsHostPlayer)
                {
                    var confStyleA = Config.Get<ConfHero>(runCache.items[j].FirstHeroid, false);
                    if (confStyleA != null && confStyleA.hero_element == (int)heroElement)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// When the cross-server name is null or empty, the plain name is returned. Otherwise both
        /// parts are combined through the localized full-name format.
        /// </summary>
        public string GetPlayerFullName(string name,int serverId)
        {
            string crossServerName = Bean<EnterMan>.Instance.GetSimpleCrossServerName(serverId);
            return string.IsNullOrEmpty(crossServerName) ? name : Locale.L("ui_room_player_fullname", new object[] { name, crossServerName });
        }
        #endregion
    }
}
