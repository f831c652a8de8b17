/*
 * Keeps the client side of a server-driven multiplayer dungeon battle in step with the server,
 * including a world boss variant. OnInitImpl hooks background-task notifications, fight start and
 * end, and room leave. _OnStartFightImpl then builds the server-ID-to-character-ID map, the
 * monster damage records and the stage-event subscriptions, and _OnEndFightImpl clears them.
 * Between the two, TickImpl flushes queued local damage, sends role status once per second, judges
 * online state from protocol arrival, and applies server-reported deaths after a delay. In the
 * boss variant, OnRecvWorldBossNotifyImpl buffers notifications until BossFightEnterImpl sees the
 * fight really start; after that, a status machine ticked from TickImpl takes over.
 */
using Client;
using Client.Character;
using Client.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;
using CALTAVIA.Unity;
using LANRAREL;
using LANRAREL.Common;
using LANRAREL.IO;
using LANRAREL.Realm;
using System;
using System.Collections.Generic;
using Unique;
using Unique.Collections;
using Unique.StageUnits;

using Global = CALTAVIA.Global;

namespace CALTAVIA
{
    /// <summary>
    /// Each entry point below is a one-line wrapper that calls its matching delegate field. The
    /// constructor builds every such field around the method of the same name ending in Impl, so
    /// the behaviour lives in the Impl methods and internal calls go through the wrappers.
    /// </summary>
    public class CoopBattleMan : Bean<CoopBattleMan>
    {
        /// <summary>
        /// Identity of the current world boss. uuid is its server ID and characterId its local
        /// character ID, filled in by SpawnNewWorldBossImpl. unitId is the stage unit ID allocated
        /// on each new boss sync, monsterId the template ID from the enter notification, and
        /// monsterLevel the level from the latest sync.
        /// </summary>
        public class CoopBossInfo
        {
            public PlayerId uuid;
            public int characterId;
            public int unitId;
            public int monsterId;
            public int monsterLevel;
        }

        /// <summary>
        /// One row of the boss damage ranking. Rows are built from the enter notification's
        /// allRoleDamage list. Each boss info sync rebuilds them from newActors with damage 0, then
        /// fills damage from damageRank.
        /// </summary>
        private class CoopBossPlayerInfo
        {
            public PlayerId roleId;
            public string roleName;
            public long damage;
        }

        /// <summary>
        /// Damage reported by the server for one monster, split by source. fromHero builds up from
        /// remote players' hits and is drained into the local monster when a shadow's damage event
        /// lands on it. fromMonster holds monster-sourced damage that arrived before the monster
        /// existed locally; it is applied once at spawn.
        /// </summary>
        private class Damage
        {
            public long fromHero;
            public long fromMonster;
        }

        /// <summary>
        /// States of the world boss flow, dispatched by TickBossBattleImpl. STATUS_NONE means no
        /// boss flow is active. The enter notification sets STATUS_ENTER and the real battle start
        /// moves to STATUS_FIGHTING. Host death or a finish notice moves to STATUS_SETTLEMENT, and
        /// WorldBossLeaveImpl moves to STATUS_EXIT. STATUS_WAIT_NEW_BOSS has an empty handler.
        /// </summary>
        private enum BossBattleStatus
        {
            STATUS_ENTER,
            STATUS_FIGHTING,
            STATUS_SETTLEMENT,
            STATUS_WAIT_NEW_BOSS,
            STATUS_EXIT,
            STATUS_NONE,
        }

        /// <summary>
        /// Sent as its integer value in TaskWorldBossGetReward. Dead is used when the host dies.
        /// OnWorldBossBattleFinishedImpl passes the literal 2 to the settlement screen, which is
        /// the value of Finished.
        /// </summary>
        public enum WorldBossSettlementType
        {
            Leave,
            Dead,
            Finished,
        }

        /// <summary>
        /// Each delegate field from here on is built in the constructor around the Impl method with
        /// the same name, and called by the one-line wrapper of that name.
        /// </summary>
        private LuaFixDelegateVoid<MultiBattleDungeonRoleEnterNotifySelf> Fix__OnRoleEnterNotifySelf;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleEnterNotifyOther> Fix__OnRoleEnterNotifyOther;
        private LuaFixDelegateVoid Fix_BossFightEnter;
        private LuaFixDelegateVoid Fix_BossFightFighting;
        private LuaFixDelegateVoid Fix_BossFightSettlement;
        private LuaFixDelegateVoid Fix_BossFightWaitNewBoss;
        private LuaFixDelegateVoid Fix_BossFightExit;
        private LuaFixDelegateVoid<float> Fix_TickBossBattle;
        private LuaFixDelegateVoid<int> Fix_SetCoopBossMaxViewHero;
        private LuaFixDelegateVoid Fix_WorldBossLeave;
        private LuaFixDelegateVoid Fix_CommitMultiBattleDungeonRoleRelive;
        private LuaFixDelegateVoid Fix__CommitFocusPlayer;
        private LuaFixDelegateVoid Fix__InitCoopBossBattle;
        private LuaFixDelegateVoid Fix__SetHeroesInitStatus;
        private LuaFixDelegateVoid<Hero> Fix__InitHeroStatus;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify> Fix__OnRoleReliveNotify;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify> Fix__OnRecvRoleReliveNotify;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify> Fix__OnRoleLeaveNotify;
        private LuaFixDelegateVoid<NetworkTask> Fix__OnRecvMultiBattleDungeonRoleRelive;
        private LuaFixDelegateVoid<FightRoleInfo> Fix__AddToHideQueue;
        private LuaFixDelegateVoid<PlayerId> Fix__RemoveFromHideQueue;
        private LuaFixDelegateVoid<FightRoleInfo> Fix__RoleEnterCallback;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify> Fix__WorldBossRoleLeaveCallback;
        private LuaFixDelegateVoid<PlayerId> Fix__RoleLeaveCallback;
        private LuaFixDelegateVoid<FightRoleInfo> Fix__CreateCoopBossBattlePlayer;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleStatusData> Fix__OnRecvCoopBossRoleStatus;
        private LuaFixDelegate<bool, PlayerId> Fix_IsCoopBossPlayerDead;
        private LuaFixDelegate<bool, PlayerId> Fix_IsCoopBossPlayerOffline;
        private LuaFixDelegateVoid<PlayerId> Fix__OnRoleRelive;
        private LuaFixDelegateVoid<bool> Fix_SetHostDamagable;
        private LuaFixDelegateVoid Fix_SpawnNewWorldBoss;
        private LuaFixDelegateVoid<MultiBattleDungeonWorldBossInfoSyncNotify> Fix_OnReceiveMultiBattleDungeonWorldBossInfoSyncNotify;
        private LuaFixDelegateVoid<WorldBossSettlementType> Fix_CommitWorldBossBattleGetReward;
        private LuaFixDelegateVoid<NetworkTask> Fix_OnWorldBossBattleGetReward;
        private LuaFixDelegateVoid<WorldBossBattleRewardNotify> Fix_OnWorldBossBattleFinished;
        private LuaFixDelegateVoid<int, GCostOrBonusResult, GCostOrBonusResult> Fix_OnWorldBossBattleSettlement;
        private LuaFixDelegateVoid Fix__SendCoopBossRoleStatus;
        private LuaFixDelegateVoid<LANRAREL.IO.Protocol> Fix_OnRecvWorldBossNotify;
        private LuaFixDelegateVoid Fix_OnInit;
        private LuaFixDelegateVoid Fix_OnRoomLeave;
        private LuaFixDelegateVoid Fix_OnUserLoginout;
        private LuaFixDelegateVoid<float> Fix_Tick;
        private LuaFixDelegateVoid Fix_SendDamages;
        private LuaFixDelegateVoid<float> Fix_TickSendRoleStatus;
        private LuaFixDelegateVoid<float> Fix_UpdateNetworkStatus;
        private LuaFixDelegateVoid Fix_DoCoopDungeonLeave;
        private LuaFixDelegateVoid Fix_SendBattleReady;
        private LuaFixDelegateVoid<Client.Character.Character, PlayerId> Fix_AddBattleUnit;
        private LuaFixDelegate<bool, PlayerId> Fix_IsMonster;
        private LuaFixDelegate<long, PlayerId> Fix_GetDamageByRemoteUnit;
        private LuaFixDelegateVoid<PlayerId, long, bool> Fix_SetMonsterDamage;
        private LuaFixDelegateVoid<PlayerId> Fix_ClearDamageByRemoteUnit;
        private LuaFixDelegate<int, PlayerId> Fix_GetCharacterID;
        private LuaFixDelegateVoid Fix_OnStartFight;
        private LuaFixDelegateVoid Fix_OnEndFight;
        private LuaFixDelegateVoid<StageEvent> Fix_OnMonsterDead;
        private LuaFixDelegateVoid<StageEvent> Fix_OnMonsterSpawn;
        private LuaFixDelegateVoid Fix_InitExistHeros;
        private LuaFixDelegateVoid Fix_InitMonsterDamages;
        private LuaFixDelegateVoid<StageEvent> Fix_OnHeroSpawn;
        private LuaFixDelegateVoid<StageEvent> Fix_OnInitBattleUnit;
        private LuaFixDelegateVoid Fix_SendRoleStatus;
        private LuaFixDelegateVoid<StageEvent> Fix_OnCastSkill;
        private LuaFixDelegateVoid<StageEvent> Fix_OnSwitchPartner;
        private LuaFixDelegateVoid<StageEvent> Fix_OnDamage;
        private LuaFixDelegate<bool, int, int, PlayerId> Fix_IsCritialMonster;
        private LuaFixDelegate<bool, NPC> Fix_IsDeadOnServer;
        private LuaFixDelegateVoid<PlayerId> Fix_KillMonster;
        private LuaFixDelegateVoid<StageEvent> Fix_OnHeal;
        private LuaFixDelegateVoid<StageEvent> Fix_OnChangeHP;
        private LuaFixDelegateVoid Fix_SendMultiBattleDungeonLastBattleStatusQuery;
        private LuaFixDelegateVoid Fix_SendWorldBossRoomStatus;
        private LuaFixDelegateVoid<NetworkTask> Fix_RecvWorldBossRoomStatus;
        private LuaFixDelegateVoid<NetworkTask> Fix_OnRecievedMultiBattleDungeonLastBattleStatusQuery;
        private LuaFixDelegateVoid Fix_ProtocalRecieved;
        private LuaFixDelegateVoid<MultiBattleDungeonInfoSync> Fix_OnRecievedBattleInfoSync;
        private LuaFixDelegateVoid<MultiBattleDungeonStart> Fix_OnRecievedBattleStart;
        private LuaFixDelegateVoid<MultiBattleDungeonResult> Fix_OnRecievedBattleResult;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleStatusNotify> Fix_OnRecievedRoleStatus;
        private LuaFixDelegateVoid<bool> Fix_ShowWatingUI;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleStatusNotify> Fix_SaveServerHP;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify> Fix_OnRecvRoleReliveNotify;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify> Fix_OnRecvRoleLeaveNotify;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleDamageNotify> Fix_OnRecievedRoleDamage;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleOperateNotify> Fix_OnRecievedRoleOperate;
        private LuaFixDelegateVoid<PlayerId, MultiBattleDungeonRoleOperateSwitchHero> Fix_RemotePlayerSwitchPartner;
        private LuaFixDelegateVoid<MultiBattleDungeonRoleOperateCastSkill> Fix_RemotePlayerCastSkill;
        private LuaFixDelegate<PlayerId, int> Fix_GetServerID;
        private LuaFixDelegate<PlayerId, int> Fix_GetPlayerRoleID;
        private LuaFixDelegateVoid Fix_ResetPlayerCamp;

        /// <summary>
        /// Dungeon ID from the latest info sync or enter notification. SendBattleReadyImpl uses it,
        /// battle results are asserted against it, and it is reset to 0 when the fight ends.
        /// </summary>
        private int _dungeonID;
        /// <summary>
        /// Seconds accumulated toward the next role status send. It is reset to 0 rather than
        /// reduced by the interval, so any overshoot is dropped.
        /// </summary>
        private float _elaspedTime;
        private const float _sendRoleStatusInterval = 1f;
        /// <summary>
        /// Unit IDs and monster group IDs read from the current stage at fight start.
        /// IsCritialMonsterImpl checks both lists, and both are disposed and set to null when the
        /// fight ends.
        /// </summary>
        private TempList<int> _critialMonster;
        private TempList<int> _critialGroup;
        /// <summary>
        /// Battle ID from the server. After a reconnect, the last-battle-status query asks about
        /// this battle and asserts that the reply matches it.
        /// </summary>
        private long _curBattleID;

        /// <summary>
        /// Together these gate TickImpl: it does nothing outside a coop fight or once the battle
        /// result has been accepted.
        /// </summary>
        private bool _inCoopBattle = false;
        private bool _battleResultRecieved = false;
        /// <summary>
        /// Role info per player. It is filled from the info sync or, in boss mode, only for shown
        /// roles. It is sorted by PlayerId and exposed through RoleInfos.
        /// </summary>
        private System.Collections.Generic.SortedDictionary<PlayerId, FightRoleInfo> _fightRoleInfos = new System.Collections.Generic.SortedDictionary<PlayerId, FightRoleInfo>();
        /// <summary>
        /// Keys come from every loot entry of the current dungeon stage data, so IsMonsterImpl
        /// treats any server ID with an entry as a monster. SetMonsterDamageImpl also adds entries
        /// for unknown IDs, which then count as monsters too.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, Damage> _monsterDamages = new System.Collections.Generic.Dictionary<PlayerId, Damage>();
        /// <summary>
        /// Maps server IDs to local character IDs. _OnInitBattleUnitImpl rebuilds it and
        /// AddBattleUnitImpl extends it; an entry is removed when its local monster dies.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, int> _serverID2CharacterID = new System.Collections.Generic.Dictionary<PlayerId, int>();
        /// <summary>
        /// Damage and heal records produced by stage events during a frame. _SendDamagesImpl sends
        /// them as one batch, disposes each record and clears the list.
        /// </summary>
        private System.Collections.Generic.List<DataMultiBattleDamage> _needSendDamages = new System.Collections.Generic.List<DataMultiBattleDamage>();
        /// <summary>
        /// Units the server has reported dead, mapped to the stage time after which TickImpl forces
        /// their HP to 0. float.MaxValue marks a unit dead with no timed kill; that is still enough
        /// for _IsDeadOnServerImpl to suppress damage reports for it.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, float> _deadUnits = new System.Collections.Generic.Dictionary<PlayerId, float>();
        /// <summary>
        /// Set after a boss-mode status send while the host is dead, so the following sends are
        /// skipped. It is cleared as soon as the host is alive at send time.
        /// </summary>
        private bool _coopBossSentIfDead = false;
        /// <summary>
        /// Serial passed by reference to every damage batch send; reset to 0 at fight start.
        /// </summary>
        private int _damge_serial = 0;
        /// <summary>
        /// Last HP the server reported for each unit. In normal coop it is checked against max HP
        /// when a monster is added. In boss mode it caps the HP of a monster hit by a shadow.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, long> _serverHP = new System.Collections.Generic.Dictionary<PlayerId, long>();
        /// <summary>
        /// True while the last protocol arrived within the drop time. It gates status sends, the
        /// resending of waiting protocols, and hiding the waiting lock.
        /// </summary>
        private bool _isOnLine = false;
        /// <summary>
        /// True when NetworkMan was offline at the previous network check, so a later check can
        /// tell that the connection has just come back.
        /// </summary>
        private bool _isNetDropped = false;
        private bool _isShowWatingUI = false;
        /// <summary>
        /// Waiting lock shown while no protocols arrive. _isShowWatingUI records whether it is
        /// locked, which keeps lock and unlock calls paired.
        /// </summary>
        private UINoBlockWaiting _waitngLock = new UINoBlockWaiting(UIWaitingLock.Reason.CommitImmediate, false, false);
        /// <summary>
        /// Stage time of the last inbound battle protocol, written by _ProtocalRecievedImpl from
        /// every receive handler.
        /// </summary>
        private float _lastRecieveProtocalTime = 0f;
        /// <summary>
        /// Static, so it can be set before any instance exists; the PlayerInSameCamp setter
        /// re-applies camps when it changes.
        /// </summary>
        private static bool _playerInSameCamp = false;

        /// <summary>
        /// Set when the server's boss-finished notice arrives. It suppresses the waiting lock in
        /// boss mode, stops the buffering of boss syncs, and decides how BossFightExitImpl leaves.
        /// </summary>
        private bool isCoopBossBattleFinished = false;

        private BossBattleStatus BattleStatus { get; set; }

