/*
 * Keeps the main-city view of nearby players in step with server notifications and with the host's
 * own movement. Appear, disappear, info, position and status events update a server-side
 * dictionary of GPlayer records plus a list of their arrival order, and set a dirty flag. While
 * the game is in the main city with a current stage, Tick sends the host position, reconciles the
 * displayed set when the flag is set, reveals players whose assets have finished loading, and
 * drives simulated wandering. Reconciling first destroys displayed players that are gone or in
 * another stage. It then creates new ones in server order, friends before others and idle players
 * before fighting ones, within per-stage limits and gated by a load cooldown counter. When config
 * simulate_player_move is on, server position updates are ignored and remote avatars roam between
 * random stage indicators instead.
 */
using UnityEngine;
using System.Collections.Generic;
using GPlayer = LANRAREL.Realm.GPlayer;
using Client;
using Unique;
using CALTAVIA;
using Object = UnityEngine.Object;
using Net = CALTAVIA.Net;
using Client.Character;
using Metadata;
using CALTAVIA.Unity;

namespace CALTAVIA
{
    /// <summary>
    /// 主城周围玩家的同步与显示管理
    /// </summary>
    public class CityMan : Bean<CityMan>
    {
        /// <summary>
        /// Starts true, matching OnInit, which subscribes the same five handlers; the setter only
        /// adds or removes subscriptions when the value really flips, so repeated sets never stack
        /// duplicate handlers.
        /// </summary>
        private bool _loadAroundPlayer = true;

        /// <summary>
        /// Per-player wandering state used only when simulate_player_move is on; entries are
        /// created lazily in TickPlayerPosition and pruned there once PlayerManager no longer has
        /// the player.
        /// </summary>
        public Dictionary<PlayerId, SimulateMoveData> simulateMoveDatas = new Dictionary<PlayerId, SimulateMoveData>();
        /// <summary>
        /// Scratch list reused on every tick to collect keys for removal, because the dictionary
        /// cannot be modified while it is being enumerated.
        /// </summary>
        public List<PlayerId> removeSimulateMoveList = new List<PlayerId>();
        public class SimulateMoveData
        {
            /// <summary>
            /// Seconds left before a new wander target is picked; TickPlayerPosition subtracts
            /// deltaTime and picks a target once this drops below zero, so setting it to 0 forces a
            /// pick on the next tick.
            /// </summary>
            public float waitTime = 0.0f;
            /// <summary>
            /// Index into the stage template's Indicator array; -1 means no target, and every check
            /// requires a value above 0, so index 0 is never used as a destination.
            /// </summary>
            public int currentIndicator = -1;
        }

        public bool LoadAroundPlayer
        {
            get { return _loadAroundPlayer; }
            set
            {
                // Without this guard, setting true twice would subscribe each handler a second
                // time and every notification would be processed twice.
                if (_loadAroundPlayer != value)
                {
                    _loadAroundPlayer = value;
                    if (_loadAroundPlayer)
                    {
                        BGTaskCity.Instance.OnPlayerAppear += OnPlayersAppear;
                        BGTaskCity.Instance.OnPlayerDisappear += OnPlayersDisappear;
                        BGTaskCity.Instance.OnPlayerInfoChange += OnPlayerInfoChange;
                        BGTaskCity.Instance.OnPlayerPositionChange += OnPlayersPositionChange;
                        BGTaskCity.Instance.OnPlayerStatusChange += OnPlayerStatusChange;
                    }
                    else
                    {
                        BGTaskCity.Instance.OnPlayerAppear -= OnPlayersAppear;
                        BGTaskCity.Instance.OnPlayerDisappear -= OnPlayersDisappear;
                        BGTaskCity.Instance.OnPlayerInfoChange -= OnPlayerInfoChange;
                        BGTaskCity.Instance.OnPlayerPositionChange -= OnPlayersPositionChange;
                        BGTaskCity.Instance.OnPlayerStatusChange -= OnPlayerStatusChange;
                    }
                }
            }
        }

        /// <summary>
        /// Host's last main-town stage and pose, filled by ExitMainCity or SetMainTownSaveData and
        /// cleared on logout; GetMainCityStageID lets its stageID override the configured city.
        /// </summary>
        public class MainTownSaveData
        {
            public int stageID;
            public Vector3 playerPosition;
            public Quaternion playerRotation;
        }
        MainTownSaveData _mainTownData;
        /// <summary>
        /// Arrival order of server-reported players, used as display priority; OnPlayerAppear keeps
        /// it free of duplicates and removal keeps it in line with the dictionary keys.
        /// </summary>
        private List<PlayerId> _serverAroundPlayerOrders = new List<PlayerId>();
        /// <summary>
        /// Latest known record of each nearby player, kept even for players that are not displayed,
        /// so later info, status and position notifies can still update them.
        /// </summary>
        private Dictionary<PlayerId, GPlayer> _serverAroundPlayers = new Dictionary<PlayerId, GPlayer>(); //服务器上指定位置的玩家列表
        /// <summary>
        /// Players actually created on this client; always a subset of what reconciliation allowed,
        /// and the source for destroy and limit checks.
        /// </summary>
        private HashSet<PlayerId> _clientAroundPlayers = new HashSet<PlayerId>(); //客户端玩家设备上指定位置的玩家列表
        /// <summary>
        /// Dirty flag read and cleared by Tick; set by server notifications, stage changes, forced
        /// reloads and by cooldown checks that need to retry later.
        /// </summary>
        private bool _aroundPlayerChanged = false;
        /// <summary>
        /// Players whose avatars are hidden until the combined bundle load operation reports done.
        /// </summary>
        private Dictionary<PlayerId, IBundleLoadOperation> _loadingPlayer = new Dictionary<PlayerId, IBundleLoadOperation>(); // 记录哪些角色还没显示出来
        #region debug data

        /// <summary>
        /// Debug switches: a fixed display limit that bypasses stage and settings limits, fake
        /// titles, and extra logging of protocol inconsistencies.
        /// </summary>
        public bool Debug_Limit_Player_Count = false;
        public int Debug_Limit_Player_Count_Num = 10;
        public bool Debug_Player_Title = false;
		public bool Check_Protocol = false;
		#endregion

		/// <summary>
		/// Robot ids count downward and are pre-decremented before use, so the first robot gets id
		/// -1001, the second -1002, and so on.
		/// </summary>
		private long _RobotPlayerIndex = -1000;

        /// <summary>
        /// Raised with the role id when the host selects another player; DeselectOtherPlayer is its
        /// counterpart.
        /// </summary>
        public FFAction<long> SelectOtherPlayer;
        public FFAction DeselectOtherPlayer;
        /// <summary>
        /// The bool argument is true only when the title comes from FakeGorgeousTitle and false for
        /// real updates.
        /// </summary>
        public FFAction<long, bool> OnCityPlayerTitleChanged;
        public FFAction<long, bool> OnCityPlayerNameChanged;
        public FFAction<long, bool> OnCityPlayerFactionNameChanged;
        /// <summary>
        /// Raised with the live displayed set whenever players are added or destroyed by
        /// reconciliation, reload or full teardown.
        /// </summary>
        public FFAction<IEnumerable<PlayerId>> OnPlayerAroundChange;

