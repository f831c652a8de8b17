/*
 * Sends the local player's multiplayer dungeon actions and relays the server's battle
 * notifications to public callbacks. Battle-critical messages go through SendOrAddToWaitList. That
 * method sends immediately when NetworkMan reports online; otherwise it queues the message in
 * _protocolsWaitingToSend until SendWaitingProtocols flushes it or Clear discards it. Damage
 * records are grouped per player into messages of at most Max_Damage_Count entries, and each
 * message is stamped with the next value of a caller-owned serial counter. Incoming role
 * operations that carry the local player's own ids are logged and dropped before reaching
 * listeners.
 */
using LANRAREL;
using LANRAREL.Realm;
using LANRAREL.IO;
using System.Collections.Generic;
using System;
using LANRAREL.Common;
using Unique;

namespace CALTAVIA
{
    public class BGTaskMultiBattle : BackgroundSingletonTask<BGTaskMultiBattle>
    {
        public Action<MultiBattleDungeonRoleDamageNotify> OnRoleDamageNotify;
        public Action<MultiBattleDungeonRoleOperateNotify> OnRoleOperateNotify;
        public Action<MultiBattleDungeonRoleStatusNotify> OnRoleStatusNotify;
        public Action<MultiBattleDungeonRoleEnterNotifyOther> OnRoleEnterNotifyOther;
        public Action<MultiBattleDungeonRoleEnterNotifySelf> OnRoleEnterNotifySelf;
        public Action<MultiBattleDungeonRoleReliveNotify> OnRoleReliveNotify;
        public Action<MultiBattleDungeonRoleLeaveNotify> OnRoleLeaveNotify;
        public Action<MultiBattleDungeonInfoSync> OnBattleInfoSync;
        public Action<MultiBattleDungeonStart> OnBattleStart;
        public Action<MultiBattleDungeonResult> OnBattleResult;
        public Action<MultiBattleDungeonWorldBossInfoSyncNotify> OnBattleBossInfoSync;
        public Action<WorldBossBattleRewardNotify> OnWorldBossFinished;

        /// <summary>
        /// A player's damage message is sent as soon as it holds this many entries, so no single
        /// message exceeds 100 entries.
        /// </summary>
        const int Max_Damage_Count = 100;

        /// <summary>
        /// Per-player damage messages being filled during one SendRoleDamage call. The dictionary
        /// is emptied at the end of every call, so partial batches never carry over to the next
        /// call.
        /// </summary>
        Dictionary<PlayerId, MultiBattleDungeonRoleDamage> _multiRoleDamages = new Dictionary<PlayerId, MultiBattleDungeonRoleDamage>();
        /// <summary>
        /// Protocols created while NetworkMan reported offline, kept in creation order.
        /// RemoveLeaveStageRoleOperate prunes them, SendWaitingProtocols flushes them and Clear
        /// discards them.
        /// </summary>
        List<Protocol> _protocolsWaitingToSend = new List<Protocol>();
        public void Clear()
        {
            ClearWaitingProtocols();
        }
        private void ClearWaitingProtocols()
        {
            _protocolsWaitingToSend.Clear();
        }
        /// <summary>
        /// While offline this does nothing and the queue is kept for a later call. When online it
        /// sends every queued protocol in order and empties the list afterwards, so the list is not
        /// changed while the loop walks it.
        /// </summary>
        public void SendWaitingProtocols()
        {
            if (Bean<NetworkMan>.Instance.IsOnline)
            {
                for (int i = 0; i < _protocolsWaitingToSend.Count; i++)
                {
                    SendIfOnline(_protocolsWaitingToSend[i]);
                }
                _protocolsWaitingToSend.Clear();
            }
        }

        public bool HaveWaitingProtocols()
        {
            return _protocolsWaitingToSend.Count > 0;
        }
        
        /// <summary>
        /// 战斗准备好的时候通知服务器
        /// </summary>
        /// <param name="roleID"></param>
        public void SendBattleReady(long roleID,int dungeonID)
        {
            // A ready signal created while offline is queued rather than lost, and goes out on the
            // next successful SendWaitingProtocols.
            MultiBattleDungeonRoleReady data = new MultiBattleDungeonRoleReady();
            data.dungeonid = dungeonID;
            data.roleId = roleID;
            SendOrAddToWaitList(data);
        }