        /// <summary>
        /// Upper bound on the number of roles in shows. Each boss enter notification replaces it
        /// with a device-quality value from config.
        /// </summary>
        private int _coopBossMaxViewHero = 10;

        /// <summary>
        /// Set when a damage batch is sent during a boss battle; cleared on boss enter and on host
        /// relive.
        /// </summary>
        private bool worldBossDamaged = false;

        /// <summary>
        /// Builds every delegate field around its Impl method, so the wrappers work right after
        /// construction. No network or event hooks exist until OnInit runs.
        /// </summary>
        public CoopBattleMan()
        {
            Fix_OnInit = new LuaFixDelegateVoid(this, OnInitImpl);
            Fix_OnRoomLeave = new LuaFixDelegateVoid(this, _OnRoomLeaveImpl);
            Fix_OnUserLoginout = new LuaFixDelegateVoid(this, OnUserLoginoutImpl);
            Fix_Tick = new LuaFixDelegateVoid<float>(this, TickImpl);
            Fix_SendDamages = new LuaFixDelegateVoid(this, _SendDamagesImpl);
            Fix_TickSendRoleStatus = new LuaFixDelegateVoid<float>(this, _TickSendRoleStatusImpl);
            Fix_UpdateNetworkStatus = new LuaFixDelegateVoid<float>(this, _UpdateNetworkStatusImpl);
            Fix_DoCoopDungeonLeave = new LuaFixDelegateVoid(this, DoCoopDungeonLeaveImpl);
            Fix_SendBattleReady = new LuaFixDelegateVoid(this, SendBattleReadyImpl);
            Fix_AddBattleUnit = new LuaFixDelegateVoid<Client.Character.Character, PlayerId>(this, AddBattleUnitImpl);
            Fix_IsMonster = new LuaFixDelegate<bool, PlayerId>(this, IsMonsterImpl);
            Fix_GetDamageByRemoteUnit = new LuaFixDelegate<long, PlayerId>(this, GetDamageByRemoteUnitImpl);
            Fix_SetMonsterDamage = new LuaFixDelegateVoid<PlayerId, long, bool>(this, SetMonsterDamageImpl);
            Fix_ClearDamageByRemoteUnit = new LuaFixDelegateVoid<PlayerId>(this, ClearDamageByRemoteUnitImpl);
            Fix_GetCharacterID = new LuaFixDelegate<int, PlayerId>(this, GetCharacterIDImpl);
            Fix_OnStartFight = new LuaFixDelegateVoid(this, _OnStartFightImpl);
            Fix_OnEndFight = new LuaFixDelegateVoid(this, _OnEndFightImpl);
            Fix_OnMonsterDead = new LuaFixDelegateVoid<StageEvent>(this, _OnMonsterDeadImpl);
            Fix_OnMonsterSpawn = new LuaFixDelegateVoid<StageEvent>(this, _OnMonsterSpawnImpl);
            Fix_InitExistHeros = new LuaFixDelegateVoid(this, _InitExistHerosImpl);
            Fix_InitMonsterDamages = new LuaFixDelegateVoid(this, _InitMonsterDamagesImpl);
            Fix_OnHeroSpawn = new LuaFixDelegateVoid<StageEvent>(this, _OnHeroSpawnImpl);
            Fix_OnInitBattleUnit = new LuaFixDelegateVoid<StageEvent>(this, _OnInitBattleUnitImpl);
            Fix_SendRoleStatus = new LuaFixDelegateVoid(this, _SendRoleStatusImpl);
            Fix_OnCastSkill = new LuaFixDelegateVoid<StageEvent>(this, _OnCastSkillImpl);
            Fix_OnSwitchPartner = new LuaFixDelegateVoid<StageEvent>(this, _OnSwitchPartnerImpl);
            Fix_OnDamage = new LuaFixDelegateVoid<StageEvent>(this, _OnDamageImpl);
            Fix_IsCritialMonster = new LuaFixDelegate<bool, int, int, PlayerId>(this, IsCritialMonsterImpl);
            Fix_IsDeadOnServer = new LuaFixDelegate<bool, NPC>(this, _IsDeadOnServerImpl);
            Fix_KillMonster = new LuaFixDelegateVoid<PlayerId>(this, _KillMonsterImpl);
            Fix_OnHeal = new LuaFixDelegateVoid<StageEvent>(this, _OnHealImpl);
            Fix_OnChangeHP = new LuaFixDelegateVoid<StageEvent>(this, _OnChangeHPImpl);
            Fix_SendMultiBattleDungeonLastBattleStatusQuery = new LuaFixDelegateVoid(this, _SendMultiBattleDungeonLastBattleStatusQueryImpl);
            Fix_SendWorldBossRoomStatus = new LuaFixDelegateVoid(this, _SendWorldBossRoomStatusImpl);
            Fix_RecvWorldBossRoomStatus = new LuaFixDelegateVoid<NetworkTask>(this, _RecvWorldBossRoomStatusImpl);
            Fix_OnRecievedMultiBattleDungeonLastBattleStatusQuery = new LuaFixDelegateVoid<NetworkTask>(this, _OnRecievedMultiBattleDungeonLastBattleStatusQueryImpl);
            Fix_ProtocalRecieved = new LuaFixDelegateVoid(this, _ProtocalRecievedImpl);
            Fix_OnRecievedBattleInfoSync = new LuaFixDelegateVoid<MultiBattleDungeonInfoSync>(this, _OnRecievedBattleInfoSyncImpl);
            Fix_OnRecievedBattleStart = new LuaFixDelegateVoid<MultiBattleDungeonStart>(this, _OnRecievedBattleStartImpl);
            Fix_OnRecievedBattleResult = new LuaFixDelegateVoid<MultiBattleDungeonResult>(this, _OnRecievedBattleResultImpl);
            Fix_OnRecievedRoleStatus = new LuaFixDelegateVoid<MultiBattleDungeonRoleStatusNotify>(this, _OnRecievedRoleStatusImpl);
            Fix_ShowWatingUI = new LuaFixDelegateVoid<bool>(this, _ShowWatingUIImpl);
            Fix_SaveServerHP = new LuaFixDelegateVoid<MultiBattleDungeonRoleStatusNotify>(this, _SaveServerHPImpl);
            Fix_OnRecvRoleReliveNotify = new LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify>(this, OnRecvRoleReliveNotifyImpl);
            Fix_OnRecvRoleLeaveNotify = new LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify>(this, OnRecvRoleLeaveNotifyImpl);
            Fix_OnRecievedRoleDamage = new LuaFixDelegateVoid<MultiBattleDungeonRoleDamageNotify>(this, _OnRecievedRoleDamageImpl);
            Fix_OnRecievedRoleOperate = new LuaFixDelegateVoid<MultiBattleDungeonRoleOperateNotify>(this, _OnRecievedRoleOperateImpl);
            Fix_RemotePlayerSwitchPartner = new LuaFixDelegateVoid<PlayerId, MultiBattleDungeonRoleOperateSwitchHero>(this, _RemotePlayerSwitchPartnerImpl);
            Fix_RemotePlayerCastSkill = new LuaFixDelegateVoid<MultiBattleDungeonRoleOperateCastSkill>(this, _RemotePlayerCastSkillImpl);
            Fix_GetServerID = new LuaFixDelegate<PlayerId, int>(this, _GetServerIDImpl);
            Fix_GetPlayerRoleID = new LuaFixDelegate<PlayerId, int>(this, _GetPlayerRoleIDImpl);
            Fix_ResetPlayerCamp = new LuaFixDelegateVoid(this, _ResetPlayerCampImpl);
            Fix__OnRoleEnterNotifySelf = new LuaFixDelegateVoid<MultiBattleDungeonRoleEnterNotifySelf>(this, _OnRoleEnterNotifySelfImpl);
            Fix__OnRoleEnterNotifyOther = new LuaFixDelegateVoid<MultiBattleDungeonRoleEnterNotifyOther>(this, _OnRoleEnterNotifyOtherImpl);
            Fix_BossFightEnter = new LuaFixDelegateVoid(this, BossFightEnterImpl);
            Fix_BossFightFighting = new LuaFixDelegateVoid(this, BossFightFightingImpl);
            Fix_BossFightSettlement = new LuaFixDelegateVoid(this, BossFightSettlementImpl);
            Fix_BossFightWaitNewBoss = new LuaFixDelegateVoid(this, BossFightWaitNewBossImpl);
            Fix_BossFightExit = new LuaFixDelegateVoid(this, BossFightExitImpl);
            Fix_TickBossBattle = new LuaFixDelegateVoid<float>(this, TickBossBattleImpl);
            Fix_SetCoopBossMaxViewHero = new LuaFixDelegateVoid<int>(this, SetCoopBossMaxViewHeroImpl);
            Fix_WorldBossLeave = new LuaFixDelegateVoid(this, WorldBossLeaveImpl);
            Fix_CommitMultiBattleDungeonRoleRelive = new LuaFixDelegateVoid(this, CommitMultiBattleDungeonRoleReliveImpl);
            Fix__CommitFocusPlayer = new LuaFixDelegateVoid(this, _CommitFocusPlayerImpl);
            Fix__InitCoopBossBattle = new LuaFixDelegateVoid(this, _InitCoopBossBattleImpl);
            Fix__SetHeroesInitStatus = new LuaFixDelegateVoid(this, _SetHeroesInitStatusImpl);
            Fix__InitHeroStatus = new LuaFixDelegateVoid<Hero>(this, _InitHeroStatusImpl);
            Fix__OnRoleReliveNotify = new LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify>(this, _OnRoleReliveNotifyImpl);
            Fix__OnRecvRoleReliveNotify = new LuaFixDelegateVoid<MultiBattleDungeonRoleReliveNotify>(this, _OnRecvRoleReliveNotifyImpl);
            Fix__OnRoleLeaveNotify = new LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify>(this, _OnRoleLeaveNotifyImpl);
            Fix__OnRecvMultiBattleDungeonRoleRelive = new LuaFixDelegateVoid<NetworkTask>(this, _OnRecvMultiBattleDungeonRoleReliveImpl);
            Fix__AddToHideQueue = new LuaFixDelegateVoid<FightRoleInfo>(this, _AddToHideQueueImpl);
            Fix__RemoveFromHideQueue = new LuaFixDelegateVoid<PlayerId>(this, _RemoveFromHideQueueImpl);
            Fix__RoleEnterCallback = new LuaFixDelegateVoid<FightRoleInfo>(this, _RoleEnterCallbackImpl);
            Fix__WorldBossRoleLeaveCallback = new LuaFixDelegateVoid<MultiBattleDungeonRoleLeaveNotify>(this, _WorldBossRoleLeaveCallbackImpl);
            Fix__RoleLeaveCallback = new LuaFixDelegateVoid<PlayerId>(this, _RoleLeaveCallbackImpl);
            Fix__CreateCoopBossBattlePlayer = new LuaFixDelegateVoid<FightRoleInfo>(this, _CreateCoopBossBattlePlayerImpl);
            Fix__OnRecvCoopBossRoleStatus = new LuaFixDelegateVoid<MultiBattleDungeonRoleStatusData>(this, _OnRecvCoopBossRoleStatusImpl);
            Fix_IsCoopBossPlayerDead = new LuaFixDelegate<bool, PlayerId>(this, IsCoopBossPlayerDeadImpl);
            Fix_IsCoopBossPlayerOffline = new LuaFixDelegate<bool, PlayerId>(this, IsCoopBossPlayerOfflineImpl);
            Fix__OnRoleRelive = new LuaFixDelegateVoid<PlayerId>(this, _OnRoleReliveImpl);
            Fix_SetHostDamagable = new LuaFixDelegateVoid<bool>(this, SetHostDamagableImpl);
            Fix_SpawnNewWorldBoss = new LuaFixDelegateVoid(this, SpawnNewWorldBossImpl);
            Fix_OnReceiveMultiBattleDungeonWorldBossInfoSyncNotify = new LuaFixDelegateVoid<MultiBattleDungeonWorldBossInfoSyncNotify>(this, OnReceiveMultiBattleDungeonWorldBossInfoSyncNotifyImpl);
            Fix_CommitWorldBossBattleGetReward = new LuaFixDelegateVoid<WorldBossSettlementType>(this, CommitWorldBossBattleGetRewardImpl);
            Fix_OnWorldBossBattleGetReward = new LuaFixDelegateVoid<NetworkTask>(this, OnWorldBossBattleGetRewardImpl);
            Fix_OnWorldBossBattleFinished = new LuaFixDelegateVoid<WorldBossBattleRewardNotify>(this, OnWorldBossBattleFinishedImpl);
            Fix_OnWorldBossBattleSettlement = new LuaFixDelegateVoid<int, GCostOrBonusResult, GCostOrBonusResult>(this, OnWorldBossBattleSettlementImpl);
            Fix__SendCoopBossRoleStatus = new LuaFixDelegateVoid(this, _SendCoopBossRoleStatusImpl);
            Fix_OnRecvWorldBossNotify = new LuaFixDelegateVoid<LANRAREL.IO.Protocol>(this, OnRecvWorldBossNotifyImpl);
            BattleStatus = BossBattleStatus.STATUS_NONE;
        }

        /// <summary>
        /// Calls OnInitImpl directly, unlike the other entry points, which go through their
        /// delegate field.
        /// </summary>
        public override void OnInit()
        {
            OnInitImpl();
        }

        private void _OnRoomLeave() { Fix_OnRoomLeave.Call(); }
        public void OnUserLoginout() { Fix_OnUserLoginout.Call(); }
        public void Tick(float deltaTime) { Fix_Tick.Call(deltaTime); }
        private void _SendDamages() { Fix_SendDamages.Call(); }
        private void _TickSendRoleStatus(float deltaTime) { Fix_TickSendRoleStatus.Call(deltaTime); }
        private void _UpdateNetworkStatus(float deltaTime) { Fix_UpdateNetworkStatus.Call(deltaTime); }
        public void DoCoopDungeonLeave() { Fix_DoCoopDungeonLeave.Call(); }
        public void SendBattleReady() { Fix_SendBattleReady.Call(); }
        public void AddBattleUnit(Client.Character.Character character, PlayerId serverID) { Fix_AddBattleUnit.Call(character, serverID); }
        private bool IsMonster(PlayerId serverID) { return Fix_IsMonster.Call(serverID); }
        private long GetDamageByRemoteUnit(PlayerId serverID) { return Fix_GetDamageByRemoteUnit.Call(serverID); }
        private void SetMonsterDamage(PlayerId monsterServerID, long damage, bool fromHero) { Fix_SetMonsterDamage.Call(monsterServerID, damage, fromHero); }
        public void ClearDamageByRemoteUnit(PlayerId serverID) { Fix_ClearDamageByRemoteUnit.Call(serverID); }
        public int GetCharacterID(PlayerId serverID) { return Fix_GetCharacterID.Call(serverID); }
        private void _OnStartFight() { Fix_OnStartFight.Call(); }
        private void _OnEndFight() { Fix_OnEndFight.Call(); }
        private void _OnMonsterDead(StageEvent stageEvent) { Fix_OnMonsterDead.Call(stageEvent); }
        private void _OnMonsterSpawn(StageEvent stageEvent) { Fix_OnMonsterSpawn.Call(stageEvent); }
        private void _InitExistHeros() { Fix_InitExistHeros.Call(); }
        private void _InitMonsterDamages() { Fix_InitMonsterDamages.Call(); }
        private void _OnHeroSpawn(StageEvent stageEvent) { Fix_OnHeroSpawn.Call(stageEvent); }
        private void _OnInitBattleUnit(StageEvent stageEvent) { Fix_OnInitBattleUnit.Call(stageEvent); }
        private void _SendRoleStatus() { Fix_SendRoleStatus.Call(); }
        private void _OnCastSkill(StageEvent stageEvent) { Fix_OnCastSkill.Call(stageEvent); }
        private void _OnSwitchPartner(StageEvent stageEvent) { Fix_OnSwitchPartner.Call(stageEvent); }
        private void _OnDamage(StageEvent stageEvent) { Fix_OnDamage.Call(stageEvent); }
        private bool IsCritialMonster(int unitID, int group, PlayerId serverId) { return Fix_IsCritialMonster.Call(unitID, group, serverId); }
        private bool _IsDeadOnServer(NPC monster) { return Fix_IsDeadOnServer.Call(monster); }
        private void _KillMonster(PlayerId serverID) { Fix_KillMonster.Call(serverID); }
        private void _OnHeal(StageEvent stageEvent) { Fix_OnHeal.Call(stageEvent); }
        private void _OnChangeHP(StageEvent stageEvent) { Fix_OnChangeHP.Call(stageEvent); }
        private void _SendMultiBattleDungeonLastBattleStatusQuery() { Fix_SendMultiBattleDungeonLastBattleStatusQuery.Call(); }
        private void _SendWorldBossRoomStatus() { Fix_SendWorldBossRoomStatus.Call(); }
        private void _RecvWorldBossRoomStatus(NetworkTask t) { Fix_RecvWorldBossRoomStatus.Call(t); }
        private void _OnRecievedMultiBattleDungeonLastBattleStatusQuery(NetworkTask t) { Fix_OnRecievedMultiBattleDungeonLastBattleStatusQuery.Call(t); }
        private void _ProtocalRecieved() { Fix_ProtocalRecieved.Call(); }
        private void _OnRecievedBattleInfoSync(MultiBattleDungeonInfoSync p) { Fix_OnRecievedBattleInfoSync.Call(p); }
        private void _OnRecievedBattleStart(MultiBattleDungeonStart p) { Fix_OnRecievedBattleStart.Call(p); }
        private void _OnRecievedBattleResult(MultiBattleDungeonResult p) { Fix_OnRecievedBattleResult.Call(p); }
        private void _OnRecievedRoleStatus(MultiBattleDungeonRoleStatusNotify p) { Fix_OnRecievedRoleStatus.Call(p); }
        private void _ShowWatingUI(bool show) { Fix_ShowWatingUI.Call(show); }
        private void _SaveServerHP(MultiBattleDungeonRoleStatusNotify p) { Fix_SaveServerHP.Call(p); }
        private void OnRecvRoleReliveNotify(MultiBattleDungeonRoleReliveNotify p) { Fix_OnRecvRoleReliveNotify.Call(p); }
        private void OnRecvRoleLeaveNotify(MultiBattleDungeonRoleLeaveNotify p) { Fix_OnRecvRoleLeaveNotify.Call(p); }
        private void _OnRecievedRoleDamage(MultiBattleDungeonRoleDamageNotify p) { Fix_OnRecievedRoleDamage.Call(p); }
        private void _OnRecievedRoleOperate(MultiBattleDungeonRoleOperateNotify p) { Fix_OnRecievedRoleOperate.Call(p); }
        private void _RemotePlayerSwitchPartner(PlayerId roleID, MultiBattleDungeonRoleOperateSwitchHero detail) { Fix_RemotePlayerSwitchPartner.Call(roleID, detail); }
        private void _RemotePlayerCastSkill(MultiBattleDungeonRoleOperateCastSkill detail) { Fix_RemotePlayerCastSkill.Call(detail); }
        private PlayerId _GetServerID(int characterID) { return Fix_GetServerID.Call(characterID); }
        private PlayerId _GetPlayerRoleID(int characterID) { return Fix_GetPlayerRoleID.Call(characterID); }
        private void _ResetPlayerCamp() { Fix_ResetPlayerCamp.Call(); }