        /// <summary>
        /// Wires this manager to the network task, user, fight, sync and home-land events; it must
        /// run before Tick so the BGTaskCity instance exists when handlers are attached.
        /// </summary>
        public override void OnInit()
        {
			BackgroundSingletonTask<BGTaskVersionsSync>.Instance.onHotFix += CALTAVIA.Game.CommonTools.OnHotFixImmediatelyShow;
            // 监听周围玩家的接收
            Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskCity>.CreateInstance());
            // The instance was created and registered on the previous line, so these subscriptions
            // attach to that same background task.
            BGTaskCity.Instance.OnPlayerAppear += OnPlayersAppear;
            BGTaskCity.Instance.OnPlayerDisappear += OnPlayersDisappear;
            BGTaskCity.Instance.OnPlayerInfoChange += OnPlayerInfoChange;
            BGTaskCity.Instance.OnPlayerPositionChange += OnPlayersPositionChange;
            BGTaskCity.Instance.OnPlayerStatusChange += OnPlayerStatusChange;
            // Logout clears saved town data and the server-side lists; offline only forces the
            // next position send.
            Bean<UserMan>.Instance.OnUserLogout += _OnUserLogout;
            // Fight start and end are forwarded so the server can mark the host as in or out of
            // battle for other clients.
            Fight.UnityFightMan.Instance.OnStartFight += _SendEnterBattle;
            Fight.UnityFightMan.Instance.OnEndFight += _SendLeaveBattle;
            Net.SyncLayer.Instance.OnUserOffline += _OnUserOffLine;
            // The home-land scene reports single players through the same per-player handlers the
            // server batches use, so both sources feed one server-side dictionary.
            Game.HomeLandSceneMan.Instance.OnPlayerAppear += OnPlayerAppear;
            Game.HomeLandSceneMan.Instance.OnPlayerDisappear += OnPlayerDisappear;
            Game.HomeLandSceneMan.Instance.OnPlayerPositionChange += OnPlayerPositionChange;
            // Arrival events from simulated movement trigger idle time and facing at the
            // destination indicator.
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.PlayerNotifyMoveComplete, OnPlayerFinishedMove);
        }

        /// <summary>
        /// Order matters: the position send may flag a stage change, which the following update
        /// then handles in the same frame; loading checks run after creation so fast loads reveal
        /// players at once.
        /// </summary>
        public void Tick(float deltaTime)
        {
            // Outside the main city, or without a stage, no sending, reconciling or wandering
            // happens, but the cooldown below still advances.
            if (Singleton<CALTAVIA.Game.Game>.Instance.IsInMainCity() && Fight.StageManager.Instance.CurrentStage != null)
            {
                SendCurrentPos();
                if (_aroundPlayerChanged)
                {
                    // Cleared before updating because _UpdateAroundPlayers and its helpers set it
                    // again when the cooldown blocks creation, so the work resumes on a later
                    // tick.
                    _aroundPlayerChanged = false;
                    _UpdateAroundPlayers();
                }
                _TickLoadingPlayer();
                TickPlayerPosition(deltaTime);
            }
            // Advances every frame regardless of scene, so time spent elsewhere still counts
            // toward the creation cooldown.
            _AroundPlayerLoadCD.Increase(deltaTime);
        }

        /// <summary>
        /// Zero acts as "no stage sent yet": any real stage id then differs and forces a send plus
        /// a reconcile.
        /// </summary>
        int _preStageID = 0;
        FFVector3 _prePos;
        float _preSendTime;
        /// <summary>
        /// Tells the server which player was marked before notifying listeners; a null player fails
        /// the assert.
        /// </summary>
        public void SelectPlayer(Player p)
        {
            Global.Assert(p != null);
            BackgroundSingletonTask<BGTaskCity>.Instance.SendWeakPlayerMark(p.PlayerID.roleId);
            if (SelectOtherPlayer != null) SelectOtherPlayer(p.PlayerID.roleId);
        }
        public void DeselectPlayer()
        {
            if (DeselectOtherPlayer != null) DeselectOtherPlayer();
        }

        void _OnUserOffLine(RejectReason r)
        {
            // Resetting the stage id makes the next SendCurrentPos send unconditionally and
            // refresh the around list after reconnecting.
            _preStageID = 0;
        }

        void _OnUserLogout()
        {
            // Only the server-side lists are cleared here; displayed players are removed on the
            // next reconcile, because DestroyDisappearedPlayer no longer finds their records.
            _mainTownData = null;
            _serverAroundPlayers.Clear();
            _serverAroundPlayerOrders.Clear();
        }

        /// <summary>
        /// Sends only while online with a current stage. A periodic send needs more than 2 seconds
        /// since the last one and more than 0.5 units of horizontal movement; a stage change always
        /// sends.
        /// </summary>
        public void SendCurrentPos()
        {
            if (Fight.StageManager.Instance.CurrentStage != null && Bean<NetworkMan>.Instance.IsOnline)
            {
                int stageID = Fight.StageManager.Instance.CurrentStageID;
                FFVector3 pos = Singleton<HeroManager>.Instance.GetHostLeader().Position;
                bool send = false;
                //移动直接改变 返回主城改变不了问题
                if (Time.time - _preSendTime > 2f && pos.SqrDistanceWithoutHeight(_prePos) > (0.5f * 0.5f))
                {
                    // With simulated movement on, periodic moves are sent only in the home land;
                    // elsewhere only stage changes reach the server.
                    send = !Config.city.simulate_player_move || Bean<CALTAVIA.Game.HomeLandSceneMan>.Instance.IsInHomeLand();
                }
                if (stageID != _preStageID)
                {
                    send = true;
                    // A new stage means the around list may hold players from the old stage, so
                    // reconciliation is requested.
                    _aroundPlayerChanged = true;
                }
                if (send)
                {
                    // Home-land moves go through a Lua function using the network position type,
                    // while city moves go through the background task with the stage id.
                    if (Bean<CALTAVIA.Game.HomeLandSceneMan>.Instance.IsInHomeLand())
                    {
                        Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc("FF.HomeLandSceneMan", "SendPlayerMove", NetDataUtil.ToGPosition(pos));
                    }
                    else
                    {
                        BackgroundSingletonTask<BGTaskCity>.Instance.SendWeakMove(stageID, pos);
                    }

                    // Updated only after a send, so the distance and time tests measure from the
                    // last sent state, not from the previous frame.
                    _preStageID = stageID;
                    _prePos = pos;
                    _preSendTime = Time.time;
                }
            }
        }

        /// <summary>
        /// Records the host pose and stage before tearing down all displayed players; zeroing the
        /// stage id makes re-entry send the position and rebuild the around list.
        /// </summary>
        public void ExitMainCity()
        {
            if (_mainTownData == null) _mainTownData = new MainTownSaveData();
            _mainTownData.playerPosition = (Vector3)Singleton<HeroManager>.Instance.GetHostLeader().Position;
            _mainTownData.playerRotation = (Quaternion)Singleton<HeroManager>.Instance.GetHostLeader().Rotation.ToQuaternion();
            _mainTownData.stageID = Fight.StageManager.Instance.CurrentStageID;
            DestroyAllPlayers();
            _preStageID = 0;
        }

        /// <summary>
        /// Public counterpart to the logout handler; it also destroys the host's heroes and drops
        /// the saved town data, but leaves the server lists alone.
        /// </summary>
        public void OnUserLogout()
        {
            Client.Character.HostPlayer host = Client.Character.PlayerManager.Instance.GetHostPlayer();
            if (host != null) host.DestroyAllHeros();
            _mainTownData = null;
        }

        /// <summary>
        /// Sets only stage and position; the rotation keeps whatever an earlier ExitMainCity
        /// stored, or the default value on a new record.
        /// </summary>
        public void SetMainTownSaveData(int stageID, Vector3 pos)
        {
            if (_mainTownData == null) _mainTownData = new MainTownSaveData();
            _mainTownData.playerPosition = pos;
            _mainTownData.stageID = stageID;
        }
        public MainTownSaveData GetSaveData()
        {
            return _mainTownData;
        }
        /// <summary>
        /// Starts from the default stage and scans conditions from last to first, so each finished
        /// one overwrites the id and the lowest-index finished condition wins. With two conditions
        /// both finished, the id ends at the first one's stage. Saved town data then overrides
        /// everything.
        /// </summary>
        public int GetMainCityStageID()
        {
            var d = Config.city;
            int id = d.default_stage_id;
            if (d.city_change_conditions != null)
            {
                for (int i = d.city_change_conditions.Length - 1; i >= 0; i--)
                {
                    if (Bean<TaskMan>.Instance.IsTaskFinished(d.city_change_conditions[i].finished_task_id))
                    {
                        id = d.city_change_conditions[i].stage_id;
                    }
                }
            }
            if (_mainTownData != null) id = _mainTownData.stageID;
            return id;
        }
        DataRemotePlayer _battleFriendRecommend;
        /// <summary>
        /// One-shot read: the stored recommendation is cleared, so a second call returns null until
        /// another is pushed.
        /// </summary>
        public DataRemotePlayer PickBattleRecommendFriend()
        {
            DataRemotePlayer p = _battleFriendRecommend;
            _battleFriendRecommend = null;
            return p;
        }
        /// <summary>
        /// Stores only non-friends whose role type is a real player, replacing any earlier pending
        /// recommendation.
        /// </summary>
        public void PushBattleRecommendFriend(LANRAREL.Realm.GRoleInfo info)
        {
            if (!Bean<FriendMan>.Instance.IsFriend(new PlayerId(info.roleid, info.serverId)) && info.roletype == (int)RoleType.Player)
            {
                _battleFriendRecommend = NetDataUtil.ToDataRemotePlayer(info);
            }
        }

        /// <summary>
        /// Builds a client Player and its main hero from a server record. Missing career or hero
        /// config skips the player silently unless Check_Protocol logs it, and nothing is added to
        /// the displayed set in that case.
        /// </summary>
        private void _CreatePlayer(GPlayer info)
        {
			// While a stage switch is in progress nothing is created, yet callers still count the
			// call toward their per-pass limit.
			if (inSwichingStage) return;
            ConfRoleCareer career = Config.Get<ConfRoleCareer>(info.career, true);
            if (career == null)
            {
                if (Check_Protocol)
                {
                    LogMan.Warning("玩家{1}(id:{0})的职业不存在，职业id = {2}", info.roleid, info.rolename, info.career);
                }
            }
            else
            {
                ConfHero hero = Config.Get<ConfHero>(info.mainHeroId, true);
                if (hero == null) //注意：换的时候，临时的玩家的MainHeroId是0
                {
                    if (Check_Protocol)
                    {
                        LogMan.Warning("玩家{1}(id:{0})的hero配置{2}不存在", info.roleid, info.rolename, info.mainHeroId);
                    }
                }
                else
                {
                    Client.Character.Player p = null;
                    PlayerId id = new PlayerId(info.roleid);
                    // The host's own id is rejected outright; an existing remote player is reused
                    // and gets a fresh hero below instead of a second Player.
                    if (Client.Character.PlayerManager.Instance.HasPlayerEx(id))
                    {
                        if (Client.Character.PlayerManager.Instance.IsHostPlayer(id))
                        {
                            LogMan.Error("服务器传来了玩家自己{0}！！！", id);
                            return;
                        }
						else
						{
							LogMan.Error("主城试图创建重复的玩家{0}！！！", id);
							p = Client.Character.PlayerManager.Instance.GetPlayer(new PlayerId(info.roleid));
						}
                    }
                    else
                    {
                        p = Client.Character.PlayerManager.Instance.CreatePlayer(new PlayerInfo(info));
                    }

                    // The hero data comes from the server record with naked attributes, so city
                    // avatars show level, name and look but no combat stats.
                    RemotePlayerDataHero data = new RemotePlayerDataHero(info.roleid, Bean<ServerMan>.Instance.GetCurrentServerId())
                    {
						cfgId = info.mainHeroId,
                        level = info.level, HeroName = info.rolename, PlayerName = info.rolename,
                        ChangeNpcId = info.change_npc_id
                    };
                    data.SetMainHeroFlag(true);
                    data.SetToNakedAttributes();
                    Client.Character.Hero hh = p.CreateHero(0, data, true, true, false, false);

                    #region hot_fix_011 改时装
                    // Transformation into an NPC look is capped per device quality; with a cap of
                    // 3 and three players already transformed, a fourth keeps its normal look.
                    if (info.change_npc_id != 0)
                    {
                        var temp = Config.Get<NPCPresentTemplate>(info.change_npc_id, true);
                        if (temp != null)
                        {
                            int max = GetMainCityChangePresentCount();
                            if (changePresentPlayers.Count < max)
                            {
                                changePresentPlayers.Add(p.PlayerID);
                                hh.Transformation(temp, true, true);
                            }
                        }
                    }
                    #endregion

                    // Snaps the server position onto the ground using the hero's skin width before
                    // any random placement overrides it.
                    hh.Position = Fight.StageManager.GetCharacterPositionOnGround(NetDataUtil.ToVector3(info.position), hh.SkinWidth); //注意：主城里是不流矫正后的地位置的。
                    //Random random for robot
                    if (Config.city.simulate_player_move)
                    {
                        var temp = Fight.StageManager.Instance.CurrentStageTemplate;
                        if (temp != null)
                        {
                            // A random indicator is used only when its index is above 0 and it
                            // carries main-town metadata; otherwise the server position is kept.
                            int i = temp.GetRandomIndicator(Fight.FightRandomMan.Instance.RandomSingle());
                            if (i > 0)
                            {
                                var indicator = temp.Indicator[i];
                                if (indicator.maintownMetaData!=null)
                                {
                                    FFVector3 pos = indicator.position;
                                    hh.Position = pos;
                                }
                            }
                        }
                    }
                    // Random facing avoids every avatar spawning with the same heading.
                    hh.Rotation = FFRotation1.FromDegree(Random.Range(0f, 360f));
                    Singleton<Unique.StageUnits.StageUnitManager>.Instance.AddHeroUnit(hh.ID, true, true);
                    p.RefreshScenePet();
                    // Hides the avatar until its models and effects are loaded; _TickLoadingPlayer
                    // reveals it later.
                    _AddLoadingPlayer(p);
                    // Recorded with the current server id so it matches keys in the server
                    // dictionary; resetting the cooldown delays the next creation.
                    _clientAroundPlayers.Add(new PlayerId(info.roleid, Bean<ServerMan>.Instance.GetCurrentServerId()));
                    _AroundPlayerLoadCD.Reset();
                }
            }
        }

        /// <summary>
        /// Gathers the view's bundle operations plus stand and move action effects into one
        /// combined operation; if that is already done, the player stays visible and is not
        /// tracked.
        /// </summary>
        private void _AddLoadingPlayer(Client.Character.Player p)
        {
            using (var resOps = CALTAVIA.TempList<IBundleLoadOperation>.Alloc())
            {
                var hero = p.Avatar;
                var view = Singleton<Fight.UnityStageModelViewSystem>.Instance.GetView(p.Avatar);

                if (view != null)
                {
                    view.GetBunldeLoadOperation(resOps);
                    // The hero object serves only as a key for the effect preload, as the inline
                    // note says.
                    CharacterPreloader.PreloadGFXAction(view.GetModel().Bundle, hero.StandAction, true, hero/*effactOps仅在此作为Key*/, resOps);
                    CharacterPreloader.PreloadGFXAction(view.GetModel().Bundle, hero.MoveAction, true, hero/*effactOps仅在此作为Key*/, resOps);
                }

                var loadOps = ResourceManAsync.Instance.GetBundleLoadOperation(resOps);
                if (false == loadOps.isDone)
                {
                    // Hidden first and tracked second, so a player is never visible with
                    // half-loaded assets while waiting.
                    hero.stageUnit.HideTemporial();
                    _loadingPlayer.Add(p.PlayerID, loadOps);
                }
            }
        }

        /// <summary>
        /// Reveals players whose loads have finished; entries are collected and removed after
        /// enumeration because the dictionary cannot change mid-loop. Players already destroyed are
        /// simply dropped from tracking.
        /// </summary>
        private void _TickLoadingPlayer()
        {
            using (var removeList = TempList<PlayerId>.Alloc())
            {
                Dictionary<PlayerId, IBundleLoadOperation>.Enumerator iter = _loadingPlayer.GetEnumerator();
                while (iter.MoveNext())
                {
                    IBundleLoadOperation ops = iter.Current.Value;
                    if (ops != null && ops.isDone)
                    {
                        removeList.Add(iter.Current.Key);
                        Client.Character.Player p = Client.Character.PlayerManager.Instance.GetPlayer(iter.Current.Key);
                        if (p != null && p.Avatar != null)
                        {
                            p.Avatar.stageUnit.ShowAfterTemporialHide();
                        }
                    }
                }

                for (int i = 0; i < removeList.Count; ++i)
                {
                    _loadingPlayer.Remove(removeList[i]);
                }
            }
        }

        /// <summary>
        /// 注：需要强制刷新玩家时，可以直接调用该函数
        /// </summary>
        public void ReloadPlayers()
        {
            // Trims the displayed set only when it exceeds the limit. Walking backwards, up to the
            // friend limit of friends are kept, then non-friends until the total limit, and the
            // rest are destroyed.
            int max = GetPlayerLimitCount();
            if (_clientAroundPlayers.Count <= max) return;
            // Example: limit 5, friend limit 2, eight shown with three friends; two friends and
            // three non-friends stay, while one friend and two others are destroyed.
            int fmax = _GetFriendLimitCount();
            int fcount = 0, count = 0;
            using (var l = TempList<PlayerId>.Alloc())
            {
                // The set is copied to a list first because DestroyPlayer removes entries from it;
                // which players survive follows the set's enumeration order.
                var iter = _clientAroundPlayers.GetEnumerator();
                while (iter.MoveNext()) l.Add(iter.Current);
                for (int i = l.Count - 1; i >= 0; --i)
                {
                    PlayerId id = l[i];
                    if (fcount < fmax)
                    {
                        if (Bean<FriendMan>.Instance.IsFriend(id))
                        {
                            fcount++;
                            count++;
                            l.RemoveAt(i);
                        }
                    }
                }
                for (int i = l.Count - 1; i >= 0; --i)
                {
                    PlayerId id = l[i];
                    if (count < max)
                    {
                        if (!Bean<FriendMan>.Instance.IsFriend(id))
                        {
                            count++;
                            l.RemoveAt(i);
                        }
                    }
                }
                for (int i = 0; i < l.Count; ++i)
                {
                    DestroyPlayer(l[i]);
                }
            }
            if (OnPlayerAroundChange != null) OnPlayerAroundChange(_clientAroundPlayers);
            // Requests a reconcile so server players not yet shown can fill any room left after
            // trimming.
            _aroundPlayerChanged = true;
        }

        private void DestroyAllPlayers()
        {
            // Copies the ids before destroying because each DestroyPlayer call shrinks the set
            // being read.
            using (var l = TempList<PlayerId>.Alloc())
            {
                var iter = _clientAroundPlayers.GetEnumerator();
                while (iter.MoveNext()) l.Add(iter.Current);
                for (int i = 0; i < l.Count; ++i)
                {
                    DestroyPlayer(l[i]);
                }
            }
            if (OnPlayerAroundChange != null) OnPlayerAroundChange(_clientAroundPlayers);
            // Every transformation slot is freed since no displayed player remains.
            changePresentPlayers.Clear();
        }

        /// <summary>
        /// Removes the player from PlayerManager if present, and always from the loading, displayed
        /// and transformation tracking, so stale ids cannot hold a slot.
        /// </summary>
        private void DestroyPlayer(PlayerId roleID)
        {
            Client.Character.Player p = Client.Character.PlayerManager.Instance.GetPlayer(roleID);
            if (p != null)
            {
                Client.Character.PlayerManager.Instance.DestroyPlayer(roleID, true);
            }
            _loadingPlayer.Remove(roleID);
            _clientAroundPlayers.Remove(roleID);
            changePresentPlayers.Remove(roleID);
        }

        void _SendEnterBattle()
        {
            // Sends the current dungeon id so other clients can see which battle the host entered.
            BackgroundSingletonTask<BGTaskCity>.Instance.SendPlayerEnterBattle(Fight.StageManager.Instance.CurrentDungeonID);
        }

        void _SendLeaveBattle()
        {
            BackgroundSingletonTask<BGTaskCity>.Instance.SendPlayerLeaveBattle();
        }

        void OnPlayersAppear(LANRAREL.Realm.PlayerAround pr)
        {
            for (int i = 0, count = pr.players.Count; i < count; ++i)
            {
                OnPlayerAppear(pr.players[i]);
            }
        }
        /// <summary>
        /// Records are keyed with the current server id. A repeat appearance overwrites the record
        /// but keeps the player's original place in the order list.
        /// </summary>
        void OnPlayerAppear(LANRAREL.Realm.GPlayer pr)
        {
            PlayerId id = new PlayerId(pr.roleid, Bean<ServerMan>.Instance.GetCurrentServerId());
            if (_serverAroundPlayers.ContainsKey(id) && Check_Protocol) LogMan.Error("PlayerAround: 重复的玩家, name={0},id={1}", pr.rolename, id);
            _serverAroundPlayers[id] = pr;
            if (!_serverAroundPlayerOrders.Contains(id)) _serverAroundPlayerOrders.Add(id);
            _aroundPlayerChanged = true;
        }
        void OnPlayersDisappear(LANRAREL.Realm.PlayerLeaveNotify p)
        {
            for (int i = 0, count = p.playerList.Count; i < count; ++i)
            {
                OnPlayerDisappear(p.playerList[i]);
            }
        }
        /// <summary>
        /// Unknown ids are ignored, keeping the order list and dictionary in step; the displayed
        /// avatar is removed on the next reconcile.
        /// </summary>
        void OnPlayerDisappear(long p)
        {
            PlayerId id = new PlayerId(p, Bean<ServerMan>.Instance.GetCurrentServerId());
            if (!_serverAroundPlayers.ContainsKey(id))
            {
                if (Check_Protocol) LogMan.Error("PlayerLeaveNotify: 没出现过的玩家, id={0}", id);
                return;
            }
            _serverAroundPlayers.Remove(id);
            _serverAroundPlayerOrders.Remove(id);
            _aroundPlayerChanged = true;
        }

        /// <summary>
        /// Always destroys vanished players first, but creates new ones only once the cooldown has
        /// run out. Idle players get the first pass; a second pass then allows players in battle.
        /// </summary>
        void _UpdateAroundPlayers()
        {
            bool usefulPlayersChanged = DestroyDisappearedPlayer();
            if (_AroundPlayerLoadCD.IsNotExceed())
            {
                // Keeps the flag set so the update is retried every tick until the cooldown
                // expires.
                _aroundPlayerChanged = true; // 保证时间到时，一定会进入循环
            }
            else
            {
                usefulPlayersChanged |= ShowNewAppearedPlayers(false);
                usefulPlayersChanged |= ShowNewAppearedPlayers(true);
            }
            // Listeners are notified only when something was actually created or destroyed.
            if (usefulPlayersChanged && OnPlayerAroundChange != null) OnPlayerAroundChange(_clientAroundPlayers);
        }

        /// <summary>
        /// 删掉不在同一场景的玩家
        /// 注意：整个City模块里，跟场景有关的检查都不用Dungeon的，全部用StageID
        /// </summary>
        /// <returns></returns>
        bool DestroyDisappearedPlayer()
        {
            // Destroys each displayed player whose server record is missing or whose sceneId
            // differs from the current stage id; the ids are collected first because DestroyPlayer
            // edits the set.
            bool usefulChanged = false;
            int stageId = Fight.StageManager.Instance.CurrentStageID;
            using (var tl = TempList<PlayerId>.Alloc())
            {
                var iter = _clientAroundPlayers.GetEnumerator();
                while (iter.MoveNext())
                {
                    GPlayer p = _serverAroundPlayers.GetEx(iter.Current);
                    if (p == null || p.sceneId != stageId) tl.Add(iter.Current);
                }
                for (int i = 0; i < tl.Count; ++i)
                {
                    DestroyPlayer(tl[i]);
                    usefulChanged = true;
                }
            }
            return usefulChanged;
        }
        /// <summary>
        /// 添加周围的玩家，首先添加在列表的前面的玩家，所以，需要对玩家进行优先级排序
        /// 注意：周围玩家的优先级不会在玩家移动时运行时再刷新。只有在玩家获得新的周围玩家列表时才会刷新。
        /// </summary>
        /// <param name="showPlayersInBattle">是否允许优先显示在战斗状态中的玩家</param>
        bool ShowNewAppearedPlayers(bool showPlayersInBattle)
        {
            // Quick exit when the display is full or the server knows no more players than are
            // shown; the count comparison assumes shown players are among the server records.
            int max = GetPlayerLimitCount();
            if (_clientAroundPlayers.Count >= max || _serverAroundPlayers.Count <= _clientAroundPlayers.Count) return false;
            bool usefulChanged = false;
            int fmax = _GetFriendLimitCount();
            using (TempList<PlayerId> l0 = TempList<PlayerId>.Alloc())
            using (TempList<PlayerId> l1 = TempList<PlayerId>.Alloc())
            {
                // Splits the server list into friends and others, both kept in server order.
                _DividePlayersInServerList(l0, l1);
                int fcount = _GetFriendCountInClientList();
                // Friends get their own quota. Example: friend limit 3 with 1 shown, total limit
                // 10 with 7 shown, gives min(2, 3) = 2 friend slots; others then fill whatever
                // room remains.
                if (fcount < fmax && l0.Count > fcount)
                {
                    usefulChanged = _ShowPlayersInList(l0, showPlayersInBattle, Mathf.Min(fmax - fcount, max - _clientAroundPlayers.Count));
                }
                usefulChanged |= _ShowPlayersInList(l1, showPlayersInBattle, max - _clientAroundPlayers.Count);

                return usefulChanged;
            }
        }

        /// <summary>
        /// Creates players from idList in order until limitCount creations or the cooldown stops
        /// it; skips players already shown, in another stage, the host, or in battle unless
        /// allowed.
        /// </summary>
        bool _ShowPlayersInList(IList<PlayerId> idList, bool showPlayersInBattle, int limitCount)
        {
            if (limitCount <= 0) return false;
            bool usefulChanged = false;
            int stageId = Fight.StageManager.Instance.CurrentStageID;
            int count = 0;
            for (int i = 0; i < idList.Count; ++i)
            {
                // _CreatePlayer resets the cooldown, so this check spaces later creations out;
                // setting the flag makes the work resume on a later tick.
                if (_AroundPlayerLoadCD.IsNotExceed())
                {
                    _aroundPlayerChanged = true; // 保证时间到时，一定会进入循环
                    return usefulChanged;
                }
                PlayerId id = idList[i];
                // The indexer is used without a check because ids here come from
                // _DividePlayersInServerList, which adds only ids present in the dictionary.
                GPlayer info = _serverAroundPlayers[id];
                if (_clientAroundPlayers.Contains(id) || info.sceneId != stageId) continue;
                if (id == Client.Character.PlayerManager.Instance.GetHostPlayer().PlayerID) continue; //如果本机玩家不在同一场景没有问题，而在同一场景的话，由于他在周围列表里出现，所以本机也会被加到玩家列表，而这将导致主角被生成2份。本来，应该让主角做为一个特例被生成，可是现在不允许这样。所以，只能特殊处理。
                if (_IsPlayerInBattle(info.status) && !showPlayersInBattle) continue;
                usefulChanged = true;
                _CreatePlayer(info);
                if (++count >= limitCount) return usefulChanged; //保证每帧只刷罗对应数量的玩家。以免城镇中的人数多一点时引起卡顿
            }
            return usefulChanged;
        }

        /// <summary>
        /// 将服务器所发送的玩家分为好友和非好友，并给出同样的排位顺序
        /// </summary>
        void _DividePlayersInServerList(IList<PlayerId> friends, IList<PlayerId> others)
        {
            // Ids in the order list with no record are skipped and logged only under
            // Check_Protocol, so both output lists hold valid keys only.
            FriendMan fm = Bean<FriendMan>.Instance;
            using (TempList<PlayerId> l = TempList<PlayerId>.Alloc()) //用于统计下哪些player在服务器的列表中但是客户端没有，那是漏了
            {
                for (int i = 0; i < _serverAroundPlayerOrders.Count; ++i)
                {
                    PlayerId id = _serverAroundPlayerOrders[i];
                    GPlayer info = _serverAroundPlayers.GetEx(id);
                    if (info != null)
                    {
                        if (fm.IsFriend(id)) friends.Add(id);
                        else others.Add(id);
                    }
                    else
                    {
                        if (Check_Protocol) LogMan.Warning("@dev，CityMan._serverAroundPlayers出现了bug, id = {0}", id);
                    }
                }
            }
        }

        /// <summary>
        /// Counts friends among displayed players, used to work out the remaining friend quota.
        /// </summary>
        int _GetFriendCountInClientList()
        {
            FriendMan fm = Bean<FriendMan>.Instance;
            var iter = _clientAroundPlayers.GetEnumerator();
            int count = 0;
            while (iter.MoveNext())
            {
                if (fm.IsFriend(iter.Current)) count++;
            }
            return count;
        }

        /// <summary>
        /// Any nonzero status counts as in battle; only 0 is treated as idle.
        /// </summary>
        bool _IsPlayerInBattle(int status)
        {
            return status != 0;
        }

        /// <summary>
        /// Debug override first; otherwise the stage template's viewPlayerCount, falling back to
        /// 20, capped by the user setting. Example: template 30 with a setting of 12 gives 12.
        /// </summary>
        public int GetPlayerLimitCount()
        {
            if (Debug_Limit_Player_Count) return Debug_Limit_Player_Count_Num;
            int max = 20;
            Fight.Stage s = Fight.StageManager.Instance.CurrentStage;
            if (s != null && s.template != null)
            {
                max = s.template.viewPlayerCount;
            }
            max = Mathf.Min(max, GetMainCityPlayerCount());
            return max;
        }

        /// <summary>
        /// 让主城里的所有玩家显示对应的超酷的称号
        /// </summary>
        public void FakeGorgeousTitle()
        {
            // Setting the flag stops real title changes in OnPlayerInfoChange from raising title
            // events. Titles cycle through the three ids in t by PlayerManager order, with index
            // 0, 1, 2, 0 and so on.
            Debug_Player_Title = true;
            int[] t = { 22, 9, 8 };
            int i = 0;
            var iter = PlayerManager.Instance.GetEnumerator();
            while (iter.MoveNext())
            {
                Player p = iter.Current.Value;
                p.info.TitleId = t[i];
                if (OnCityPlayerTitleChanged != null) OnCityPlayerTitleChanged(p.PlayerID.roleId, true);
                i = (i + 1) % t.Length;
            }
        }

        /// <summary>
        /// 恢复主城里所有玩家真实的称号
        /// </summary>
        public void ResetTitle()
        {
            // The host takes its shown title from TitleMan, while other players take theirs from
            // the stored server record.
            Debug_Player_Title = false;
            var iter = PlayerManager.Instance.GetEnumerator();
            while (iter.MoveNext())
            {
                Player p = iter.Current.Value;
                if (p is HostPlayer) p.info.TitleId = Bean<TitleMan>.Instance.ShowedTitleId;
                else
                {
                    GPlayer player = _serverAroundPlayers.GetEx(p.PlayerID);
                    p.info.TitleId = player.titleId;
                }
                if (OnCityPlayerTitleChanged != null) OnCityPlayerTitleChanged(p.PlayerID.roleId, false);
            }
        }

        /// <summary>
        /// Same scheme as GetPlayerLimitCount with viewFriendsCount, but without the debug
        /// override, capped by the same user setting.
        /// </summary>
        int _GetFriendLimitCount()
        {
            int max = 20;
            Fight.Stage s = Fight.StageManager.Instance.CurrentStage;
            if (s != null && s.template != null)
            {
                max = s.template.viewFriendsCount;
            }
            max = Mathf.Min(max, GetMainCityPlayerCount());
            return max;
        }

        static int GetMainCityPlayerCount()
        {
            // Falls back to 5 when SettingsMan is not available.
            if(Bean<SettingsMan>.Instance != null)
                return Bean<SettingsMan>.Instance.MainCityPlayerCount;
            else
                return 5;
        }

        static int GetMainCityChangePresentCount()
        {
            // Per-device-quality cap on NPC transformations, read from loaded config, with 3 as
            // the fallback when config or the table is missing.
            int quality = (int) Os.DeviceQuality;
            if (Config.IsLoaded() && Config.settingconst!=null)
            {
                if (Config.settingconst.cityChangePresentCount != null)
                {
                    return Config.settingconst.cityChangePresentCount.GetValue(quality);
                }
            }
            return 3;
        }

        /// <summary>
        /// Copies the new fields into the server record even for hidden players, so they appear up
        /// to date when created later. Displayed players then get title, faction, name, pet, skin
        /// and transformation refreshed.
        /// </summary>
        void OnPlayerInfoChange(LANRAREL.Realm.PlayerInfoNotify p)
        {
            for (int i = 0; i < p.playerInfoList.Count; ++i)
            {
                var info = p.playerInfoList[i];
                PlayerId id = new PlayerId(info.roleId, Bean<ServerMan>.Instance.GetCurrentServerId());
                // Unknown players are skipped, since an info notify cannot create a record.
                if (!_serverAroundPlayers.ContainsKey(id))
                {
                    if (Check_Protocol) LogMan.Error("PlayerInfoNotify: 没出现过的玩家, name={0},id={1}", info.rolename, info.roleId);
                    continue;
                }
                GPlayer player = _serverAroundPlayers[id];
                player.rolename = info.rolename;
                player.level = info.level;
                player.mainHeroId = info.mainHeroId;
                player.titleId = info.titleId;
                player.up_star = info.up_star;
                player.change_npc_id = info.change_npc_id;
                player.factionId = info.factionId;
                player.factionName = info.factionName;
                if (!_clientAroundPlayers.Contains(id)) continue;
                bool titleChanged = false;
                Client.Character.Player p2 = Client.Character.PlayerManager.Instance.GetPlayer(id);
                if (p2 != null && p2.info != null)
                {
                    if (p2.info.TitleId != info.titleId)
                    {
                        p2.info.TitleId = info.titleId;
                        // Setting the faction name here means the following check finds no
                        // difference, so one title event covers both changes.
                        p2.info.FactionName = info.factionName;
                        titleChanged = true;
                        if (OnCityPlayerTitleChanged != null && !Debug_Player_Title) OnCityPlayerTitleChanged(info.roleId, false);
                    }
                    if (p2.info.FactionName != info.factionName)
                    {
                        p2.info.FactionName = info.factionName;
                        if (!titleChanged)
                        {
                            if (OnCityPlayerFactionNameChanged != null) OnCityPlayerFactionNameChanged(info.roleId, false);
                        }
                    }
                    if (p2.info.Name != info.rolename)
                    {
                        p2.info.Name = info.rolename;
                        if (OnCityPlayerNameChanged != null) OnCityPlayerNameChanged(info.roleId, false);
                    }
                    if (info.pet != null)
                    {
                        // Pet level is copied only when id, star or name differ, so a level-only
                        // change does not refresh the pet.
                        if (p2.info.PetId != info.pet.id || p2.info.PetStar != info.pet.star || p2.info.PetName != info.pet.name)
                        {
                            p2.info.PetId = info.pet.id;
                            p2.info.PetStar = info.pet.star;
                            p2.info.PetName = info.pet.name;
                            p2.info.PetLevel = info.pet.level;
                            p2.RefreshScenePet();
                        }
                    }
                }
                if (p2 != null && p2.Avatar != null)
                {                
                    bool changed = false;
                    // The feature id is computed in Lua from the notify; swapping the cached id in
                    // the feature list keeps a single such feature per player.
                    if (Singleton<VirtualLuaMan>.Instance != null && AppConfig.boot.enable_superweapon_model)
                    {
                        int newFeatureId = (int)Singleton<VirtualLuaMan>.Instance.CallStaticLuaFuncAndReturnNumber("FF.SuperWeaponMan", "_GetLuaExtendedFeatureIdsFromGPlayerInfo", info);
                        int oldFeatureId = p2.info.cacheSuperWeaponFeatureId;
                        if (oldFeatureId != newFeatureId)
                        {
                            p2.info.features.Remove(oldFeatureId);
                            p2.info.features.Add(newFeatureId);
                            p2.info.cacheSuperWeaponFeatureId = newFeatureId;
                            changed = true;
                        }
                    }

                    var r = p2.Avatar.Data as RemotePlayerDataHero;
                    if (r != null)
                    {
                        if (r.ChangeNpcId != info.change_npc_id)
                        {
                            // Reverting to id 0 stops a transformation only for players holding a
                            // slot, which frees that slot for others.
                            if (info.change_npc_id == 0)
                            {
                                if (changePresentPlayers.Contains(p2.PlayerID))
                                {
                                    changePresentPlayers.Remove(p2.PlayerID);
                                    p2.Avatar.StopTransformation(true, true);
                                }
                            }
                            else
                            {
                                #region hot_fix_011 改时装
                                var temp = Config.Get<NPCPresentTemplate>(info.change_npc_id, true);
                                if (temp != null)
                                {
                                    int max = GetMainCityChangePresentCount();
                                    if (changePresentPlayers.Count < max)
                                    {
                                        changePresentPlayers.Add(p2.PlayerID);
                                        p2.Avatar.Transformation(temp, true, true);
                                    }
                                }
                                #endregion
                            }
                            // Stored even when the cap blocked the transformation, so later
                            // notifies with the same id do not retry it.
                            r.ChangeNpcId = info.change_npc_id;
                        }

                        if (r.cfgId != info.mainHeroId)
                        {
                            r.cfgId = info.mainHeroId;
                            changed = true;
                        }
                    }

                    // Skin is rebuilt only if the feature or main hero changed; a transformation
                    // alone does not trigger it.
                    if (changed)
                    {
                        p2.Avatar.ChangeSkin();
                        p2.Avatar.Behavior.ClearInput(); //避免改时装打断通常移动及事件定位移动
                        //变身状态下随机移动模式自动变回正常状态
                        SimulateMoveData simulateMoveData;
                        simulateMoveDatas.TryGetValue(p2.PlayerID, out simulateMoveData);
                        if (simulateMoveData != null)
                        {
                            // Zero wait makes the next TickPlayerPosition pick a new wander
                            // target, since it subtracts deltaTime and sees a negative value.
                            simulateMoveData.waitTime = 0;
                        }
                    }                
                }
            }
        }

        /// <summary>
        /// On arrival at a simulated target, sets a random idle time between the indicator's min
        /// and max, turns the hero toward the indicator and hides it if the indicator is marked
        /// disappear. Only tracked non-host players with a valid target index are affected.
        /// </summary>
        private void OnPlayerFinishedMove(StageEvent e)
        {
            if (!Config.city.simulate_player_move)
            {
                return;
            }
            if (Fight.StageManager.Instance.IsBattleStage()) return;
            var temp = Fight.StageManager.Instance.CurrentStageTemplate;
            if (temp == null) return;
            var par = e as Fight.PlayerNotifyMoveCompleteEvent;
            Hero h = Singleton<HeroManager>.Instance.GetHero(par.heroId);
            if (h != null)
            {
                Client.Character.Player p = h.GetOwnerPlayer();
                if (p == null || p.info.IsHost) return;
                if (simulateMoveDatas.ContainsKey(p.PlayerID))
                {
                    SimulateMoveData simulateMoveData = simulateMoveDatas[p.PlayerID];
                    if (simulateMoveData.currentIndicator > 0 && temp.Indicator != null && temp.Indicator.Length > simulateMoveData.currentIndicator )
                    {
                        StageIndicatorMetadata indicator = temp.Indicator[simulateMoveData.currentIndicator];
                        simulateMoveData.waitTime = Fight.FightRandomMan.Instance.RandomSingleRange(indicator.maintownMetaData.idleTimeMin, indicator.maintownMetaData.idleTimeMax);
                        h.TweenRotationToTarget(indicator.position);
                        if (indicator.maintownMetaData.disappear)
                        {
                            h.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the wander loop for each non-host avatar. Players in battle are stopped and reset;
        /// others count down their wait and, once it expires, pick a new random indicator and walk
        /// there.
        /// </summary>
        private void TickPlayerPosition(float deltaTime)
        {
            var strgetMetaData = Fight.StageManager.Instance.CurrentStageTemplate;
            if (strgetMetaData == null || !Config.city.simulate_player_move) return;
            var iter = PlayerManager.Instance.GetEnumerator();
            while (iter.MoveNext())
            {
                Player p = iter.Current.Value;
                if (p == null || p.Avatar == null || p.info.IsHost)
                {
                    continue;
                }
                SimulateMoveData simulateMoveData = null;
                if (!simulateMoveDatas.ContainsKey(p.PlayerID))
                {
                    simulateMoveDatas.Add(p.PlayerID, new SimulateMoveData());
                }
                simulateMoveData = simulateMoveDatas[p.PlayerID];
                // A stopped player gets target -1 and zero wait, so it picks a fresh target as
                // soon as its status returns to 0.
                if (_IsPlayerInBattle(p.MainTownStatus)) //战斗中，应退还战斗模块，停下
                {
                    simulateMoveData.currentIndicator = -1;
                    p.Avatar.Behavior.ClearInput();
                    simulateMoveData.waitTime = 0f;
                    continue;
                }
                simulateMoveData.waitTime -= deltaTime;
                if (simulateMoveData.waitTime < 0)
                {
                    // An avatar hidden by a disappear indicator is shown again before it leaves
                    // for the next target.
                    if(simulateMoveData.currentIndicator > 0)
                    {
                        var indicator = strgetMetaData.Indicator[simulateMoveData.currentIndicator];
                        if(indicator.maintownMetaData != null && indicator.maintownMetaData.disappear)
                        {
                            p.Avatar.Visible = true;
                        }
                    }
                    int i = strgetMetaData.GetRandomIndicator(Fight.FightRandomMan.Instance.RandomSingle());
                    // A pick of 0 or of the current target leaves the wait negative, so a new pick
                    // is tried on the next tick.
                    if (i > 0 && i != simulateMoveData.currentIndicator)
                    {
                        simulateMoveData.currentIndicator = i;
                        var indicator = strgetMetaData.Indicator[simulateMoveData.currentIndicator];
                        // The target index is already stored while the wait stays negative, so the
                        // next tick tries again from this indicator.
                        if (indicator.maintownMetaData == null)
                        {
                            //有可能是不支持主城随机移动的触发器,回去看下吧
                            continue;
                        }
                        FFVector3 pos = indicator.position;
                        FFVector3 oldPos = p.Avatar.Position;
                        // Visible indicators scatter arrivals over a circle of the indicator's
                        // radius, with world x and z mapped to the circle's x and y; disappear
                        // indicators use the exact point.
                        if (!indicator.maintownMetaData.disappear)
                        {
                            Metadata.Circle2DMetadata circle2DMetadata = new Circle2DMetadata();
                            circle2DMetadata.center.x = pos.x;
                            circle2DMetadata.center.y = pos.z;
                            circle2DMetadata.radius = indicator.maintownMetaData.radius;
                            pos = Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetRandomPositionInArea(circle2DMetadata);
                        }

                        // Moves shorter than 0.5 units are skipped, leaving the avatar in place
                        // until the wait expires again.
                        if (pos.SqrDistanceWithoutHeight(oldPos) > (0.5f * 0.5f)) p.Avatar.Behavior.MoveToAndNotify(strgetMetaData.id,  pos, 0);
                        // A fallback wait of 25 seconds; arrival normally replaces it with the
                        // indicator's idle time.
                        simulateMoveData.waitTime = 25;
                    }
                }
            }

            // Drops wander state for players no longer in PlayerManager so the dictionary does not
            // grow over time.
            removeSimulateMoveList.Clear();
            var removeIter = simulateMoveDatas.GetEnumerator();
            while(removeIter.MoveNext())
            {
                if(! PlayerManager.Instance.HasPlayer(removeIter.Current.Key))
                {
                    removeSimulateMoveList.Add(removeIter.Current.Key);
                }
            }
            for (int i = 0; i < removeSimulateMoveList.Count; ++i)
            {
                simulateMoveDatas.Remove(removeSimulateMoveList[i]);
            }
        }

        void OnPlayersPositionChange(LANRAREL.Realm.PlayerPositionNotify p)
        {
            // Simulated movement owns avatar positions, so server position updates are ignored
            // entirely, and the stored records keep their old positions.
            if (Config.city.simulate_player_move) return;
            for (int i = 0; i < p.playerPositionList.Count; ++i)
            {
                var pp = p.playerPositionList[i];
                OnPlayerPositionChange(pp.roleId, pp.position);
            }
        }
        /// <summary>
        /// Updates the stored position for any known player, and walks a displayed avatar there
        /// only when it is more than 0.5 horizontal units away.
        /// </summary>
        void OnPlayerPositionChange(long roleId, LANRAREL.Realm.GPosition position)
        {
            PlayerId id = new PlayerId(roleId, Bean<ServerMan>.Instance.GetCurrentServerId());
            if (!_serverAroundPlayers.ContainsKey(id))
            {
                if (Check_Protocol) LogMan.Error("PlayerPositionNotify: 没出现过的玩家, id={0}", roleId);
                return;
            }
            GPlayer player = _serverAroundPlayers[id];
            player.position = position;
            if (!_clientAroundPlayers.Contains(id)) return;
            Client.Character.Player p = Client.Character.PlayerManager.Instance.GetPlayer(id);
            if (p != null && p.Avatar != null)
            {
                Vector3 dstPos = (Vector3)NetDataUtil.ToVector3(position);
                Vector3 curPos = (Vector3)p.Avatar.Position;
                if (Unique.ExtendedVector.SqrDistanceWithoutHeight(dstPos, curPos) > (0.5f * 0.5f)) p.Avatar.Behavior.MoveTo((FFVector3)dstPos, 0);
            }
        }

        /// <summary>
        /// Stores status in the server record and, for displayed players, in MainTownStatus, which
        /// the wander loop reads to stop players who are fighting.
        /// </summary>
        void OnPlayerStatusChange(LANRAREL.Realm.PlayerStatusNotify p)
        {
            for (int i = 0; i < p.playerStatusList.Count; ++i)
            {
                var info = p.playerStatusList[i];
                PlayerId id = new PlayerId(info.roleId, Bean<ServerMan>.Instance.GetCurrentServerId());
                if (!_serverAroundPlayers.ContainsKey(id))
                {
                    if (Check_Protocol) LogMan.Error("PlayerStatusNotify: 没出现过的玩家, id={0}", info.roleId);
                    continue;
                }
                GPlayer player = _serverAroundPlayers[id];
                player.status = info.status;
                if (!_clientAroundPlayers.Contains(id)) continue;
                Client.Character.Player p2 = Client.Character.PlayerManager.Instance.GetPlayer(id);
                if (p2 != null && p2.Avatar != null)
                {
                    p2.MainTownStatus = info.status;
                }
            }
        }

        /// <summary>
        /// Makes a fake around player at the stage birth position and stores it only in the
        /// server-side lists, so the normal reconcile path creates it on a later tick.
        /// </summary>
        void CreateRobotAroundPlayer()
        {
            var playerId = new PlayerId(--_RobotPlayerIndex, Bean<ServerMan>.Instance.GetCurrentServerId());
            if (!_serverAroundPlayers.ContainsKey(playerId))
            {
                var robotIndex = Fight.FightRandomMan.Instance.RandomIntRange(1, 52);
                var confRobot = Config.Get<ConfRobotFeature>(robotIndex, true);
                var randIndex = Fight.FightRandomMan.Instance.RandomIntRange(1, 6);
                var career = Config.Get<ConfRoleCareer>(randIndex, true);
                // If either config lookup misses, nothing is added and the decremented id is still
                // used up; the failure is only logged.
                if (confRobot != null && career != null)
                {
                    var player = new GPlayer();
                    player.roleid = _RobotPlayerIndex;
                    player.career = career.id;
                    player.mainHeroId = career.hero_id;
                    player.sex = (byte)career.gender;
                    player.titleId = Fight.FightRandomMan.Instance.RandomIntRange(1, 11);
                    player.sceneId = Fight.StageManager.Instance.CurrentStageID;
                    player.body.face_id = career.gender == Gender.GENDERTYPE_FEMALE ? confRobot.female.faceId : confRobot.male.faceId;
                    player.body.hair_id = career.gender == Gender.GENDERTYPE_FEMALE ? confRobot.female.hair_id : confRobot.male.hair_id;
                    player.body.haircolor_id = career.gender == Gender.GENDERTYPE_FEMALE ? confRobot.female.hair_color_id : confRobot.male.hair_color_id;
                    player.rolename = Locale.L(career.gender == Gender.GENDERTYPE_FEMALE ? confRobot.female.robot_name : confRobot.male.robot_name);
                    player.position = NetDataUtil.ToGPosition(Fight.StageManager.Instance.CurrentStage.GetStageBirthPosition());
                    _serverAroundPlayers[playerId] = player;
                    _serverAroundPlayerOrders.Add(playerId);
                    _aroundPlayerChanged = true;
                    return;
                }
            }
            LogMan.Info("Create robot around player failed!Please retry.");
        }

        /// <summary>
        /// Each call is independent, so some of the requested robots may fail while others are
        /// added.
        /// </summary>
        public void CreateRobotAroundPlayer(int count)
        {
            for (var i = 0; i < count; ++i)
            {
                CreateRobotAroundPlayer();
            }
        } 

        /// <summary>
        /// Creation cooldown: Tick advances it, each creation resets it, and Redefine changes its
        /// length.
        /// </summary>
        private Counter _AroundPlayerLoadCD = new Counter(0);
        public void SetAroundPlayerLoadCD(float time)
        {
            _AroundPlayerLoadCD.Redefine(time);
        }

        public float GetAroundPlayerLoadCD()
        {
            return _AroundPlayerLoadCD.Total;
        }

        /// <summary>
        /// Players currently holding one of the limited NPC transformation slots; entries are freed
        /// on destroy, on revert, and when every player is torn down.
        /// </summary>
        List<PlayerId> changePresentPlayers = new List<PlayerId>(); // 正在担任NPC变身工作的玩家（用于制造NPC变身）
		/// <summary>
		/// While true, _CreatePlayer returns without creating anything, and callers still count the
		/// call toward their per-pass limit.
		/// </summary>
		bool inSwichingStage = false;
		public void SetSwitching(bool enable) {
			inSwichingStage = enable;
			LogMan.Log ("CityMan switch:{0}", enable);
		}
    }
}