        //战斗过程中操作
        /// <summary>
        /// 向战斗中的全体发送释放技能信息
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="casterID"></param>
        /// <param name="skillID"></param>
        /// <param name="targetID"></param>
        /// <param name="dir"></param>
        public void SendRoleCastSkill(PlayerId roleID, PlayerId casterID, int skillID, PlayerId targetID,FFVector3 dir)
        {
            MultiBattleDungeonRoleOperateCastSkill operateCast = new MultiBattleDungeonRoleOperateCastSkill();
            operateCast.casterId = casterID.roleId;
            operateCast.casterServerId = casterID.serverId;
            operateCast.skillId = skillID;
            operateCast.targetId = targetID.roleId;
            operateCast.targetServerId = targetID.serverId;
            // The dir argument is what fills the position field, after ToGPosition conversion.
            operateCast.position = NetDataUtil.ToGPosition(dir);

            MultiBattleDungeonRoleOperate data = new MultiBattleDungeonRoleOperate();
            data.roleId = roleID.roleId;
            // Operation code 0 marks a skill cast; SendRoleSwitchHero uses 1 for a hero switch.
            data.oper = 0;
            data.operDetail = operateCast;

            SendOrAddToWaitList(data);
        }
        /// <summary>
        /// 切换英雄，服务器会发一个MultiBattleDungeonRoleOperateNotify给其他玩家
        /// </summary>
        /// <param name="roleID"></param>
        /// <param name="enterStageHeros"></param>
        /// <param name="leaveStageHeros"></param>
        public void SendRoleSwitchHero(PlayerId roleID,TempList<PlayerId> enterStageHeros, TempList<PlayerId> leaveStageHeros)
        {
            MultiBattleDungeonRoleOperateSwitchHero details = new MultiBattleDungeonRoleOperateSwitchHero();
            // Both hero lists are copied entry by entry from PlayerId into GServerRoleId. An empty
            // list yields an empty field in the message.
            for (int i = 0; i < enterStageHeros.Count; i++)
            {
                var one = new GServerRoleId();
                one.roleId = enterStageHeros[i].roleId;
                one.serverId = enterStageHeros[i].serverId;
                details.enterStageHero.Add(one);
            }
            for (int i = 0; i < leaveStageHeros.Count; i++)
            {
                var one = new GServerRoleId();
                one.roleId = leaveStageHeros[i].roleId;
                one.serverId = leaveStageHeros[i].serverId;
                details.leaveStageHero.Add(one);
            }

            MultiBattleDungeonRoleOperate data = new MultiBattleDungeonRoleOperate();
            data.roleId = roleID.roleId;
            data.oper = 1;
            data.operDetail = details;

            // Queued operations by heroes leaving the stage are dropped first, so a later flush
            // does not replay their stale casts. Removal runs before this switch is queued, so the
            // switch itself is never removed, even if roleID is among the leaving heroes.
            RemoveLeaveStageRoleOperate(leaveStageHeros);
            SendOrAddToWaitList(data);
        }

        public void SendFocusRole(TempList<GServerRoleId> ids)
        {
            MultiBattleDungeonFactionBossFocusRole data = new MultiBattleDungeonFactionBossFocusRole();
            for (int i = 0; i < ids.Count; i++)
            {
                data.roleList.Add(ids[i]);
            }
            // Unlike the battle operations above, focus requests go straight to SendIfOnline and
            // are never queued while offline.
            SendIfOnline(data);
        }