        private void _OnRoleEnterNotifySelf(MultiBattleDungeonRoleEnterNotifySelf p) { Fix__OnRoleEnterNotifySelf.Call(p); }
        private void _OnRoleEnterNotifyOther(MultiBattleDungeonRoleEnterNotifyOther p) { Fix__OnRoleEnterNotifyOther.Call(p); }
        private void BossFightEnter() { Fix_BossFightEnter.Call(); }
        private void BossFightFighting() { Fix_BossFightFighting.Call(); }
        private void BossFightSettlement() { Fix_BossFightSettlement.Call(); }
        private void BossFightWaitNewBoss() { Fix_BossFightWaitNewBoss.Call(); }
        private void BossFightExit() { Fix_BossFightExit.Call(); }
        private void TickBossBattle(float deltaTime) { Fix_TickBossBattle.Call(deltaTime); }
        public void SetCoopBossMaxViewHero(int count) { Fix_SetCoopBossMaxViewHero.Call(count); }
        public void WorldBossLeave() { Fix_WorldBossLeave.Call(); }
        public void CommitMultiBattleDungeonRoleRelive() { Fix_CommitMultiBattleDungeonRoleRelive.Call(); }
        private void _CommitFocusPlayer() { Fix__CommitFocusPlayer.Call(); }
        private void _InitCoopBossBattle() { Fix__InitCoopBossBattle.Call(); }
        private void _SetHeroesInitStatus() { Fix__SetHeroesInitStatus.Call(); }
        private void _InitHeroStatus(Hero hero) { Fix__InitHeroStatus.Call(hero); }
        private void _OnRoleReliveNotify(MultiBattleDungeonRoleReliveNotify p) { Fix__OnRoleReliveNotify.Call(p); }
        private void _OnRecvRoleReliveNotify(MultiBattleDungeonRoleReliveNotify p) { Fix__OnRecvRoleReliveNotify.Call(p); }
        private void _OnRoleLeaveNotify(MultiBattleDungeonRoleLeaveNotify p) { Fix__OnRoleLeaveNotify.Call(p); }
        private void _OnRecvMultiBattleDungeonRoleRelive(NetworkTask t) { Fix__OnRecvMultiBattleDungeonRoleRelive.Call(t); }
        private void _AddToHideQueue(FightRoleInfo roleInfo) { Fix__AddToHideQueue.Call(roleInfo); }
        private void _RemoveFromHideQueue(PlayerId roleId) { Fix__RemoveFromHideQueue.Call(roleId); }
        private void _RoleEnterCallback(FightRoleInfo roleInfo) { Fix__RoleEnterCallback.Call(roleInfo); }
        private void _WorldBossRoleLeaveCallback(MultiBattleDungeonRoleLeaveNotify p) { Fix__WorldBossRoleLeaveCallback.Call(p); }
        private void _RoleLeaveCallback(PlayerId roleId) { Fix__RoleLeaveCallback.Call(roleId); }
        private void _CreateCoopBossBattlePlayer(FightRoleInfo roleInfo) { Fix__CreateCoopBossBattlePlayer.Call(roleInfo); }
        private void _OnRecvCoopBossRoleStatus(MultiBattleDungeonRoleStatusData status) { Fix__OnRecvCoopBossRoleStatus.Call(status); }
        public bool IsCoopBossPlayerDead(PlayerId roleId) { return Fix_IsCoopBossPlayerDead.Call(roleId); }
        public bool IsCoopBossPlayerOffline(PlayerId roleId) { return Fix_IsCoopBossPlayerOffline.Call(roleId); }
        private void _OnRoleRelive(PlayerId roleId) { Fix__OnRoleRelive.Call(roleId); }
        private void SetHostDamagable(bool damagable) { Fix_SetHostDamagable.Call(damagable); }
        public void SpawnNewWorldBoss() { Fix_SpawnNewWorldBoss.Call(); }
        private void OnReceiveMultiBattleDungeonWorldBossInfoSyncNotify(MultiBattleDungeonWorldBossInfoSyncNotify p) { Fix_OnReceiveMultiBattleDungeonWorldBossInfoSyncNotify.Call(p); }
        public void CommitWorldBossBattleGetReward(WorldBossSettlementType reason) { Fix_CommitWorldBossBattleGetReward.Call(reason); }
        private void OnWorldBossBattleGetReward(NetworkTask t) { Fix_OnWorldBossBattleGetReward.Call(t); }
        private void OnWorldBossBattleFinished(WorldBossBattleRewardNotify p) { Fix_OnWorldBossBattleFinished.Call(p); }
        private void OnWorldBossBattleSettlement(int reason, GCostOrBonusResult basic, GCostOrBonusResult shot) { Fix_OnWorldBossBattleSettlement.Call(reason, basic, shot); }
        private void _SendCoopBossRoleStatus() { Fix__SendCoopBossRoleStatus.Call(); }
        private void OnRecvWorldBossNotify(LANRAREL.IO.Protocol p) { Fix_OnRecvWorldBossNotify.Call(p); }

        public void OnInitImpl()
        {
            // Creates and registers the multi-battle background task first; the handlers below
            // attach to its singleton Instance.
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskMultiBattle>.CreateInstance());

            //注册从BGTask Get结果
            var bg = BackgroundSingletonTask<BGTaskMultiBattle>.Instance;
            // Plain coop notifications go to their own handlers. Enter-self, enter-other, boss
            // info sync and boss-finished all go to OnRecvWorldBossNotifyImpl, which picks the
            // action by protocol type and BattleStatus. Relive and leave go to handlers that
            // branch on whether the stage is a boss battle.
            bg.OnBattleInfoSync             += _OnRecievedBattleInfoSync;
            bg.OnBattleStart                += _OnRecievedBattleStart;
            bg.OnBattleResult               += _OnRecievedBattleResult;
            bg.OnRoleDamageNotify           += _OnRecievedRoleDamage;
            bg.OnRoleOperateNotify          += _OnRecievedRoleOperate;
            bg.OnRoleStatusNotify           += _OnRecievedRoleStatus;
            bg.OnRoleEnterNotifyOther       += OnRecvWorldBossNotify;
            bg.OnRoleEnterNotifySelf        += OnRecvWorldBossNotify;
            bg.OnRoleReliveNotify           += OnRecvRoleReliveNotify;
            bg.OnRoleLeaveNotify            += OnRecvRoleLeaveNotify;
            bg.OnBattleBossInfoSync         += OnRecvWorldBossNotify;
            bg.OnWorldBossFinished          += OnRecvWorldBossNotify;

            // Fight start and end bound the per-battle state: subscriptions, maps and caches exist
            // only between these two events.
            Bean<UnityFightMan>.Instance.OnStartFight += _OnStartFight;
            Bean<UnityFightMan>.Instance.OnEndFight += _OnEndFight;

            Bean<RoomMan>.Instance.OnDuplicateRoomLeave += _OnRoomLeave;
        }

        /// <summary>
        /// Leaves the coop boss dungeon only when the game FSM is loading a battle, in battle, or
        /// about to enter a stage; in any other state this does nothing. The waiting lock is
        /// released first, although _ShowWatingUIImpl only unlocks while online.
        /// </summary>
        void _OnRoomLeaveImpl()
        {
            GameFSMStateType fsmState = Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState();
            if (fsmState == GameFSMStateType.LoadingBattle || fsmState == GameFSMStateType.Battle || fsmState == GameFSMStateType.PreEnterStage)
            {
                _ShowWatingUI(false);
                Bean<DungeonMan>.Instance.LeaveCoopBossDungeon();
            }

        }

        /// <summary>
        /// Resetting to STATUS_NONE stops TickBossBattleImpl from running any boss step after
        /// logout.
        /// </summary>
        public void OnUserLoginoutImpl()
        {
            BattleStatus = BossBattleStatus.STATUS_NONE;
        }

        /// <summary>
        /// Order per frame: flush queued damage, send role status if online, update online state,
        /// apply timed deaths, step the boss flow, then refresh host damagability. Nothing runs
        /// outside a coop fight or after the result has been accepted.
        /// </summary>
        public void TickImpl(float deltaTime)
        {
            if (!_inCoopBattle || _battleResultRecieved) 
                return;

            //发送死亡与伤害信息
            _SendDamages();


            //发送角色状态
            if(_isOnLine)
                _TickSendRoleStatus(deltaTime);

            //更新服务器连接状态
            _UpdateNetworkStatus(deltaTime);

            // Entries are not removed here. Once a deadline has passed, _KillMonsterImpl sets HP
            // to 0 again on every later tick; float.MaxValue deadlines never pass.
            var deadUnits = _deadUnits.GetEnumerator();
            float t = StageManager.Instance.time;
            while(deadUnits.MoveNext())
            {
                if (t > deadUnits.Current.Value)
                {
                    _KillMonster(deadUnits.Current.Key);
                }
            }

            if (StageManager.Instance.IsCoopBossBattle())
            {
                TickBossBattle(deltaTime);
            }

            // The host's heroes stay not damagable until notDamagableTimer exceeds, then become
            // damagable. Triple-room and boss fight starts redefine the timer and force it
            // exceeded, and host relive resets it.
            notDamagableTimer.Increase(deltaTime);
            SetHostDamagable(notDamagableTimer.IsExceed());
        }

        private void _SendDamagesImpl()
        {
            // An empty queue sends nothing, so the serial only advances for real batches. In a
            // boss battle, any batch sent marks worldBossDamaged.
            if (_needSendDamages.Count > 0)
            {
                if (StageManager.Instance.IsCoopBossBattle())
                {
                    worldBossDamaged = true;
                }

                // The serial is passed by reference so the background task can advance it. The
                // records are disposed only after the send call returns.
                BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendRoleDamage(_needSendDamages, ref _damge_serial);

                _needSendDamages.ForEach(element => element.Dispose());
                _needSendDamages.Clear();
            }
        }

        private void _TickSendRoleStatusImpl(float deltaTime)
        {
            _elaspedTime += deltaTime;

            // Example: with 0.6 s frames the total reaches 1.2 s on the second frame, which is
            // above the 1 s interval, so a status is sent and the total restarts at 0. Boss
            // battles send only the host's status; other coop battles send every local player's.
            if (_elaspedTime > _sendRoleStatusInterval)
            {
                if (StageManager.Instance.IsCoopBossBattle())
                    _SendCoopBossRoleStatus();
                else
                    _SendRoleStatus();
                _elaspedTime = 0;
            }
        }
  

        /// <summary>
        /// Online state comes from protocol arrival, not from the connection. The client counts as
        /// online if the last protocol arrived within dropTime, which is 2 s unless coop battle
        /// config supplies dropped_wait_time. Example: last protocol at 10.0, now 12.5, dropTime 2
        /// gives offline.
        /// </summary>
        private void _UpdateNetworkStatusImpl(float deltaTime)
        {
            bool oldOnLine = _isOnLine;
            float dropTime = 2.0f;
            if(Config.coopbattleconst != null)
            {
                dropTime = Config.coopbattleconst.dropped_wait_time;
            }
            if (StageManager.Instance.time - _lastRecieveProtocalTime > dropTime)
            {
                _isOnLine = false;
            }
            else
            {
                _isOnLine = true;
            }

            // Protocols the background task holds back are flushed only while protocols are still
            // arriving.
            if (_isOnLine)
            {
                if (BackgroundSingletonTask<BGTaskMultiBattle>.Instance.HaveWaitingProtocols())
                {
                    BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendWaitingProtocols();
                }
            }

            // _isNetDropped still holds last tick's state here, so this branch runs only on the
            // tick the connection returns. A boss battle asks for room status; other coop battles
            // ask whether the last battle already finished.
            if (_isNetDropped)
            {
                if (Bean<NetworkMan>.Instance.IsOnline)
                {
                    if (StageManager.Instance.IsCoopBossBattle())
                    {
                        _SendWorldBossRoomStatus();
                    }
                    else
                    {
                        _SendMultiBattleDungeonLastBattleStatusQuery();
                    }
                }
            }
            // Updated after the check above, so the next tick compares against this one.
            _isNetDropped = !Bean<NetworkMan>.Instance.IsOnline;


            // A dead host in a boss battle never sees the waiting lock; otherwise the lock follows
            // the protocol-based online state.
            if (StageManager.Instance.IsCoopBossBattle() && hostDead)
            {
                _ShowWatingUI(false);
            }
            else
                _ShowWatingUI(!_isOnLine);
        }

        public void DoCoopDungeonLeaveImpl()
        {
            Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
        }

        public void SendBattleReadyImpl()
        {
            // Sends one ready message per player that has an avatar and is not a shadow, each with
            // the current _dungeonID.
            var enumerator = PlayerManager.Instance.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var player = enumerator.Current.Value;
                if (player.Avatar != null && !player.Avatar.IsShadow)
                {
                    BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendBattleReady(player.PlayerID.roleId, _dungeonID);
                }
            }
        }

        /// <summary>
        /// 增加要同步的英雄NPC
        /// </summary>
        /// <param name="character">角色</param>
        /// <param name="serverID">服务器ID</param>
        public void AddBattleUnitImpl(Client.Character.Character character, PlayerId serverID)
        {
            // A null character is ignored, so callers may pass a unit that has no character.
            if (character == null)
            {
                return;
            }
            character.SetServerID(serverID);

            // Overwrites any earlier mapping for this server ID, so a re-added unit replaces the
            // old character ID.
            _serverID2CharacterID[serverID] = character.ID;

            // Outside boss battles, a monster the server has already reported dead gets a fresh
            // deadline of now plus the boss or normal monster death delay. It therefore dies
            // locally shortly after being added. A non-NPC character in this case gets neither the
            // deadline nor the checks below.
            if (_deadUnits.ContainsKey(serverID) && !StageManager.Instance.IsCoopBossBattle())
            {
                NPC npc = character as NPC;
                if (npc != null)
                {
                    LogMan.Log("怪物{0}在服务器上已死亡", character.stageUnit.GetTemplateID());
                    if (npc.TemplateData.monsterType == Metadata.MonsterType.BOSS)
                        _deadUnits[serverID] = StageManager.Instance.time + Config.coopbattleconst.bossDeathDelayTime;
                    else
                        _deadUnits[serverID] = StageManager.Instance.time + Config.coopbattleconst.monsterDeathDelayTime;
                }
            }
            else
            {
                // Only monster instance IDs go through the checks below; heroes stop after the
                // mapping. A unit without a stage unit uses group -100 in place of a real group.
                UnitType type;
                int instanceID;
                UnitTypeHelper.DecodeInstanceId(character.ID, out type, out instanceID);
                int groupID = (character.stageUnit != null) ? character.stageUnit.groupId : -100;

                if (type == UnitType.UnitTypeMonster)
                {
                    // Critical monsters are kept alive locally until the server reports their
                    // death, when _OnRecievedRoleStatusImpl clears NeverDie.
                    if (IsCritialMonster(instanceID, groupID, serverID))
                    {
                        character.NeverDie = true;
                    }
                    //校验血量
                    if (_serverHP != null && !StageManager.Instance.IsCoopBossBattle())
                    {
                        // Server HP plus the hero damage still waiting to be applied locally
                        // should equal the client's max HP. Example: server 800 with 200 pending
                        // against a max of 1000 matches. A mismatch is only logged, and only on
                        // standalone Windows.
                        if (_serverHP.ContainsKey(serverID))
                        {
                            long s = _serverHP[serverID] + GetDamageByRemoteUnit(serverID);
                            long m = (long)character.GetHPMax();
                            if (s != m && PlatformInfo.Platform == Platform.StandaloneWindows)
                                LogMan.Error("组队战怪物{0}的服务器{1}客户端{2}血量配置不一致", (long)character.stageUnit.GetTemplateID(), s, m);
                        }
                    }
                }
            }
        }

        private bool IsMonsterImpl(PlayerId serverID)
        {
            // A membership test only, so heroes and IDs that are neither in the loot list nor were
            // ever damaged return false.
            return _monsterDamages.ContainsKey(serverID);
        }

        /// <summary>
        /// 获得远程怪物受到的伤害总和
        /// </summary>
        private long GetDamageByRemoteUnitImpl(PlayerId serverID)
        {
            // Returns only hero-sourced damage; monster-sourced damage is handled separately.
            // Unknown server IDs give 0.
            Damage damage = _monsterDamages.GetEx(serverID);
            if (damage == null)
                return 0;

            return damage.fromHero;
        }

        /// <summary>
        /// 设置怪物伤害
        /// </summary>
        /// <param name="fromHero">true:发起伤害的攻击者是英雄，false:发起伤害的攻击者是怪物</param>
        private void SetMonsterDamageImpl(PlayerId monsterServerID, long damage, bool fromHero)
        {
            // Monster-sourced damage is applied straight to the local NPC when it exists. If it
            // does not, the code falls through and stores the damage in fromMonster for
            // _OnMonsterSpawnImpl to apply. Hero-sourced damage always accumulates in fromHero and
            // reaches the monster later, in _OnDamageImpl.
            if (!fromHero)
            {
                NPC monster = NPCManager.Instance.GetNPC(GetCharacterID(monsterServerID));
                if (monster != null)
                {
                    monster.ChangeHealthPointValue(-damage);
                    return;
                }
            }

            // A missing entry is created, which also makes IsMonsterImpl return true for this
            // server ID from then on.
            Damage info = _monsterDamages.GetEx(monsterServerID);
            if (info == null)
            {
                info = new Damage();
                _monsterDamages.Add(monsterServerID, info);
            }

            if (fromHero)
                info.fromHero += damage;
            else
                info.fromMonster += damage;
        }

        /// <summary>
        /// 清除怪物累计受到的伤害
        /// </summary>
        public void ClearDamageByRemoteUnitImpl(PlayerId serverID)
        {
            // Clears only fromHero; any pending fromMonster damage stays for spawn.
            Damage damage = _monsterDamages.GetEx(serverID);
            if (damage != null)
                damage.fromHero = 0;
        }

        /// <summary>
        /// 根据serverID得到在客户端的实例化ID
        /// </summary>
        /// <returns>-1:没有找到</returns>
        public int GetCharacterIDImpl(PlayerId serverID)
        {
            // In a boss battle, the boss server ID is re-pointed at monsterInfo.characterId on
            // every lookup. Callers therefore reach the current boss character even after a
            // respawn changed its local ID. Several callers treat results of 0 or below as not
            // found.
            if (StageManager.Instance.IsCoopBossBattle() && serverID == monsterInfo.uuid)
            {
                _serverID2CharacterID[serverID] = monsterInfo.characterId;
            }
            int id = _serverID2CharacterID.GetEx(serverID);
            return id;
        }

    #region 事件相关

        private void _OnStartFightImpl()
        {
            // Only coop stages set up this state. _inCoopBattle is set before
            // _ResetPlayerCampImpl, which returns early without it. The unit map is built before
            // existing heroes are added and the monster damage records are created. The critical
            // lists are read afterwards, which is fine because hero additions do not consult them.
            if (StageManager.Instance.IsCoopBattle())
            {
                _inCoopBattle = true;
                _battleResultRecieved = false;
                _damge_serial = 0;
                _serverHP.Clear();

                _OnInitBattleUnit(null);
                _ResetPlayerCamp();
                _InitExistHeros();
                _InitMonsterDamages();

                // Each subscription here has a matching unsubscribe in _OnEndFightImpl, so adding
                // a handler means adding it in both places. StageInited rebuilds the unit map when
                // a stage finishes loading.
                var eventManager = Singleton<StageEventManager>.Instance;
                eventManager.SubscribeEvent(Metadata.StageEventType.CastSkill, _OnCastSkill);
                eventManager.SubscribeEvent(Metadata.StageEventType.Damage, _OnDamage);
                eventManager.SubscribeEvent(Metadata.StageEventType.Heal, _OnHeal);
                eventManager.SubscribeEvent(Metadata.StageEventType.ChangeHP, _OnChangeHP);
                eventManager.SubscribeEvent(Metadata.StageEventType.SwitchPartner, _OnSwitchPartner);
                eventManager.SubscribeEvent(Metadata.StageEventType.StageInited, _OnInitBattleUnit);
                eventManager.SubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDead);
                eventManager.SubscribeEvent(Metadata.StageEventType.MonsterSpawn, _OnMonsterSpawn);
                eventManager.SubscribeEvent(Metadata.StageEventType.HeroSpawn, _OnHeroSpawn);

                // Only boss battles do anything here: the call sets the dungeon-over quit time and
                // restores saved hero status.
                _InitCoopBossBattle();

                _critialMonster = StageManager.Instance.CurrentStageData.GetCritialMonster();
                _critialGroup = StageManager.Instance.CurrentStageData.GetCritialMonsterGroup();

                // Seeds the online flag from the connection, so the first tick can send status
                // before any protocol has arrived.
                _isOnLine = Bean<NetworkMan>.Instance.IsOnline;
            }
        }

        private void _OnEndFightImpl()
        {
            //战斗结束时重置Damage
            if (_inCoopBattle)
            {
                _inCoopBattle = false;
                _waitngLock.Unlock();
                _dungeonID = 0;
                _fightRoleInfos.Clear();
                _serverID2CharacterID.Clear();
                _needSendDamages.Clear();
                _deadUnits.Clear();
                _serverHP.Clear();
                _monsterDamages.Clear();

                BackgroundSingletonTask<BGTaskMultiBattle>.Instance.Clear();
                //清除事件回调
                var eventManager = Singleton<StageEventManager>.Instance;
                eventManager.UnsubscribeEvent(Metadata.StageEventType.CastSkill, _OnCastSkill);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.Damage, _OnDamage);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.Heal, _OnHeal);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.ChangeHP, _OnChangeHP);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.SwitchPartner, _OnSwitchPartner);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.StageInited, _OnInitBattleUnit);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.MonsterDead, _OnMonsterDead);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.MonsterSpawn, _OnMonsterSpawn);
                eventManager.UnsubscribeEvent(Metadata.StageEventType.HeroSpawn, _OnHeroSpawn);

                _critialMonster.Dispose();
                _critialMonster = null;
                _critialGroup.Dispose();
                _critialGroup = null;

                _curBattleID = 0;
            }
        }

        private void _OnMonsterDeadImpl(StageEvent stageEvent)
        {
            // Finds the server ID by scanning the map for the encoded monster ID; the first match
            // wins. A roleId of 0 means there was no match, and nothing changes. On a match, the
            // mapping is dropped and the unit is marked dead with no timed kill, so later damage
            // against it is not reported.
            var evnt = stageEvent as MonsterDeadEvent;
            if (evnt != null)
            {
				int id = evnt.Info.MonsterID;
				id = UnitTypeHelper.EncodeInstanceId(UnitType.UnitTypeMonster, id);
                PlayerId serverID = new PlayerId(0, 0);
                var enumerator = _serverID2CharacterID.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    if (enumerator.Current.Value == id)
                    {
                        serverID = enumerator.Current.Key;
                        break;
                    }
                }
                if (serverID.roleId > 0)
                {
                    _serverID2CharacterID.Remove(serverID);
                    _deadUnits[serverID] = float.MaxValue;
                }
            }
        }

        private void _OnMonsterSpawnImpl(StageEvent stageEvent)
        {
            // Ties a spawned monster to its server ID through the loot entry for its unit ID: the
            // loot uuid with server 0. Any monster-sourced damage that arrived before the spawn is
            // then applied once and zeroed.
            var evnt = stageEvent as MonsterSpawnEvent;
            if (evnt != null)
            {
                if (evnt.monster != null)
                {
					LootData loot = LootManager.Instance.GetLootData(evnt.monster.UnitId);
                    if (loot != null)
                    {
                        PlayerId serverID = new PlayerId(loot.uuid, 0);
                        AddBattleUnit(evnt.monster.Character, serverID);
                        LogMan.BattleVerbose(string.Format("CoopBattle MonsterSpawn unitid:{0}, serverid:{2}, hp:{1}", evnt.monster.UnitId, evnt.monster.Character.GetCurrentHP(), loot.uuid));
                        Damage damageInfo = _monsterDamages.GetEx(evnt.monster.Character.GetServerID());
                        if (damageInfo != null && damageInfo.fromMonster != 0)
                        {
                            LogMan.BattleVerbose("CoopBattle MonsterSpawn damgeFromMonster: {0}", damageInfo.fromMonster);
                            evnt.monster.Character.ChangeHealthPointValue(-damageInfo.fromMonster);
                            damageInfo.fromMonster = 0;
                        }
                    }
                    else
                    {
                        //世界BOSS团本app不通知有lootdata
                        if (StageManager.Instance.IsCoopBossBattle())
                        {
                            return;
                        }

						// Summoned monsters and talking NPCs are expected to have no loot entry.
						// Anything else without one is logged as missing from the server list.
						if(!(evnt.monster is SummonedMonster) && !(evnt.monster is TalkingNPCUnit))
                        {
                            Client.Character.Character character = evnt.monster.Character;
                            LogMan.Warning("怪物{0}(id{1})不在服务器列表中!", character.name, character.ID);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化已经存在的英雄和怪物
        /// </summary>
        private void _InitExistHerosImpl()
        {
            // Adds every hero that has data and an owning player. Its server ID pairs the hero's
            // data uuid with the owner's server ID.
            var heroEnumerator = HeroManager.Instance.GetEnumerator();
            while (heroEnumerator.MoveNext())
            {
                Hero hero = heroEnumerator.Current.Value;
                if (hero.Data != null && hero.GetOwnerPlayer() != null)
                {
                    PlayerId serverID = new PlayerId(hero.Data.uuid, hero.GetOwnerPlayerRoleID().serverId);
                    AddBattleUnit(hero, serverID);
                }
            }
        }

        private void _InitMonsterDamagesImpl()
        {
            // Creates one empty record per loot entry, across all stages of the dungeon.
            // Dictionary.Add throws if two entries share a uuid.
            _monsterDamages.Clear();

			List<LootData> loots = Bean<DungeonMan>.Instance.Data.curDungeon.stage.loots;
            int i = 0;
            while (i < loots.Count)
            {
                PlayerId serverID = new PlayerId(loots[i].uuid, 0);
                _monsterDamages.Add(serverID, new Damage());
                ++i;
            }
        }

        private void _OnHeroSpawnImpl(StageEvent stageEvent)
        {
            HeroSpawnEvent evnt = stageEvent as HeroSpawnEvent;
            if (evnt != null)
            {
                // After registering the hero, restores any status saved for it in heroStatus; each
                // saved status is used once.
                if (evnt.hero != null)
                {
                    Hero hero = evnt.hero.hero;
                    PlayerId serverID = new PlayerId(hero.Data.uuid, hero.GetOwnerPlayerRoleID().serverId);
                    AddBattleUnit(evnt.hero.Character, serverID);

                    _InitHeroStatus(evnt.hero.hero);
                }
            }
        }

        private void _OnInitBattleUnitImpl(StageEvent stageEvent)
        {
            // Rebuilds the map from scratch. Each hero goes in under its current server ID, then
            // each loot entry of the current stage under the encoded monster instance ID of its
            // unit ID. Loot of other stages is left out. Runs once at fight start with a null
            // event, and again on each StageInited.
            _serverID2CharacterID.Clear();

            //初始化英雄
            var enumerator = HeroManager.Instance.GetEnumerator();
            while (enumerator.MoveNext())
            {
                Hero hero = enumerator.Current.Value;
                if (hero != null)
                {
                    _serverID2CharacterID[hero.GetServerID()] = hero.ID;
                }

            }

            //初始化怪物
			List<LootData> loots = Bean<DungeonMan>.Instance.Data.curDungeon.stage.loots;
            int stageID = StageManager.Instance.CurrentStageID;


            int i = 0;
            while (i < loots.Count)
            {
                LootData loot = loots[i]; 
                if (loot.stageID == stageID)
                {
                    PlayerId serverID = new PlayerId(loot.uuid, 0);
                    _serverID2CharacterID[serverID] = UnitTypeHelper.EncodeInstanceId(UnitType.UnitTypeMonster, loot.unitID);
                }
                ++i;
            }

        }

        /// <summary>
        /// 发送玩家状态
        /// </summary>
        private void _SendRoleStatusImpl()
        {
            // Sends status for each player that has an avatar and is not a shadow, covering hero
            // slots 0 through 2 × PartnerNum. A dead player reports 0 HP for every hero. Example:
            // if PartnerNum were 2, slots 0 to 4 would be read.
            var hostPlayer = PlayerManager.Instance.GetEnumerator();
            while (hostPlayer.MoveNext())
            {
                Player player = hostPlayer.Current.Value;
                bool playerDead = player.IsDead();
                if (player.Avatar != null && !player.Avatar.IsShadow)
                {
                    using (TempList<MarshalData> list = TempList<MarshalData>.Alloc())
                    {
                        for (int i = 0; i < 1 + 2 * Player.PartnerNum; i++)
                        {
                            Hero h = player.GetHero(i);
                            if (h != null)
                            {
                                list.Add(new MultiBattleDungeonRoleStatusData()
                                {
                                    heroUid = h.GetServerID().roleId,
                                    serverId = h.GetServerID().serverId,
                                    hp = playerDead ? 0 : h.GetCurrentHP(),
                                    anger = (int)h.Rage,
                                    pos = h.Position.ToGPosition(),
                                });
                            }
                        }

                        BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendRoleStatus(player.PlayerID.roleId, list);
                    }
                }
            }
        }

        private void _OnCastSkillImpl(StageEvent stageEvent)
        {
            // Only casts by non-shadow heroes are reported, and casts at summoned monsters are
            // dropped. The message carries the caster's owner role, its server ID, the skill, the
            // target's server ID and the caster's facing.
            var evnt = stageEvent as Fight.CastSkillEvent;

            if (evnt != null)
            {
                Hero caster = HeroManager.Instance.GetHero(evnt.CasterID);
                if (caster != null && !caster.IsShadow) //不关心同步过来的技能释放消息。
                {
                    if (Singleton<StageUnitManager>.Instance.IsSummonedMonster(evnt.ReceiverID))
                        return;
                    BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendRoleCastSkill(caster.GetOwnerPlayerRoleID(), caster.GetServerID(), evnt.Skill.ID, _GetServerID(evnt.ReceiverID), caster.EulerAngles);
                }
            }
        }

        private void _OnSwitchPartnerImpl(StageEvent stageEvent)
        {
            // Skipped for shadow players. Slot 0 is not sent. Slots 1 to PartnerNum go as leaders
            // and the next PartnerNum slots as assists, each as server IDs in slot order.
            var evnt = stageEvent as SwithPartnerEvnet;
            if (evnt != null)
            {
                Player player = PlayerManager.Instance.GetPlayer(evnt.PlayerRoleID);
                if (player != null && !player.Avatar.IsShadow)
                {
                    using (TempList<PlayerId> leaders = TempList<PlayerId>.Alloc())
                    {
                        using (TempList<PlayerId> assists = TempList<PlayerId>.Alloc())
                        {
                            for (int i = 0; i < Player.PartnerNum; i++)
                            {
                                Hero h = player.GetHero(i + 1);
                                if (h != null)
                                    leaders.Add(h.GetServerID());

                                h = player.GetHero(i + 1 + Player.PartnerNum);
                                if (h != null)
                                    assists.Add(h.GetServerID());
                            }

                            BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendRoleSwitchHero(evnt.PlayerRoleID, leaders, assists);
                        }
                    }
                }
            }
        }

        private void _OnDamageImpl(StageEvent stageEvent)
        {
            // Two paths. When this client's unit caused the damage, hits on tracked monsters are
            // queued for the server, or the monster is killed at once if the server already
            // reported it dead. In the same path, lifesteal by a monster is queued as negative
            // damage. When a shadow caused the damage, the monster's HP is brought in line with
            // server data and nothing is reported.
            DamageEvent evnt = stageEvent as DamageEvent;
            if (evnt == null) return;

            if (!evnt.casterIsShadow)
            {
                DamageInfo damage = evnt.damage;
                NPC monster = NPCManager.Instance.GetNPC(evnt.damage.ReceiverID);

                if (monster != null && damage.Damage > 0)
                {
                    // Monsters without a stage unit and summoned monsters are not synced. This
                    // return also skips the lifesteal step below.
                    if (monster.stageUnit == null || Singleton<StageUnitManager>.Instance.IsSummonedMonster(monster.stageUnit.ObjectData))
                        return;
                    int casterID = damage.CasterID;
                    // A negative caster ID is flipped to positive before lookup; for example, -57
                    // becomes 57.
                    if (casterID < 0)
                    {
                        casterID = -casterID;
                    }

                    // A monster the server has already reported dead is killed locally instead of
                    // producing another damage record.
                    if (_IsDeadOnServer(monster))
                    {
                        monster.SetHP(0);
                    }
                    else
                    {
                        PlayerId id = _GetServerID(casterID);
                        DataMultiBattleDamage ai = DataMultiBattleDamage.Create(
                            _GetPlayerRoleID(casterID),
                            id,
                            monster.GetServerID(),
                            damage.Damage,
                            damage.SkillID
                        );

                        _needSendDamages.Add(ai);
                    }
                }

                // Lifesteal gained by a caster that is a monster is sent as negative damage on
                // that monster's own server ID, so the server adds the HP back. The role ID comes
                // from the receiver and falls back to the host's role ID when the receiver is not
                // a hero.
                if (damage.EffectiveVampirism > 0)
                {
                    monster = NPCManager.Instance.GetNPC(evnt.damage.CasterID);
                    if (monster != null && monster.stageUnit != null)
                    {
                        if (Singleton<StageUnitManager>.Instance.IsSummonedMonster(monster.stageUnit.ObjectData))
                            return;
                        long negativeValue = -damage.EffectiveVampirism;
                        DataMultiBattleDamage ai = DataMultiBattleDamage.Create(_GetPlayerRoleID(evnt.damage.ReceiverID),
                            monster.GetServerID(),
                            monster.GetServerID(),
                            negativeValue,
                             damage.SkillID);
                        _needSendDamages.Add(ai);
                    }
                }
            }
            else
            {
                NPC monster = NPCManager.Instance.GetNPC(evnt.damage.ReceiverID);
                if (monster != null)
                {
                    // In a boss battle, the monster's HP is only ever lowered to the last server
                    // HP, never raised. In other coop battles, all pending remote hero damage is
                    // applied and cleared. Example: with 300 pending, the monster loses 300 HP
                    // here and the pending amount returns to 0.
                    if (StageManager.Instance.IsCoopBossBattle())
                    {
                        if (_serverHP.ContainsKey(monster.GetServerID()))
                        {
                            if (_serverHP[monster.GetServerID()] < monster.GetCurrentHP())
                                monster.SetHP(_serverHP[monster.GetServerID()]);
                        }
                    }
                    else
                    {
                        long remoteDamage = GetDamageByRemoteUnit(monster.GetServerID());
                        ClearDamageByRemoteUnit(monster.GetServerID());
                        monster.ChangeHealthPointValue(-remoteDamage);
                    }
                }
            }
        }

        /// <summary>
        /// 判断是否关键怪(联机面要等怪物死亡回复消息之后才消失)
        /// </summary>
        private bool IsCritialMonsterImpl(int unitID, int group, PlayerId serverId)
        {
            // True if the unit ID is in the stage's critical monster list, or its group is in the
            // critical group list, or, in a boss battle, it is the current boss. Outside a fight
            // the lists are null and are skipped.
            if (_critialMonster != null)
            {
                if (_critialMonster.Contains(unitID))
                {
                    return true;
                }
            }
            if (_critialGroup != null)
            {
                if (_critialGroup.Contains(group))
                {
                    return true;
                }
            }
            if (StageManager.Instance.IsCoopBossBattle() && serverId == monsterInfo.uuid)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// 检查怪物是否在服务器上已经死亡
        /// </summary>
        private bool _IsDeadOnServerImpl(NPC monster)
        {
            // Any entry counts, whether it holds a timed deadline or float.MaxValue.
            return _deadUnits.ContainsKey(monster.GetServerID());
        }

        private void _KillMonsterImpl(PlayerId serverID)
        {
            // Looks up the local ID through GetCharacterIDImpl. IDs of 0 or below and missing NPCs
            // are skipped.
            int id = GetCharacterID(serverID);
            if (id > 0)
            {
                NPC monster = NPCManager.Instance.GetNPC(id);
                if (monster != null)
                    monster.SetHP(0);
            }
        }

        private void _OnHealImpl(StageEvent stageEvent)
        {
            // An effective heal on a tracked monster is queued as negative damage with skill 0,
            // with the healer's server ID and owner role as the source. Example: a 120 heal is
            // sent as -120.
            HealEvent evnt = stageEvent as HealEvent;
            if (evnt != null)
            {
                NPC monster = NPCManager.Instance.GetNPC(evnt.heal.ReceiverID);
                if (monster != null && evnt.heal.EffectiveHeal > 0)
                {
                    if (monster.stageUnit == null || Singleton<StageUnitManager>.Instance.IsSummonedMonster(monster.stageUnit.ObjectData))
                        return;
                    int casterID = evnt.heal.CasterID;
                    PlayerId id = _GetServerID(casterID);

                    // A monster whose server roleId is 0 was never tied to a server unit. The heal
                    // is still queued; the case is only logged.
                    if (monster.GetServerID().roleId == 0)
                        LogMan.BattleVerbose(string.Format("接受治疗的怪物{0}(id{1})的servierID为0!", monster.name, monster.ID));

                    DataMultiBattleDamage ai = DataMultiBattleDamage.Create(
                        _GetPlayerRoleID(casterID),
                        id,
                        monster.GetServerID(),
                        -evnt.heal.EffectiveHeal,
                        0
                    );


                    _needSendDamages.Add(ai);

                    LogMan.BattleVerbose("_OnHeal {0} {1}", monster.ID, evnt.heal.EffectiveHeal);
                }
            }
        }

        private void _OnChangeHPImpl(StageEvent stageEvent)
        {
            // Any HP change on a tracked monster is sent as its negated value with skill 0. The
            // monster itself is used for the source lookups, so the role falls back to the host's
            // role ID. Example: a change of +50 is sent as -50, and -30 as 30.
            ChangeHPEvent evnt = stageEvent as ChangeHPEvent;
            if (evnt != null)
            {
                NPC monster = NPCManager.Instance.GetNPC(evnt.receiverID);
                if (monster != null)
                {
                    if (monster.stageUnit == null || Singleton<StageUnitManager>.Instance.IsSummonedMonster(monster.stageUnit.ObjectData))
                        return;
                    int casterID = evnt.receiverID;
                    PlayerId id = _GetServerID(casterID);
                    DataMultiBattleDamage ai = DataMultiBattleDamage.Create(
                        _GetPlayerRoleID(casterID),
                        id,
                        monster.GetServerID(),
                        -evnt.changeValue,
                        0
                    );

                    _needSendDamages.Add(ai);

                    LogMan.BattleVerbose("_OnChangeHP {0} {1}", monster.ID, evnt.changeValue);
                }
            }
        }

        private void _SendMultiBattleDungeonLastBattleStatusQueryImpl()
        {
            // Asks the server whether the current battle finished while the client was
            // disconnected. The reply is handled by
            // _OnRecievedMultiBattleDungeonLastBattleStatusQueryImpl.
            TaskMultiBattleDungeonLastBattleStatusQuery task = new TaskMultiBattleDungeonLastBattleStatusQuery(_curBattleID);
            task.OnFinish(_OnRecievedMultiBattleDungeonLastBattleStatusQuery);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void _OnRecievedMultiBattleDungeonLastBattleStatusQueryImpl(NetworkTask t)
        {
            // Ignored once the fight has ended. A finished battle is turned into a
            // MultiBattleDungeonResult, with result 0 for a win and 1 for a loss. It is passed
            // through the same handler as a live result, so the usual once-only guard applies.
            if (_inCoopBattle)
            {
                TaskMultiBattleDungeonLastBattleStatusQuery task = t as TaskMultiBattleDungeonLastBattleStatusQuery;
                if (task == null)
                    return;
                TaskMultiBattleDungeonLastBattleStatusQuery.Result result = task.GetResult() as TaskMultiBattleDungeonLastBattleStatusQuery.Result;
                if (result != null && result.finished)
                {
                    Global.Assert(result.battleID == _curBattleID);
                    var clientResult = new MultiBattleDungeonResult()
                    {
                        dungeonId = StageManager.Instance.CurrentDungeonID,
                        dungeon_over_award = result.dungeonOverAwardList,
                        result = (byte)(result.win ? 0x00 : 0x01),
                    };
                    _OnRecievedBattleResult(clientResult);
                }
            }
        }

        private void _ProtocalRecievedImpl()
        {
            // Every receive handler calls this. _UpdateNetworkStatusImpl compares the stage time
            // against it to decide online state.
            _lastRecieveProtocalTime = StageManager.Instance.time;
        }

        private void _OnRecievedBattleInfoSyncImpl(MultiBattleDungeonInfoSync p)
        {
            // Stores the dungeon ID, the battle ID and one role info per listed role. It sets the
            // oath flag if the mate is on the team, pushes teammates as friend recommendations,
            // and hands the dungeon to DungeonMan.
            _ProtocalRecieved();

            _dungeonID = p.dungeonid;
            _fightRoleInfos.Clear();

            Bean<TaskMan>.Instance.MultiBattleWithOath = false;
            PlayerId mate = new PlayerId();
            bool isMarried = WeddingTool.IsMarried();
            if (isMarried)
            {
                mate = WeddingTool.GetMate();
            }

            DungeonPlayType dungeonPlayType = (DungeonPlayType)p.dungeonPlayType;
            for (int i = 0; i < p.roleInfos.Count; ++i)
            {

                FightRoleInfo info = FightRoleInfo.CreateOthersRoleInfo(p.roleInfos[i], true);

                // In a triple-room fight, each role keeps only its first maxHeroCount heroes, and
                // its fight power is recomputed from them. Example: 5 heroes with a maximum of 3
                // drops the last two and sums the powers of the remaining three. Null heroes add
                // nothing.
                if (DungeonPlayTypeUtility.IsTripleRoomFight(dungeonPlayType))
                {
                    while (info.dataHeros.Count > Config.triplebattleconst.maxHeroCount)
                    {
                        int t = info.dataHeros.Count;
                        info.dataHeros.RemoveAt(t-1);
                    }

                    long p2 = 0;
                    for(int j = 0; j < info.dataHeros.Count; ++j)
                    {
                        var h = info.dataHeros[j];
                        if (h != null)
                        {
                            p2 += h.FightPower;
                        }
                    }
                    info.fightPower = p2;
                }

                PlayerId roleID = new PlayerId(p.roleInfos[i].roleid, p.roleInfos[i].serverId);
                // Add on the sorted map throws if the same role appears twice.
                _fightRoleInfos.Add(roleID, info);

                if(isMarried && mate == roleID)
                    Bean<TaskMan>.Instance.MultiBattleWithOath = true;
            

                //推荐好友：组队队伍的其他成员
                if (p.roleInfos[i].roleid != PlayerManager.Instance.GetHostPlayer().PlayerID.roleId)
                {
                    Bean<CityMan>.Instance.PushBattleRecommendFriend(p.roleInfos[i]);
                }
            }
            _curBattleID = p.battleId;

            // Triple-room fights redefine the damage-protection timer from config and force it
            // exceeded.
            if (DungeonPlayTypeUtility.IsTripleRoomFight(dungeonPlayType))
            {
                notDamagableTimer.Redefine(Config.triplebattleconst.notDamagableTime);
                notDamagableTimer.Exceed();
            }

            Bean<DungeonMan>.Instance.RecvCoopDungeonEnter(NetDataUtil.ToDataDungeon(p.dungeonInfo, false), p.cost, (DungeonPlayType)p.dungeonPlayType);
        }

        public void SetCoopBossMaxViewHeroImpl(int count)
        {
            // The next boss enter notification replaces this value from config.
            _coopBossMaxViewHero = count;
        }

        private void _OnRecievedBattleStartImpl(MultiBattleDungeonStart p)
        {
            _ProtocalRecieved();
            // A start notice moves the game FSM into the coop battle state; no battle state is
            // changed here.
            Singleton<CALTAVIA.Game.Game>.Instance.FSM.Input(new GameEvent(GameEventType.StartCoopBattle));
        }

        private void _OnRecievedBattleResultImpl(MultiBattleDungeonResult p)
        {
            _ProtocalRecieved();
            // Only the first result during an active fight is accepted. It sets
            // _battleResultRecieved, which stops TickImpl, releases the waiting lock and reports
            // the end to DungeonMan.
            Global.Assert(p.dungeonId == _dungeonID);
            if (_inCoopBattle && !_battleResultRecieved)
            {
                _battleResultRecieved = true;
                _waitngLock.Unlock();
                Bean<DungeonMan>.Instance.RecvCoopDungeonOver(p);
            }
        }

        public void WorldBossLeaveImpl()
        {
            // Only marks the flow for exit; the leave itself happens in BossFightExitImpl on the
            // next boss tick. Outside a boss flow, nothing changes.
            if (!(BattleStatus == BossBattleStatus.STATUS_NONE))
            {
                BattleStatus = BossBattleStatus.STATUS_EXIT;
            }
        }


        /// <summary>
        /// 发送多人地牢复活请求
        /// </summary>
        public void CommitMultiBattleDungeonRoleReliveImpl()
        {
            // The reply goes to _OnRecvMultiBattleDungeonRoleReliveImpl, which revives the host
            // only if the server accepted.
            TaskTeamDungeonRoleRelive task = new TaskTeamDungeonRoleRelive();
            task.OnFinish(_OnRecvMultiBattleDungeonRoleRelive);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// 发送关注玩家列表
        /// </summary>
        private void _CommitFocusPlayerImpl()
        {
            // Sends the server IDs of every role in shows, including the host once the enter
            // notification has added it.
            using (TempList<GServerRoleId> focus = TempList<GServerRoleId>.Alloc())
            {
                var it = shows.GetEnumerator();
                while (it.MoveNext())
                {
                    PlayerId playerId = it.Current.Key;
                    focus.Add(new GServerRoleId()
                    {
                        roleId = playerId.roleId,
                        serverId = playerId.serverId,
                    });
                }

                BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendFocusRole(focus);
            }
        }

        //区分公会boss战
        private void _InitCoopBossBattleImpl()
        {
            // Non-boss coop battles skip this.
            if (!StageManager.Instance.IsCoopBossBattle())
                return;
            _dungeonOverQuitTime = Config.factionbossconst.dungeon_over_time;
            _SetHeroesInitStatus();
        }

        /// <summary>
        /// Walks every hero stage unit and restores saved status for each one that is a hero unit.
        /// </summary>
        private void _SetHeroesInitStatusImpl()
        {
            //init hero
            var dic = Unique.StageUnits.StageUnitManager.Instance.GetStageUnits(Unique.StageUnits.UnitType.UnitTypeHero);
            System.Collections.Generic.Dictionary<int, Unique.StageUnits.StageUnit>.Enumerator enumerator = dic.GetEnumerator();

            while (enumerator.MoveNext())
            {
                HeroUnit stageUnit = enumerator.Current.Value as HeroUnit;
                if (stageUnit != null)
                {
                    _InitHeroStatus(stageUnit.hero);
                }
            }

        }


        private void _InitHeroStatusImpl(Hero hero)
        {
            // Saved HP, rage and position are applied once and then removed, so a later spawn of
            // the same hero keeps its own values.
            PlayerId key = hero.GetServerID();
            if (heroStatus.ContainsKey(key))
            {
                hero.SetHP(heroStatus[key].hp);
                hero.SetRage(heroStatus[key].anger);
                hero.Position = NetDataUtil.ToVector3(heroStatus[key].pos);
                heroStatus.Remove(key);
            }
        }



        //此协议包括自己，也包括他人复活通知
        private void _OnRoleReliveNotifyImpl(MultiBattleDungeonRoleReliveNotify p)
        {
            // In a boss battle, the notice goes through the boss dispatcher, which buffers it
            // until the fight really starts. Otherwise it revives the player only if PlayerManager
            // knows it.
            Global.Assert(p != null);
            _ProtocalRecieved();

            PlayerId roleID = new PlayerId(p.roleId, p.serverId);
            if (StageManager.Instance.IsCoopBossBattle())
            {
                OnRecvWorldBossNotify(p);
            }
            else if (PlayerManager.Instance.HasPlayerEx(roleID))
            {
                _OnRoleRelive(roleID);
            }
        }

        private void _OnRecvRoleReliveNotifyImpl(MultiBattleDungeonRoleReliveNotify p)
        {
            // Clears the dead marks of every hero of the role, found in shows or hides, so
            // IsCoopBossPlayerDeadImpl stops reporting the role dead. It then revives the player
            // if present. Hero IDs pair each hero uuid with the role's server ID.
            FightRoleInfo roleInfo = null;
            PlayerId roleId = new PlayerId(p.roleId, p.serverId);
            if (shows.ContainsKey(roleId))
                roleInfo = shows[roleId];
            else if (hides.ContainsKey(roleId))
                roleInfo = hides[roleId];
            
            if (roleInfo != null && roleInfo.dataHeros != null)
            {
                for (int i = 0; i < roleInfo.dataHeros.Count; ++i)
                {
                    PlayerId heroId = new PlayerId(roleInfo.dataHeros[i].uuid, p.serverId);
                    deads.Remove(heroId);
                }

            }

            if (PlayerManager.Instance.HasPlayerEx(new PlayerId(p.roleId, p.serverId)))
            {
                _OnRoleRelive(roleId);
            }
        }

        private void _OnRoleLeaveNotifyImpl(MultiBattleDungeonRoleLeaveNotify p)
        {
            // In a boss battle, the notice goes through the boss dispatcher. In other coop fights,
            // only the local player object is destroyed.
            _ProtocalRecieved();

            PlayerId roleID = new PlayerId(p.roleId, p.serverId);
            if (StageManager.Instance.IsCoopBossBattle())
            {
                OnRecvWorldBossNotify(p);
            }
            else if (_inCoopBattle)
            {
                _RoleLeaveCallback(roleID);
            }
        }

        private void _OnRecvMultiBattleDungeonRoleReliveImpl(NetworkTask t)
        {
            _ProtocalRecieved();
            // If accepted, revives the host and counts one world boss challenge toward tasks. If
            // rejected during a world boss battle, starts the exit flow.
            TaskTeamDungeonRoleRelive task = t as TaskTeamDungeonRoleRelive;
            if (task.IsAccpeted)
            {
                _OnRoleRelive(PlayerManager.Instance.GetHostPlayer().PlayerID);
                Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_WORLD_BOSS_CHALLENGE_NUM, 0, 1);
            }
            else if (StageManager.Instance.IsWorldBossBattle())
            {
                WorldBossLeave();
            }
        }

        private void _OnRecievedRoleStatusImpl(MultiBattleDungeonRoleStatusNotify p)
        {
            _ProtocalRecieved();
            // For each entry, a shadow hero takes the server's HP, rage and position, and any HP
            // drop is recorded as hurt. Any other unit reported at 0 HP or below is scheduled to
            // die, once. Afterwards, the HP of every entry is saved as server HP.
            for (int i = 0; i < p.status.Count; ++i)
            {
                var status = p.status[i];
                PlayerId serverID = new PlayerId(status.heroUid, status.serverId);

                int characterID = GetCharacterID(serverID);
                Hero h = HeroManager.Instance.GetHero(characterID);
                if (h != null && h.IsShadow)
                {
                    long hp = h.GetCurrentHP();
                    // Example: local HP 900 and server HP 700 give -200, recorded as 200 hurt for
                    // the owning player. HP gains are not recorded.
                    long diff = status.hp - hp;
                    if (diff < 0)
                    {
                        Bean<FightStatisticMan>.Instance.PushStatistic(h.GetOwnerPlayerRoleID()
                            , h.GetOwnerPlayer().Name
                            , status.heroUid
                            , StatisticItem.Create(FightStatisticsType.Hurt, -diff, -diff, 0));
                    }

                    h.SetHP(status.hp);
                    h.SetRage(status.anger);
                    h.Behavior.MoveTo(NetDataUtil.ToVector3(status.pos));

                    _OnRecvCoopBossRoleStatus(status);
                }
                else
                {
                    //server already reported hero dead，but not present on clinet，treat as a remote unit which we can't simulate its behavior
                    if (status.hp <= 0 && !_deadUnits.ContainsKey(serverID))
                    {
                        NPC monster = NPCManager.Instance.GetNPC(characterID);
                        if (monster != null)
                        {
                            int groupID = (monster.stageUnit != null) ? monster.stageUnit.groupId : -100;
                            int unitID = (monster.stageUnit != null) ? monster.stageUnit.UnitId : -100;
                            // A critical monster is released from NeverDie, and one held at
                            // exactly 1 HP is then set to 0.
                            if (IsCritialMonster(unitID, groupID, monster.GetServerID()))
                            {
                                monster.NeverDie = false;
                                if (monster.GetCurrentHP() == 1)
                                    monster.SetHP(0);
                            }
                            // Bosses and other monsters die after their own configured delays.
                            // Without a local NPC, the unit is only marked dead.
                            if (monster.TemplateData.monsterType == Metadata.MonsterType.BOSS)
                                _deadUnits[serverID] = StageManager.Instance.time + Config.coopbattleconst.bossDeathDelayTime;
                            else
                                _deadUnits[serverID] = StageManager.Instance.time + Config.coopbattleconst.monsterDeathDelayTime;

                        }
                        else
                        {
                            _deadUnits[serverID] = float.MaxValue;
                        }
                    }
                }
            }

            _SaveServerHP(p);

        }
  

        private void _ShowWatingUIImpl(bool show)
        {
            // Repeated requests for the current state do nothing. Showing is refused in a boss
            // battle that has already finished. Hiding only happens while online, so a hide
            // request while offline leaves the lock on.
            if (show == _isShowWatingUI)
                return;

            if (show)
            {
                if (isCoopBossBattleFinished && StageManager.Instance.IsCoopBossBattle())
                {
                    return;
                }
                _isShowWatingUI = true;
                _waitngLock.Lock();
            }

            else
            {
                if (_isOnLine)
                {
                    _isShowWatingUI = false;
                    _waitngLock.Unlock();
                }
            }
        }

        private void _SaveServerHPImpl(MultiBattleDungeonRoleStatusNotify p)
        {
            // Later reports for the same unit overwrite earlier ones.
            for (int i = 0; i < p.status.Count; ++i)
            {
                PlayerId serverID = new PlayerId(p.status[i].heroUid, p.status[i].serverId);
                _serverHP[serverID] = p.status[i].hp;
            }
        }

        private void OnRecvRoleReliveNotifyImpl(MultiBattleDungeonRoleReliveNotify p)
        {
            _OnRoleReliveNotify(p);
        }

        private void OnRecvRoleLeaveNotifyImpl(MultiBattleDungeonRoleLeaveNotify p)
        {
            _OnRoleLeaveNotify(p);
        }

        private void _OnRecievedRoleDamageImpl(MultiBattleDungeonRoleDamageNotify p)
        {
            _ProtocalRecieved();

            // Damage reports about this client's own role only feed fight statistics, and
            // monster-sourced entries among them are skipped. Reports about other roles also
            // affect local monster HP.
            PlayerId roleId = new PlayerId(p.roleId, p.serverId);
            // Built from the host role ID alone.
            PlayerId myRoleId = new PlayerId(Bean<RoleMan>.Instance.RoleId);
            if (myRoleId == roleId)
            {
                for (int i = 0; i < p.damageDetail.Count; ++i)
                {
                    var pp = p.damageDetail[i];

                    if (pp != null)
                    {
                        PlayerId id = new PlayerId(pp.casterId, pp.serverId);
                        bool fromMonster = IsMonster(id);
                        if (fromMonster)
                            continue;

                        var hostPlayer = PlayerManager.Instance.GetHostPlayer();
                        
                        Bean<FightStatisticMan>.Instance.PushStatistic(
                            myRoleId
                            , hostPlayer.Name
                            , pp.casterId
                            , StatisticItem.Create(FightStatisticsType.Damage, pp.damage, pp.damage, pp.skillId));
                    }
                }
            }
            else
            {
                for (int i = 0; i < p.damageDetail.Count; ++i)
                {
                    var pp = p.damageDetail[i];

                    if (pp != null)
                    {
                        PlayerId sourceId = new PlayerId(pp.casterId, pp.serverId);
                        PlayerId targetId = new PlayerId(pp.targetId, pp.targetServerId);
                        // Hero damage from a visible non-robot player builds up on the target for
                        // later application. A hidden role only adds statistics, under its stored
                        // name. Monster damage always goes to SetMonsterDamageImpl, which may
                        // apply it at once.
                        bool fromHero = !IsMonster(sourceId);
                        if (fromHero)
                        {
                            Player player = PlayerManager.Instance.GetPlayer(roleId);
                            if (player != null)
                            {
                                Bean<FightStatisticMan>.Instance.PushStatistic(
                                    roleId
                                    , player.Name
                                    , pp.casterId
                                    , StatisticItem.Create(FightStatisticsType.Damage, pp.damage, pp.damage, pp.skillId));

                                if(!player.info.IsRobot)
                                {
                                    SetMonsterDamage(targetId, pp.damage, fromHero);
                                }
                            }
                            else if(hides.ContainsKey(roleId))
                            {
                                string name = hides[roleId].name;
                                Bean<FightStatisticMan>.Instance.PushStatistic(
                                    roleId
                                    , name
                                    , pp.casterId
                                    , StatisticItem.Create(FightStatisticsType.Damage, pp.damage, pp.damage, pp.skillId));
                            }
                        }
                        else
                        {
                            SetMonsterDamage(targetId, pp.damage, fromHero);
                        }
                    }
                }
            }
        }

        private void _OnRecievedRoleOperateImpl(MultiBattleDungeonRoleOperateNotify p)
        {
            _ProtocalRecieved();

            PlayerId roleId = new PlayerId(p.roleId, p.serverId);

            // oper 1 is a partner switch and 0 a skill cast; other codes are ignored. A detail of
            // the wrong type becomes null and trips the handler's assert.
            if (p.oper == 0x01)
            {
                _RemotePlayerSwitchPartner(roleId, p.operDetail as MultiBattleDungeonRoleOperateSwitchHero);
            }
            else if (p.oper == 0x00)
            {
                _RemotePlayerCastSkill(p.operDetail as MultiBattleDungeonRoleOperateCastSkill);
            }
        }

        private void _RemotePlayerSwitchPartnerImpl(PlayerId id, MultiBattleDungeonRoleOperateSwitchHero detail)
        {
            Global.Assert(detail != null);

            Player player = PlayerManager.Instance.GetPlayer(id);
            // Only players whose current leader is a shadow are switched. The counter is forced to
            // its exceeded state before SwitchPartner is called.
            if (player != null && player.CurrentLeader.IsShadow)
            {
                player.SwitchPartnerCounter.Exceed();
                player.SwitchPartner();
                LogMan.BattleVerbose("{0} 切换英雄啦", player.Name);
            }
        }

        private void _RemotePlayerCastSkillImpl(MultiBattleDungeonRoleOperateCastSkill detail)
        {
            Global.Assert(detail != null);

            PlayerId casterId = new PlayerId(detail.casterId, detail.casterServerId);
            PlayerId receiverId = new PlayerId(detail.targetId, detail.targetServerId);
            // The caster must map to a shadow hero. The target's local ID, the cast position and
            // the current stage time go in as behaviour input.
            int id = GetCharacterID(casterId);
            if (id > 0)
            {
                Client.Character.Hero hero = HeroManager.Instance.GetHero(id);
                if (hero != null && hero.IsShadow)
                {
                    using (var bevInputData = HeroBevInputData.Create())
                    {
                        bevInputData.intData = detail.skillId;
                        bevInputData.extraIntData = GetCharacterID(receiverId);
                        bevInputData.vector3Data = detail.position.ToVector3();
                        bevInputData.floatData = StageManager.Instance.time;

                        hero.Behavior.Input(Client.Character.HeroBevInputType.CastSkill, bevInputData);
                        LogMan.BattleVerbose("{0}{1} 放技能了 id:{2}, target:{3}", hero.GetCharacterData().Name, hero.ID, detail.skillId, bevInputData.extraIntData);
                    }
                }
            }
        }

        /// <summary>
        /// 将本地ID转化为服务器ID
        /// </summary>
        /// <returns>serverID</returns>
        private PlayerId _GetServerIDImpl(int characterID)
        {
            // A summoned monster is reported under its master's server ID, so its hits count for
            // its owner. Any other character returns its own server ID. Unknown IDs give (0, 0).
            if (Singleton<StageUnitManager>.Instance.IsSummonedMonster(characterID))
            {
                SummonedMonster sm = Singleton<StageUnitManager>.Instance.GetStageUnitByCharacterID(characterID) as SummonedMonster;
                if (sm != null)
                {
                    BattleStageUnit bu = Singleton<StageUnitManager>.Instance.GetStageUnit(sm.GetMasterObjectData()) as BattleStageUnit;
                    if (bu != null && bu.Character != null)
                        return bu.Character.GetServerID();
                }
            }
            else
            {
                Client.Character.Character character = Client.Character.Character.GetCharacter(characterID);
                if (character != null)
                    return character.GetServerID();
            }


            return new PlayerId(0, 0);
        }

        /// <summary>
        /// 通过角色ID获取英雄所属玩家的角色ID
        /// </summary>
        private PlayerId _GetPlayerRoleIDImpl(int characterID)
        {
            // Non-hero IDs, monsters included, fall back to the host's role ID.
            Hero h = HeroManager.Instance.GetHero(characterID);
            if (h != null)
                return h.GetOwnerPlayerRoleID();
            else
                return new PlayerId(Bean<RoleMan>.Instance.RoleId);
        }

        private void _ResetPlayerCampImpl()
        {
            // Runs only during a coop fight, and the host keeps its camp. When PlayerInSameCamp is
            // set, all other players share the Good camp. Otherwise each gets its own camp,
            // starting at 0x80 and counting up while below 0x400: 0x80, 0x81, 0x82. Triple-room
            // fights start at 0x1000, which is not below 0x400, so all other players there share
            // 0x1000.
            if (!_inCoopBattle)
                return;

            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            var player = PlayerManager.Instance.GetEnumerator();
            int camp = StageManager.Instance.IsTripleRoomFight() ? 0x1000 : 0x80;
            while (player.MoveNext())
            {
                Player h = player.Current.Value;
                if (h == hostPlayer)
                    continue;
                if (PlayerInSameCamp)
                    h.SetCamp(EffectCampType.Good);
                else
                {
                    h.SetCamp((EffectCampType)camp);
                    if (camp < 0x400)
                        ++camp;
                }
            }
        }
    #endregion

        #region 属性

        /// <summary>
        /// 玩家信息
        /// </summary>
        public SortedDictionary<PlayerId, FightRoleInfo>.ValueCollection RoleInfos
        {
            // Read-only view over the current role infos, in PlayerId order.
            get
            {
                return _fightRoleInfos.Values;
            }
        }

        public static bool PlayerInSameCamp
        {
            get
            {
                return _playerInSameCamp;
            }
            set
            {
                // A change re-applies camps at once when an instance exists; _ResetPlayerCampImpl
                // itself returns outside a coop fight.
                if (value != _playerInSameCamp)
                {
                    _playerInSameCamp = value;
                    if (Bean<CoopBattleMan>.Instance != null)
                        Bean<CoopBattleMan>.Instance._ResetPlayerCamp();
                }
            }
        }

        /// <summary>
        /// Boss-mode role queues. shows holds the roles to display, up to _coopBossMaxViewHero.
        /// hides holds the overflow, which is promoted when a shown role leaves.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, FightRoleInfo> hides = new System.Collections.Generic.Dictionary<PlayerId, FightRoleInfo>();
        private System.Collections.Generic.Dictionary<PlayerId, FightRoleInfo> shows = new System.Collections.Generic.Dictionary<PlayerId, FightRoleInfo>();

        /// <summary>
        /// Hero status from the boss enter notification, keyed by hero server ID and consumed by
        /// _InitHeroStatusImpl.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, MultiBattleDungeonRoleStatusData>  heroStatus = new System.Collections.Generic.Dictionary<PlayerId, MultiBattleDungeonRoleStatusData>() ;
        /// <summary>
        /// Hero server IDs reported at 0 HP in boss mode. Relive notices remove them, and the enter
        /// notification clears the set.
        /// </summary>
        private System.Collections.Generic.HashSet<PlayerId> deads = new System.Collections.Generic.HashSet<PlayerId>();
        /// <summary>
        /// Damage ranking rows by role, replaced on each boss info sync.
        /// </summary>
        private System.Collections.Generic.Dictionary<PlayerId, CoopBossPlayerInfo> rankPlayers = new System.Collections.Generic.Dictionary<PlayerId, CoopBossPlayerInfo>();

        /// <summary>
        /// Starts with a 5 second period; boss and triple-room fights redefine it from config.
        /// </summary>
        private Unique.Counter notDamagableTimer = new Unique.Counter(5.0f);
        /// <summary>
        /// Boss countdown, taken from the static GetCoopBossCountDown call made through
        /// VirtualLuaMan on enter.
        /// </summary>
        public float DungeonCountdown = 0;

        /// <summary>
        /// Set when the host dies while fighting and the death settlement has been sent; cleared if
        /// the host is seen alive during settlement. While it is set, no boss-mode status is sent.
        /// </summary>
        private bool hostDead = false;

        public CoopBossInfo monsterInfo = new CoopBossInfo();



        /// <summary>
        /// -1 means no boss yet, so the first info sync is always treated as a new boss.
        /// </summary>
        private PlayerId currentBossId = new PlayerId(-1, 0);

        #endregion


        #region 协议管理

        private void _OnRoleEnterNotifySelfImpl(MultiBattleDungeonRoleEnterNotifySelf p)
        {
            // Resets all boss-mode state and rebuilds it from the enter notification. That covers
            // the view limit by device quality, the shown and hidden roles, saved hero status, the
            // damage ranking, the boss identity and the birth point. It ends in STATUS_ENTER with
            // the protocol buffer reset.
            _ProtocalRecieved();
            _curBattleID = p.battleId;
            var helper = CALTAVIA.Unity.Os.DeviceQuality;
            // Other quality levels keep the previous limit.
            if (helper == DeviceQuality.High)
            {
                this._coopBossMaxViewHero = Config.fight.coopBoss.high_quality_limit_heros;
            }
            else if (helper == DeviceQuality.Medium)
            {
                this._coopBossMaxViewHero = Config.fight.coopBoss.medium_quality_limit_heros;
            }
            else if (helper == DeviceQuality.Low)
            {
                this._coopBossMaxViewHero = Config.fight.coopBoss.low_quality_limit_heros;
            }

            hides.Clear();
            shows.Clear();
            heroStatus.Clear();
            deads.Clear();
            rankPlayers.Clear();
            hostDead = false;

            _dungeonID = p.dungeonId;

            DungeonCountdown = (float)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.DungeonMan", "GetCoopBossCountDown", p.dungeonPlayType);

            _fightRoleInfos.Clear();

            // The host is always shown; other roles are shown while fewer than the limit are.
            // Example: with a limit of 2 and roles A, B, host in that order, all three are shown,
            // because the host skips the check; a later role C goes to hides. Only shown roles get
            // an entry in _fightRoleInfos.
            for (int i = 0; i < p.roleInfos.Count; ++i)
            {
                var info = p.roleInfos[i];
                var roleId = new PlayerId(info.roleid, info.serverId);
                if (roleId == PlayerManager.Instance.GetHostPlayer().PlayerID || shows.Count < _coopBossMaxViewHero)
                {
                    FightRoleInfo roleInfo = null;
                    if (roleId == PlayerManager.Instance.GetHostPlayer().PlayerID)
                        roleInfo = FightRoleInfo.CreateSelfRoleInfo((DungeonPlayType)p.dungeonPlayType);
                    else
                        roleInfo = FightRoleInfo.CreateOthersRoleInfo(p.roleInfos[i], true);
                    _fightRoleInfos.Add(roleInfo.playerId, roleInfo);
                    shows.Add(roleInfo.playerId, roleInfo);
                }
                else
                {
                    _AddToHideQueue(FightRoleInfo.CreateOthersRoleInfo(p.roleInfos[i], true));
                }
            }


            // The focus list is sent once all listed roles have been sorted.
            _CommitFocusPlayer();


            heroStatus.Clear();
            // Dictionary.Add throws if the same hero server ID appears twice; the same holds for
            // rankPlayers below.
            for (int i = 0; i < p.roleStatus.Count; ++i)
            {
                var status = p.roleStatus[i];
                var roleId = new PlayerId(status.heroUid, status.serverId);
                heroStatus.Add(roleId, p.roleStatus[i]);
            }

            for(int i = 0; i < p.allRoleDamage.Count; ++i)
            {
                var info = p.allRoleDamage[i];
                long roleId = info.roleId;
                int serverId = info.serverId;
                long damage = info.damage;
                string roleName = info.roleName;
                var rolePlayerId = new PlayerId(roleId, serverId);

                rankPlayers.Add(rolePlayerId, new CoopBossPlayerInfo()
                {
                    roleId = rolePlayerId,
                    roleName = roleName,
                    damage = damage,
                });
            }


            GDungeon dungeon = p.dungeonInfo;
            // Each non-null monster replaces monsterInfo with a new object, so the last one wins.
            // unitId, characterId and level start at 0 until a boss info sync or the spawn fills
            // them.
            for (int i = 0; i < dungeon.monsters.Count; ++i)
            {
                var m = dungeon.monsters[i];
                if (m != null)
                {
                    monsterInfo = new CoopBossInfo()
                    {
                        uuid = new PlayerId(m.uuid, 0),
                        monsterId = m.monsterid,
                    };
                }
            }


            // Birth point and rotation come from the first stage of the dungeon config. If it has
            // none, the previous values stay.
            var confDungeon = Config.Get<ConfDungeon>(dungeon.dungeonid);
            if (confDungeon != null)
            {
                int stageID = confDungeon.stages[0];
                var stage = Config.Get<Metadata.StageTemplate>(stageID);
                if(stage != null && stage.WorldBossBirthPoint != null)
                {
                    bossBirthPoint = stage.WorldBossBirthPoint.position;
                    bossBirthRot = stage.WorldBossBirthPoint.orientation;
                }
            }

            currentBossId = new PlayerId(-1, 0);

            BattleStatus = BossBattleStatus.STATUS_ENTER;
            DataDungeon curDungeon = NetDataUtil.ToDataDungeon(dungeon, false);
            curDungeon.playType = (DungeonPlayType)p.dungeonPlayType;
            Bean<DungeonMan>.Instance.RecvCoopBossDungeonEnter(curDungeon, p.cost);

            isCoopBossBattleFinished = false;

            // Slot 0 is reserved for the latest boss info sync. When the fight really starts, it
            // is replayed before any other buffered notice.
            restoreProtocols.Clear();
            restoreProtocols.Add(null);
            worldBossDamaged = false;
        }

        private void _OnRoleEnterNotifyOtherImpl(MultiBattleDungeonRoleEnterNotifyOther p)
        {
            // Ignores a notice about the host. Otherwise it only acts while a coop fight and a
            // boss flow are active: a first join fires an immediate stage event, and the role is
            // then shown or queued as hidden.
            _ProtocalRecieved();
            FightRoleInfo info = FightRoleInfo.CreateOthersRoleInfo(p.roleInfo, true);
            PlayerId roleId = new PlayerId(p.roleInfo.roleid, p.roleInfo.serverId);
            if (PlayerManager.Instance.GetHostPlayer().PlayerID == roleId)
            {
                LogMan.BattleVerbose("协议MultiBattleDungeonRoleEnterNotifyOther,服务器发送了玩家自身到公会boss战中!!!");
            }
            else
            {
                if (_inCoopBattle && !(BattleStatus == BossBattleStatus.STATUS_NONE))
                {
                    if (p.firstJoin)
                    {
                        Singleton<StageEventManager>.Instance.FireEvent(new WorldBossOtherPlayerEnterEvent(info), StageEventManager.Usage.Immediate);
                    }
                    _RoleEnterCallback(info);
                }
            }
        }
        #endregion

        #region 公会boss战管理

        private float _dungeonOverQuitTime = 0f;

        private void BossFightEnterImpl()
        {
            // Checks each tick until the fight core reports a real start. It then starts the
            // damage-protection window, switches to fighting and replays buffered notices in
            // order, skipping slot 0 if no sync arrived. Because the status is already fighting,
            // the replayed notices are handled directly.
            if (Bean<UnityFightMan>.Instance.Core.BattleRealStart)
            {
                notDamagableTimer.Redefine(Config.fight.coopBoss.not_damagable_time);
                notDamagableTimer.Exceed();

                BattleStatus = BossBattleStatus.STATUS_FIGHTING;
                for (int i = 0; i < restoreProtocols.Count; ++i)
                {
                    if (restoreProtocols[i] != null)
                    {
                        OnRecvWorldBossNotify(restoreProtocols[i]);
                    }
                }
                restoreProtocols.Clear();
            }
        }

        private void BossFightFightingImpl()
        {
            HostPlayer player = PlayerManager.Instance.GetHostPlayer();

            // Acts once per death: the host's death sends a Dead settlement, which moves the flow
            // to STATUS_SETTLEMENT, and hostDead stops a repeat.
            if (!hostDead && player.IsDead())
            {
                CommitWorldBossBattleGetReward(WorldBossSettlementType.Dead);
                hostDead = true;
            }
        }

        private void BossFightSettlementImpl()
        {
            HostPlayer player = PlayerManager.Instance.GetHostPlayer();
            // A host that was dead and is now alive again, after a relive, returns the flow to
            // fighting.
            if (hostDead && !player.IsDead())
            {
                BattleStatus = BossBattleStatus.STATUS_FIGHTING;
                hostDead = false;
            }
        }

        private void BossFightWaitNewBossImpl()
        {

        }

        private void BossFightExitImpl()
        {
            // Restores host damage and ends the boss flow before leaving. If the battle did not
            // finish, or the room is still working, the room leave is committed to the server;
            // otherwise the local room-leave handling runs directly.
            SetHostDamagable(true);
            notDamagableTimer.Exceed();
            BattleStatus = BossBattleStatus.STATUS_NONE;

            if (!isCoopBossBattleFinished || Bean<RoomMan>.Instance.IsWorking())
            {
                Bean<RoomMan>.Instance.CommitDuplicateRoomLeave();
            }
            else
            {
                _OnRoomLeave();
            }
        }

        private void TickBossBattleImpl(float deltaTime)
        {
            // Runs one step per tick for the current status; STATUS_NONE does nothing.
            switch (BattleStatus)
            {
                case BossBattleStatus.STATUS_ENTER:
                    BossFightEnter();
                    break;
                case BossBattleStatus.STATUS_FIGHTING:
                    BossFightFighting();
                    break;
                case BossBattleStatus.STATUS_SETTLEMENT:
                    BossFightSettlement();
                    break;
                case BossBattleStatus.STATUS_WAIT_NEW_BOSS:
                    BossFightWaitNewBoss();
                    break;
                case BossBattleStatus.STATUS_EXIT:
                    BossFightExit();
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 公会boss队伍信息处理

        /// <summary>
        /// 添加到公会boss战，角色到隐藏队列
        /// </summary>
        private void _AddToHideQueueImpl(FightRoleInfo roleInfo)
        {
            // Duplicates are ignored, so the first stored info for a role is kept.
            if (!hides.ContainsKey(roleInfo.playerId))
            {
                hides.Add(roleInfo.playerId, roleInfo);
            }
        }

        /// <summary>
        /// 移出公会boss作战，移出隐藏队列
        /// </summary>
        private void _RemoveFromHideQueueImpl(PlayerId roleId)
        {
            if (hides.ContainsKey(roleId))
            {
                hides.Remove(roleId);
            }
        }

        /// <summary>
        /// 添加到公会boss战，角色进入回调(显示队列和隐藏队列)
        /// </summary>
        private void _RoleEnterCallbackImpl(FightRoleInfo roleInfo)
        {
            // If shows is full, the role goes to hides. Otherwise a role not yet shown is added to
            // shows, its player is created, it is removed from hides if present, and the focus
            // list is resent. A role that is already shown changes nothing.
            if (shows.Count >= _coopBossMaxViewHero)
            {
                _AddToHideQueue(roleInfo);
            }
            else
            {
                if (!shows.ContainsKey(roleInfo.playerId))
                {
                    shows.Add(roleInfo.playerId, roleInfo);
                    _CreateCoopBossBattlePlayer(roleInfo);
                    //添加新关注的玩家
                    if (hides.ContainsKey(roleInfo.playerId))
                    {
                        hides.Remove(roleInfo.playerId);
                    }
                    _CommitFocusPlayer();
                }
            }
        }

        private void _WorldBossRoleLeaveCallbackImpl(MultiBattleDungeonRoleLeaveNotify p)
        {
            // A hidden role is just dropped. A shown role's player object is destroyed, and if
            // that frees a slot, one hidden role is promoted and created. Which one depends on
            // Dictionary enumeration order, which the library does not define. The focus list is
            // resent only when a shown role left.
            PlayerId id = new PlayerId(p.roleId, p.serverId);
            _RemoveFromHideQueue(id);
            if (shows.ContainsKey(id))
            {
                shows.Remove(id);
                if (PlayerManager.Instance.HasPlayer(id))
                {
                    PlayerManager.Instance.DestroyPlayer(id, true);
                }

                if (shows.Count < _coopBossMaxViewHero)
                {
                    if (hides.Count > 0)
                    {
                        var enumerator = hides.GetEnumerator();
                        if (enumerator.MoveNext())
                        {
                            _CreateCoopBossBattlePlayer(enumerator.Current.Value);
                            shows[enumerator.Current.Key] = enumerator.Current.Value;
                            hides.Remove(enumerator.Current.Key);
                        }
                    }
                }

                _CommitFocusPlayer();
            }
        }

        private void _RoleLeaveCallbackImpl(PlayerId id)
        {
            // Only destroys the local player object, if one exists.
            if (PlayerManager.Instance.HasPlayer(id))
            {
                PlayerManager.Instance.DestroyPlayer(id, true);
            }
        }

        //公会boss战创建战斗角色

        private void _CreateCoopBossBattlePlayerImpl(FightRoleInfo roleInfo)
        {
            PlayerId id = roleInfo.playerId;

            // Creates the hero set from the role info, places the player at the stage birth
            // position and registers its hero units. An already present player is only logged.
            if (!PlayerManager.Instance.HasPlayer(id))
            {
                FightRoleCreater.CreateCoopBattleHero(StageManager.Instance.GetPlayType(), roleInfo, PlayerInfoManager.Instance.GetHostPlayerInfo().playerId);

                Player player = PlayerManager.Instance.GetPlayer(id);
                StageManager.Instance.CurrentStage.SetPlayerBirthPosition(player);

                Unique.StageUnits.StageUnitManager.Instance.AddHeroUnits(player);

            }
            else
            {
                LogMan.BattleVerbose("服务器发送进入的战斗玩家roleId为{0}已经在PlayerManager里头", roleInfo.playerId.ToString());
            }
        }

        //处理服务端发送来的血量信息
        private void _OnRecvCoopBossRoleStatusImpl(MultiBattleDungeonRoleStatusData status)
        {
            // Entries with heroUid 0 are ignored. Only exactly 0 HP marks a hero dead, and marks
            // are never removed here.
            if (status.heroUid == 0)
                return;

            if (status.hp == 0)
            {
                PlayerId playerId = new PlayerId(status.heroUid, status.serverId);
                deads.Add(playerId);
            }
        }

        public bool IsCoopBossPlayerDeadImpl(PlayerId roleId)
        {
            // The host's death comes from its own player object. Another role is dead only if
            // every one of its heroes is in deads. An unknown role is not dead, while a role with
            // an empty hero list counts as dead, because the loop never runs.
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (hostPlayer != null && roleId == hostPlayer.PlayerID)
            {
                return hostPlayer.IsDead();
            }
            else
            {
                List<DataHero> dataHeros = null;
                if (shows.ContainsKey(roleId))
                    dataHeros = shows[roleId].dataHeros;
                else if (hides.ContainsKey(roleId))
                    dataHeros = hides[roleId].dataHeros;
                if (dataHeros == null)
                    return false;

                for (int i = 0; i < dataHeros.Count; ++i)
                {
                    PlayerId playerIdOfData = new PlayerId(dataHeros[i].uuid, roleId.serverId);
                    if (!deads.Contains(playerIdOfData))
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool IsCoopBossPlayerOfflineImpl(PlayerId roleId)
        {
            // Always false.
            return false;
        }

        private void _OnRoleReliveImpl(PlayerId id)
        {
            // Only the host's relive resets the damage-protection timer, uses a challenge through
            // the static function for the play type, and clears worldBossDamaged; this needs a
            // current stage. Other known players are simply revived, and unknown ones are logged.
            if (id == PlayerManager.Instance.GetHostPlayer().PlayerID)
            {
                if (StageManager.Instance.CurrentStage != null)
                {
                    PlayerManager.Instance.GetHostPlayer().Relive();
                    notDamagableTimer.Reset();


                    if (StageManager.Instance.GetPlayType() == DungeonPlayType.CoopBossBattle)
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.WorldBossMan", "UseChallengeTimesInBattle");
                    else
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.CrossServerMan", "UseChallengeTimesInBattle");

                    worldBossDamaged = false;
                }
            }
            else if (PlayerManager.Instance.HasPlayer(id))
            {
                Player player = PlayerManager.Instance.GetPlayer(id);
                player.Relive();
            }
            else
            {
                LogMan.BattleVerbose("服务器发送复活的玩家roleId为{0}不在PlayerManager里头", id.roleId);
            }
        }

        /// <summary>
        /// 公会boss房主不允许受到任何伤害
        /// </summary>
        private void SetHostDamagableImpl(bool damagable)
        {
            // Applies to every hero slot below HeroNum. With no host player, nothing happens.
            HostPlayer hostPlayer = PlayerManager.Instance.GetHostPlayer();
            if (hostPlayer != null)
            {
                for (int i = 0; i < Player.HeroNum; ++i)
                {
                    Hero h = hostPlayer.GetHero(i);

                    if (h != null)
                    {
                        h.StageNotDamagable = !damagable;
                    }
                }

            }
        }


        /// <summary>
        /// Boss spawn pose from the dungeon's first stage, set by the enter notification.
        /// </summary>
        FFVector3 bossBirthPoint;
        FFVector3 bossBirthRot;
        public void SpawnNewWorldBossImpl()
        {
            // Does nothing if a monster unit with the current unitId exists, so repeated calls do
            // not spawn a second boss.
            if (Singleton<StageUnitManager>.Instance.HasStageUnit(UnitType.UnitTypeMonster, monsterInfo.unitId))
                return;


            int level = monsterInfo.monsterLevel;
            // In the CoopBossBattle play type, the level is used as a 1-based index into the
            // config table, clamped to the table's length. Example: level 7 with a 5-entry table
            // reads index 4, and level 3 reads index 2. monsterLevel must be at least 1 here.
            if (StageManager.Instance.GetPlayType() == DungeonPlayType.CoopBossBattle)
            {
                level = System.Math.Min(monsterInfo.monsterLevel, Config.worldbossconst.bossLevel.Length);
                level = Config.worldbossconst.bossLevel[level-1];
            }

            

            // Metadata for one normal monster at the saved birth pose, with the computed level as
            // the level override.
            Metadata.NormalMonsterMetadata monsterMetadata = new Metadata.NormalMonsterMetadata
            {
                id = 1,
                group = 1,
                type = Metadata.StageUnitMetadataType.NormalMonster,
                position = bossBirthPoint,
                orientation = bossBirthRot,
                monsterTemplateID = monsterInfo.monsterId,
                showInLowDevice = true,
                overrideAI = 0,
                overrideLevel = level,
            };


            Client.StageUnits.Monster monster = Bean<UnityFightMan>.Instance.Core.SimulatorImpl.CreateMonster(monsterInfo.unitId, monsterMetadata.monsterTemplateID, monsterMetadata.group,
                                            monsterMetadata.position, monsterMetadata.orientation, true, monsterMetadata);
            // The boss gets its server ID and is kept alive locally until the server reports its
            // death. Its character ID is recorded for GetCharacterIDImpl.
            monster.Character.SetServerID(monsterInfo.uuid);
            monsterInfo.characterId = monster.Character.ID;
            currentBossId = monsterInfo.uuid;
            monster.Character.NeverDie = true;
            AddBattleUnit(monster.Character, monsterInfo.uuid);
        }

        #endregion

        #region 世界BOSS
        private void _SendWorldBossRoomStatusImpl()
        {
            TaskRoomStatusGet task = new TaskRoomStatusGet();
            task.OnFinish(_RecvWorldBossRoomStatus);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        private void _RecvWorldBossRoomStatusImpl(NetworkTask t)
        {
            // An accepted reply with room ID 0 means the client has no room. Host damage is
            // restored, the boss flow ends, and if the FSM is still in a battle-related state the
            // boss dungeon is left. Rejected replies change nothing.
            if (t.IsAccpeted)
            {
                TaskRoomStatusGet.Result res = t.GetResult() as TaskRoomStatusGet.Result;
                if (res != null)
                {
                    if (res.roomID == 0)
                    {
                        SetHostDamagable(true);
                        notDamagableTimer.Exceed();
                        BattleStatus = BossBattleStatus.STATUS_NONE;
                        //停留在此团本里头	
                        GameFSMStateType state = Singleton<CALTAVIA.Game.Game>.Instance.GetFSMState();
                        if (state == GameFSMStateType.LoadingBattle ||
                            state == GameFSMStateType.Battle ||
                            state == GameFSMStateType.PreEnterStage)
                        {
                            Bean<DungeonMan>.Instance.LeaveCoopBossDungeon();
                        }
                    }
                }
            }
        }



        /// <summary>
        /// 处理服务端同步的世界BOSS信息
        /// </summary>
        private void OnReceiveMultiBattleDungeonWorldBossInfoSyncNotifyImpl(MultiBattleDungeonWorldBossInfoSyncNotify p)
        {
            // A new boss ID gets a fresh unit ID, with its HP pushed to DataUnitManager in
            // advance. If the old unit still exists, it is destroyed and the kill effect is shown,
            // and no new boss is spawned in this call. Otherwise the new boss is spawned now.
            PlayerId newBossId = new PlayerId(p.bossId, 0);
            if (currentBossId != newBossId)
            {
                int oldUnitId = monsterInfo.unitId;
                int newUnitId = Bean<UnityFightMan>.Instance.Core.SimulatorImpl.GetNextNPCID();
                Singleton<DataUnitManager>.Instance.PushServerNPCHP(newUnitId, p.bossRemainBlood);
                monsterInfo.unitId = newUnitId;
                monsterInfo.monsterLevel = p.bossLevel;
                monsterInfo.uuid = newBossId;
                currentBossId = newBossId;
                StageUnit stageUnit = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeMonster, oldUnitId);
                if (stageUnit != null)
                {
                    Singleton<StageUnitManager>.Instance.DestroyStageUnit(stageUnit);
                    Singleton<UnityFightUISystem>.Instance.ShowWorldBossKill();
                }
                else
                {
                    SpawnNewWorldBoss();
                }
            }

            // The live unit takes the server HP. With no unit, the HP is pushed to DataUnitManager
            // under the unit ID, provided that ID is positive.
            StageUnit unit = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeMonster, monsterInfo.unitId);
            BattleStageUnit battleStageUnit = unit as BattleStageUnit;

            if (battleStageUnit != null)
            {
                battleStageUnit.Character.SetHP(p.bossRemainBlood);
            }
            else
            {
                if (monsterInfo.unitId > 0)
                    Singleton<DataUnitManager>.Instance.PushServerNPCHP(monsterInfo.unitId, p.bossRemainBlood);

            }

            // Ranking rows come only from newActors; damageRank then fills in their damage.
            // Statistics are cleared and rebuilt. The host is added even when it is not among the
            // actors, and other unknown roles are skipped.
            rankPlayers.Clear();
            for (int i = 0; i < p.newActors.Count; ++i)
            {
                var actor = p.newActors[i];
                PlayerId id = new PlayerId(actor.roleId, actor.serverId);
                if (!rankPlayers.ContainsKey(id))
                {
                    rankPlayers.Add(id, new CoopBossPlayerInfo
                        {
                            roleId = id,
                            roleName = actor.roleName,
                            damage = 0
                        });
                }
            }

            

            Bean<FightStatisticMan>.Instance.Clear();
            for (int i = 0; i < p.damageRank.Count; ++i)
            {
                GServerRoleDamage info = p.damageRank[i];
                PlayerId id = new PlayerId(info.roleId, info.serverId);
                if (rankPlayers.ContainsKey(id))
                {
                    var roleInfo = rankPlayers[id];
                    roleInfo.damage = info.damage;
                    Bean<FightStatisticMan>.Instance.PushCoopBossStatistic(
                    id
                    , roleInfo.roleName
                    , StatisticItem.Create(FightStatisticsType.Damage, roleInfo.damage, roleInfo.damage, 0));

                }
                else if (id == PlayerManager.Instance.GetHostPlayer().PlayerID)
                {
                    Bean<FightStatisticMan>.Instance.PushCoopBossStatistic(
                        id
                        , PlayerManager.Instance.GetHostPlayer().Name
                        , StatisticItem.Create(FightStatisticsType.Damage, info.damage, info.damage, 0));
                }
            }


            // The host's own rank and the total damage come straight from the sync.
            Bean<FightStatisticMan>.Instance.SetCoopBossSelfRank(p.myRank);
            Bean<FightStatisticMan>.Instance.SetCoopBossTotalDamage(p.totalDamage);
        }

        public void CommitWorldBossBattleGetRewardImpl(WorldBossSettlementType reason)
        {
            // Switches to settlement before sending the request, so TickBossBattleImpl stops
            // checking for host death.
            BattleStatus = BossBattleStatus.STATUS_SETTLEMENT;

            TaskWorldBossGetReward task = new TaskWorldBossGetReward((int)reason);
            task.OnFinish(OnWorldBossBattleGetReward);
            Bean<NetworkMan>.Instance.SyncCommit(task);

            LogMan.Info("Settlement:" + reason);
        }

        private void OnWorldBossBattleGetRewardImpl(NetworkTask t)
        {
            var task = t as TaskWorldBossGetReward;
            // Only accepted replies show the settlement, with the reason, the basic reward and the
            // last-shot reward from the result.
            if (task.IsAccpeted)
            {
                TaskWorldBossGetReward.Result result = task.GetResult() as TaskWorldBossGetReward.Result;
                OnWorldBossBattleSettlement(result.reason, result.basic, result.shot);
            }
        }

        private void OnWorldBossBattleFinishedImpl(WorldBossBattleRewardNotify p)
        {
            // The finish notice ends the flow. The boss unit is removed, the finished flag stops
            // the waiting lock and boss sync buffering, and the settlement is shown with reason 2.
            BattleStatus = BossBattleStatus.STATUS_SETTLEMENT;
            var unit = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeMonster, monsterInfo.unitId);
            if (unit != null)
            {
                Singleton<StageUnitManager>.Instance.DestroyStageUnit(unit);
            }
            isCoopBossBattleFinished = true;
            OnWorldBossBattleSettlement(2, p.basic_reward, p.last_shot_reward);
        }

        private void OnWorldBossBattleSettlementImpl(int reason, GCostOrBonusResult basic, GCostOrBonusResult shot)
        {
            using (TempList<GCostOrBonusResult> results = TempList<GCostOrBonusResult>.Alloc())
            {
                // Both rewards are given fixed hint types and passed together to DungeonMan. The
                // settlement screen shows the host's total damage from fight statistics.
                basic.hint_type = 0;
                shot.hint_type = 7;
                results.Add(basic);
                results.Add(shot);
                Bean<DungeonMan>.Instance.DoDungeonRewardGet(results, true);
                Singleton<FightUIManager>.Instance.ShowWorldBossSettlement(reason, Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic().GetStatistic(FightStatisticsType.Damage, false));
            }
        }

        private void _SendCoopBossRoleStatusImpl()
        {
            // Skipped once the host's death settlement has been sent. While the host is dead, one
            // status with 0 HP for every hero is sent, and later ones are held back until the host
            // is alive again.
            if (hostDead)
                return;

            var hostPlayer = PlayerManager.Instance.GetHostPlayer();
            bool playerDead = hostPlayer.IsDead();
            if (hostPlayer.Avatar != null && !_coopBossSentIfDead)
            {
                using (TempList<MarshalData> list = TempList<MarshalData>.Alloc())
                {
                    for (int i = 0; i < 1 + 2 * Player.PartnerNum; i++)
                    {
                        Hero h = hostPlayer.GetHero(i);
                        if (h != null)
                        {
                            list.Add(new MultiBattleDungeonRoleStatusData()
                            {
                                heroUid = h.GetServerID().roleId,
                                serverId = h.GetServerID().serverId,
                                hp = playerDead ? 0 : h.GetCurrentHP(),
                                anger = (int)h.Rage,
                                pos = h.Position.ToGPosition(),
                            });
                        }
                    }

                    BackgroundSingletonTask<BGTaskMultiBattle>.Instance.SendRoleStatus(hostPlayer.PlayerID.roleId, list);
                }
            }
            if(playerDead)
                _coopBossSentIfDead = true;
            else
                _coopBossSentIfDead = false;
        }

        /// <summary>
        /// Notices buffered while the boss flow is in STATUS_NONE or STATUS_ENTER; slot 0 is
        /// reserved for the latest boss info sync.
        /// </summary>
        private System.Collections.Generic.List<LANRAREL.IO.Protocol> restoreProtocols = new System.Collections.Generic.List<LANRAREL.IO.Protocol>();
        private void OnRecvWorldBossNotifyImpl(LANRAREL.IO.Protocol p)
        {
            // An enter-self notice is always handled; an error is logged if a boss flow is already
            // running.
            if (p is MultiBattleDungeonRoleEnterNotifySelf)
            {
                if (!(BattleStatus == BossBattleStatus.STATUS_NONE))
                {
                    LogMan.Error("Error:Receive Proto MultiBattleDungeonRoleEnterNotifySelf in error status!!!Current status {0}", BattleStatus);
                }
                _OnRoleEnterNotifySelf((MultiBattleDungeonRoleEnterNotifySelf)p);
            }
            else if (BattleStatus == BossBattleStatus.STATUS_NONE || BattleStatus == BossBattleStatus.STATUS_ENTER)
            {
                // Before fighting, a boss info sync only replaces slot 0, and only if the buffer
                // still exists and the battle has not finished. After the buffer has been replayed
                // and cleared, such syncs are dropped. Every other notice is appended. Once
                // fighting, each type goes straight to its handler.
                if (p is MultiBattleDungeonWorldBossInfoSyncNotify)
                {
                    if (restoreProtocols.Count > 0 && !isCoopBossBattleFinished)
                    {
                        restoreProtocols[0] = p;
                    }
                }
                else
                    restoreProtocols.Add(p);
            }
            else if (p is WorldBossBattleRewardNotify)
            {
                OnWorldBossBattleFinished((WorldBossBattleRewardNotify)p);
            }
            else if (p is MultiBattleDungeonRoleReliveNotify)
            {
                _OnRecvRoleReliveNotify((MultiBattleDungeonRoleReliveNotify)p);
            }
            else if (p is MultiBattleDungeonWorldBossInfoSyncNotify)
            {
                OnReceiveMultiBattleDungeonWorldBossInfoSyncNotify((MultiBattleDungeonWorldBossInfoSyncNotify)p);
            }
            else if (p is MultiBattleDungeonRoleLeaveNotify)
            {
                _WorldBossRoleLeaveCallback((MultiBattleDungeonRoleLeaveNotify)p);
            }
            else if (p is MultiBattleDungeonRoleEnterNotifyOther)
            {
                _OnRoleEnterNotifyOther((MultiBattleDungeonRoleEnterNotifyOther)p);
            }
        }

        #endregion
    }
}