        /// <summary>
        /// The loop walks backwards so that RemoveAt never shifts an entry that is still to be
        /// checked. Only MultiBattleDungeonRoleOperate entries are examined. Each one's roleId is
        /// wrapped in a PlayerId built from that id alone and tested with Contains.
        /// </summary>
        void RemoveLeaveStageRoleOperate(TempList<PlayerId> leaveStageHeros)
        {
            for (int i = _protocolsWaitingToSend.Count - 1; i >= 0; i--)
            {
                Protocol p = _protocolsWaitingToSend[i];
                if (p is MultiBattleDungeonRoleOperate)
                {
                    MultiBattleDungeonRoleOperate roleOperate = p as MultiBattleDungeonRoleOperate;
                    PlayerId playerId = new PlayerId(roleOperate.roleId);
                    if (leaveStageHeros.Contains(playerId))
                    {
                        _protocolsWaitingToSend.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Damages are appended per roleID, and a player's message is sent once it reaches 100
        /// entries; every remaining partial message is sent after the loop. Example: 250 entries
        /// for one player with serial at 5 produce messages of 100, 100 and 50 entries with serials
        /// 6, 7 and 8, leaving the caller's serial at 8.
        /// </summary>
        public void SendRoleDamage(List<DataMultiBattleDamage> damages, ref int serial)
        {
            for (int i = 0; i < damages.Count; i++)
            {
                var one = damages[i];
                // When no open message exists for this player, a new one is created. It is keyed
                // by the full PlayerId, while only roleId goes into the message.
                MultiBattleDungeonRoleDamage roleDamage = _multiRoleDamages.GetEx(one.roleID);
                if (roleDamage == null)
                {
                    roleDamage = new MultiBattleDungeonRoleDamage();
                    roleDamage.roleId = one.roleID.roleId;
                    _multiRoleDamages.Add(one.roleID, roleDamage);
                }

                roleDamage.damgeDetail.Add(one.ToMultiBattleDungeonRoleDamageData());

                //发送
                if (roleDamage.damgeDetail.Count >= Max_Damage_Count)
                {
                    // The prefix increment gives the message the new value and advances the
                    // caller's counter through ref.
                    roleDamage.damageSerial = ++serial;
                    SendOrAddToWaitList(roleDamage);
                    // Removing the full message means this player's next damage in the same call
                    // starts a fresh message.
                    _multiRoleDamages.Remove(one.roleID);
                }
            }

            //全部发光
            foreach (var item in _multiRoleDamages)
            {
                item.Value.damageSerial = ++serial;
                SendOrAddToWaitList(item.Value);
            }

            // Clearing happens after the loop because the dictionary cannot change while it is
            // being enumerated.
            _multiRoleDamages.Clear();

        }

        /// <summary>
        /// Queues only when NetworkMan reports offline; when online the protocol is handed to
        /// SendIfOnline at once.
        /// </summary>
        void SendOrAddToWaitList(Protocol p)
        {
            if (Bean<NetworkMan>.Instance.IsOnline)
            {
                SendIfOnline(p);
            }
            else
            {
                _protocolsWaitingToSend.Add(p);
            }
        }

        public void SendRoleStatus(long roleID, TempList<MarshalData> status)
        {
            MultiBattleDungeonRoleStatus state = new MultiBattleDungeonRoleStatus();
            state.roleId = roleID;
            state.status.AddRange(status);

            // Status updates, like focus requests, are sent directly and never queued while
            // offline.
            SendIfOnline(state);

        }

        ////////////////通知相关///////////

        /// <summary>
        /// 广播战斗中的伤害信息
        /// </summary>
        /// <param name="p"></param>
        void OnMultiBattleDungeonRoleDamageNotify(MultiBattleDungeonRoleDamageNotify p)
        {
            // This and the handlers below forward the notification unchanged, and ignore it when
            // no callback is assigned.
            if (OnRoleDamageNotify != null)
                OnRoleDamageNotify(p);
        }
        /// <summary>
        /// 广播战斗中的操作信息
        /// </summary>
        /// <param name="p"></param>
        void OnMultiBattleDungeonRoleOperateNotify(MultiBattleDungeonRoleOperateNotify p)
        {
            // A notification whose role id and server id both match the local player is logged as
            // an error and dropped. Listeners therefore only receive other players' operations.
            if (p.roleId == Bean<RoleMan>.Instance.RoleId && p.serverId == Bean<ServerMan>.Instance.GetCurrentServerId())
            {
                LogMan.Error("客户端收到了自己的MultiBattleDungeonRoleOperateNotify", p.roleId);
                return;
            }
            if (OnRoleOperateNotify != null)
                OnRoleOperateNotify(p);
        }
        /// <summary>
        /// 广播战斗中的状态信息
        /// </summary>
        /// <param name="p"></param>
        void OnMultiBattleDungeonRoleStatusNotify(MultiBattleDungeonRoleStatusNotify p)
        {
            if (OnRoleStatusNotify != null)
                OnRoleStatusNotify(p);
        }

        void OnMultiBattleDungeonStart(MultiBattleDungeonStart p)
        {
            if (OnBattleStart != null)
                OnBattleStart(p);
        }

        void OnMultiBattleDungeonInfoSync(MultiBattleDungeonInfoSync p)
        {
            if (OnBattleInfoSync != null)
                OnBattleInfoSync(p);
        }
		
		void OnMultiBattleDungeonResult(MultiBattleDungeonResult p)
        {
            if (OnBattleResult != null)
                OnBattleResult(p);

        }


        void OnMultiBattleDungeonRoleEnterNotifyOther(MultiBattleDungeonRoleEnterNotifyOther p)
		{
            if (OnRoleEnterNotifyOther != null)
                OnRoleEnterNotifyOther(p);
        }

        void OnMultiBattleDungeonRoleEnterNotifySelf(MultiBattleDungeonRoleEnterNotifySelf p)
        {
            if (OnRoleEnterNotifySelf != null)
                OnRoleEnterNotifySelf(p);
        }

        void OnMultiBattleDungeonRoleReliveNotify(MultiBattleDungeonRoleReliveNotify p)
        {
            if (OnRoleReliveNotify != null)
                OnRoleReliveNotify(p);
        }

        void OnMultiBattleDungeonRoleLeaveNotify(MultiBattleDungeonRoleLeaveNotify p)
        {
            if (OnRoleLeaveNotify != null)
                OnRoleLeaveNotify(p);
        }

        void OnMultiBattleDungeonWorldBossInfoSyncNotify(MultiBattleDungeonWorldBossInfoSyncNotify p)
        {
            if (OnBattleBossInfoSync != null)
                OnBattleBossInfoSync(p);
        }


        void OnWorldBossBattleRewardNotify(WorldBossBattleRewardNotify p)
        {
            if (OnWorldBossFinished != null)
                OnWorldBossFinished(p);
        }
    } 
}
