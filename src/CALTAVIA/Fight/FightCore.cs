/*
 * Drives one fight. FightCore holds the fight's managers, registers itself with several of them
 * when constructed, and runs a fight through Init, repeated Tick calls and Uninit. Init resets the
 * turn and time counters, seeds the shared random generator, loads the stage, creates heroes and
 * sets up the countdown, which only starts running when the stage fires its real-start event. Tick
 * advances the managers in a fixed order, gated by the stage pause policy. FightCoreMan is a
 * singleton front for code without a FightCore reference, and it supplies fallback values when no
 * core is set.
 */
using CALTAVIA.Fight;
using UnityEngine;
using System.Collections.Generic;
using Unique;
using Client.Stages;
using Client.Character;
using Client;
using Client.Simulator;
using Unique.StageUnits;

namespace CALTAVIA.Fight{
    //战斗模块。对战斗相关的核心功能的管理。
    public class FightCore{
		
		/// <summary>
		/// Shared fight-run state. The turn and time counters live here and Init zeroes them.
		/// </summary>
		readonly DataFightRun data = Singleton<DataFightRun>.Instance;
		
		/// <summary>
		/// 战斗随机生成器。
		/// </summary>
		public readonly FightRandomMan RandomMan = Singleton<FightRandomMan>.Instance;
		
		
		/// <summary>
		/// 副将管理
		/// </summary>
		public readonly SubCasterManager SubCasterManager = SubCasterManager.Instance;
		
        public readonly StageRandomEventManager StageRandomEventManager = Singleton<StageRandomEventManager>.Instance;
		
        public readonly StageManager StageManager = StageManager.Instance;
		
        public readonly StageUnitManager StageUnitManager = Singleton<StageUnitManager>.Instance;
		
        /// <summary>
        /// Unlike most managers here, this one is created per FightCore. Init calls StartFight on
        /// it and Uninit calls EndFight.
        /// </summary>
        readonly GamePlayerManager playerMan = new GamePlayerManager();
		
        public readonly NPCManager NPCManager = NPCManager.Instance;

        public readonly HeroManager HeroManager = Singleton<HeroManager>.Instance;
        
        public readonly PetManager PetManager = Singleton<PetManager>.Instance;
		
        public readonly GameSimulator Simulator = new GameSimulator();

        public readonly SimulatorImpl SimulatorImpl = Singleton<SimulatorImpl>.Instance;

        public readonly StageHintManager StageHintManager = Singleton<StageHintManager>.Instance;

        public readonly LootManager LootManager = Singleton<LootManager>.Instance;
		
        public readonly StageAchievementManager AchievementManager = Singleton<StageAchievementManager>.Instance;
		
        public readonly StagePausePolicy PausePolicy = Singleton<StagePausePolicy>.Instance;
		
        public readonly CharacterCollisionMan CharacterCollisionMan = Singleton<CharacterCollisionMan>.Instance;
		
        readonly UniqueMain uniqueMain = UniqueMain.Instance;
		
		//保存战斗开始之前的数据。主要用于战斗信息界面到内功界面需要保持之前的数据来使用
		public BackupData DataBeforeFight = new BackupData();
		
		/// <summary>
		/// Registers this core with six of the managers so they can call back into it.
		/// </summary>
		public FightCore(){
			StageManager.SetCore(this);
			StageUnitManager.SetCore(this);
			HeroManager.SetCore(this);
			NPCManager.SetCore(this);
			SimulatorImpl.SetCore(this);
			PetManager.SetCore(this);
		}

        /// <summary>
        /// Start copies the host player's and tournament figures into these fields, and Clear
        /// zeroes them. Init calls Start and Uninit calls Clear.
        /// </summary>
        public class BackupData {
            // 角色数据
            public int HostPlayerLevel;
            public long HostPlayerExp;
            public long HostPlayerFightPower;
            
            // 精力
            public int HostPlayerSpirit;

            // 体力
            public int HostPlayerStamina;

            // 爬塔和战胜起始数据
            public int TournamentRank;
            public int TournamentStar;
            public int TournamentCredit;

            public void Start() {
                //角色数据
                HostPlayerExp = Bean<RoleMan>.Instance.GetRole().exp;
                HostPlayerLevel = Bean<RoleMan>.Instance.GetRole().level;
                HostPlayerFightPower = Bean<FightPowerMan>.Instance.FightPower;
                
                // 精力
                HostPlayerSpirit = Bean<RoleMan>.Instance.GetRole().spirit;
                
                // 行动力
                HostPlayerStamina = Bean<RoleMan>.Instance.GetRole().stamina;

                // 爬塔起始星级
                ConfTournamentRank rank = Bean<TournamentMan>.Instance.GetCurrentRank();
                // When there is no current rank, 0 is stored.
                TournamentRank = rank != null ? rank.id : 0;
                TournamentStar = Bean<TournamentMan>.Instance.GetCurrentStar();
                TournamentCredit = Bean<TournamentMan>.Instance.GetCurrentCredit();
            }
			
            public void Clear() {
                HostPlayerExp = 0L;
                HostPlayerLevel = 0;
                HostPlayerFightPower = 0L;
                
                // 精力
                HostPlayerSpirit = 0;
                
                // 行动力
                HostPlayerStamina = 0;

                // 爬塔和战胜起始数据
                TournamentRank = 0;
                TournamentStar = 0;
                TournamentCredit = 0;
            }
        }
		
		/// <summary>
		/// A countdown of zero makes Init use the dungeon's configured countdown instead.
		/// </summary>
		public class InitParam{
            public int randSeed;
			//战斗倒计时。单位秒。
            public float countdown;
            public DataDungeon dungeon;
            public List<FightRoleInfo> roleInfos;

            public TowerAttrFixData attrFixData;
        }
		
		public bool BattleRealStart = false;
		
		/// <summary>
		/// LoadStage and InitStage act on StageManager.CurrentStage, so the stage is expected to
		/// have been chosen through CreateStage beforehand. Each call adds _OnBattleComplete once
		/// more, so each Init needs a matching Uninit.
		/// </summary>
		public void Init(InitParam param){
			
			// Heroes left from a previous fight are cleared before the counters are reset.
			_DestroyHeros();
			data.turn = 0;
			data.time = 0;
			
			//重置伪随机数生成器。
			RandomMan.Init(param.randSeed);
			//生成关卡数据
			LoadStage();
			// Heroes are built only after the stage has been loaded.
			Client.Character.FightRoleCreater.CreateFightHeros(param.dungeon.playType, param.roleInfos, param.attrFixData);

			CALTAVIA.Fight.StageManager.Instance.OnBattleComplete += _OnBattleComplete;
			CALTAVIA.Fight.StageManager.Instance.Init();
			
			data.fightParam = param;
			
			//清空暂停
			PausePolicy.Clear();
			
			// A countdown of 0 falls back to ConfDungeon.countdown for the dungeon id; if that
			// config row is missing, the previous countdown value stays. Either way the value is
			// truncated, so 90.7 becomes 90.
			if (Unique.ExtendedFloat.IsZero(param.countdown)){
				ConfDungeon d = Config.Get<ConfDungeon>(param.dungeon.id, true);
				if (d != null){
					_SetCountdown(d.countdown);
				}
			}
			else _SetCountdown(param.countdown);
			// A countdownEnd of 0 marks the countdown as not running. GetCountdown then reports
			// the full length until _FightRealStart sets an end time.
			countdownEnd = 0;
			
			tickOffset = 0;

			BattleRealStart = false;
			
			// The tick offset and the countdown end are set only when the stage fires
			// FightRealStart.
			Singleton<Client.StageEventManager>.Instance.SubscribeEvent(Metadata.StageEventType.FightRealStart, _FightRealStart);

			
			// Takes the pre-fight snapshot before the stage is initialised and the fight begins.
			DataBeforeFight.Start();

			
            // LootManager receives the dungeon's stage, or null when there is no dungeon.
            this.LootManager.Init(param.dungeon != null ? param.dungeon.stage : null);
			
			

            InitStage();

            playerMan.StartFight();
		}
		
		/// <summary>
		/// Undoes Init. It finalises the stage, clears loot, unhooks the events, destroys heroes
		/// and collision agents, clears effects, and clears the pre-fight snapshot.
		/// </summary>
		public void Uninit(){
            FinalizeStage();

            Singleton<LootManager>.Instance.Clear();

			CALTAVIA.Fight.StageManager.Instance.OnBattleComplete -= _OnBattleComplete;
			CALTAVIA.Fight.StageManager.Instance.UnInit();
			
			//清除所有hero
			_DestroyHeros();
			//销毁所有临时碰撞object
			Singleton<StageCollisionManager>.Instance.DestroyAllAgents();
			
			EffectFactory.ClearAll();
			
			data.fightParam = null;
			
			Singleton<Client.StageEventManager>.Instance.UnsubscribeEvent(Metadata.StageEventType.FightRealStart, _FightRealStart);
			
			
			DataBeforeFight.Clear();

            playerMan.EndFight();
		}
		
		/// <summary>
		/// Any battle completion, won or lost, clears BattleRealStart, so countdown increases are
		/// ignored until the next real start.
		/// </summary>
		private void _OnBattleComplete(bool finished, bool win)
		{
			// 非战斗结束状态重置一下进入战斗控制参数
			BattleRealStart = false;
		}
		
		/// <summary>
		/// One turn is counted and deltaTime is added to fight time even while paused. TickableMan
		/// always ticks so that freeze timers can run out. The stage advances only when the Stage
		/// type is unpaused and TickableMan reports no lock or stage-time lock; otherwise the stage
		/// gets a zero delta. All remaining managers run only while the Stage type is unpaused.
		/// </summary>
		public void Tick(float deltaTime){
            bool tickStage;

            data.turn++;
			data.time += deltaTime;
			
			tickStage = PausePolicy.IsTicking(StagePausePolicy.Type.Stage);
			
            Singleton<TickableMan>.Instance.Tick(deltaTime);

            if (tickStage && Singleton<TickableMan>.Instance.IsStageTickable)
            {
                StageManager.Tick(deltaTime);
                StageRandomEventManager.Tick(deltaTime);
            }
			else StageManager.SetStageDeltaTime(0.0f);
			
			if (tickStage) uniqueMain.Tick(deltaTime);//vm
			if (tickStage) playerMan.Tick(deltaTime);
			if (tickStage) NPCManager.Tick(deltaTime);
			if (tickStage) PetManager.Tick(deltaTime);
			// Death checks come after the player, NPC and pet updates so they see this tick's
			// results.
			if (tickStage) playerMan.CheckDeath();
			if (tickStage) NPCManager.CheckDeath();
			if (tickStage) SubCasterManager.Tick(deltaTime);
			if (tickStage) StageHintManager.Tick(deltaTime);
			if (tickStage) StageUnitManager.Tick(deltaTime);
			if (tickStage) AchievementManager.Tick(deltaTime);
            if (tickStage) LootManager.Tick(deltaTime);
			if (tickStage) CharacterCollisionMan.Tick(deltaTime);
		}

		public int CurrentTurn(){
			return data.turn;
		}
		
		public float CurrentTime(){
			return data.time;
		}

        public void CreateStage(int stageID, int dungonID)
        {
            CALTAVIA.Fight.StageManager.Instance.CreateStage(stageID, dungonID);
        }
		
		public void LoadStage(){
			StageManager.CurrentStage.Load();
		}
		
		public void InitStage(){
			StageManager.CurrentStage.Reset(Simulator);
            StageManager.ActiveStageAchievements();
            StageManager.InitDungeonRepress();
            StageManager.InitDynamicInfo();

            Singleton<StageEventManager>.Instance.FireEvent(Metadata.StageEventType.StageInited, Client.StageEventManager.Usage.Immediate);
		}
		
		/// <summary>
		/// The stage id is read before Dispose so that the finalised event still carries it.
		/// </summary>
		public void FinalizeStage(){
            int stageID = StageManager.CurrentStageID;
			// 清除副将 必须在Simulator.DestroyAllStageUnit(); StageManager.Dispose();之前，否则可能导致外部删除部分隐射关系后，内部删除了caster的依赖物SkillPlayHost
			SubCasterManager.DestroyAllCaster();
			Simulator.DestroyAllStageUnit();
			StageManager.Dispose();
            StageManager.InactiveStageAchievements();
            LogMan.Log("FightCore FinalizeStage:{0}", stageID);

            Singleton<StageEventManager>.Instance.FireEvent(new StageFinalizedEvent(stageID), Client.StageEventManager.Usage.Immediate);
		}
		
		public void InitOnStart(){
		}
		
		public void InitAfterBoot()
		{
			//VM 提示编译
			StageHintManager.Init();
			// 注册碰撞代理
			CharacterCollisionMan.Init();
			
			// Hands the configured layer collision table to the collision manager.
			_SetLayerCollision();
		}
		
		/// <summary>
		/// 战斗是否在运行。
		/// </summary>
		public bool IsTicking(){
			return PausePolicy.IsTicking(StagePausePolicy.Type.Stage);
		}		
		
		private float tickOffset;
		/// <summary>
		/// Stage time elapsed since the real start. Before the real start, tickOffset is 0, so this
		/// is the total stage time.
		/// </summary>
		public float GetTickTime(){
			return StageManager.time - tickOffset;
		}
		
		/// <summary>
		/// Countdown length in whole units of the clock chosen by _CountdownNow.
		/// </summary>
		private long countdown;
		/// <summary>
		/// Absolute end time on the same clock, or 0 while the countdown is not running.
		/// </summary>
		private long countdownEnd;
		/// <summary>
		/// 获得倒计时时间。
		/// </summary>
		public float GetCountdown(){
			if (countdownEnd == 0) return countdown;
			long now = _CountdownNow();
			if (now < countdownEnd){
				return countdownEnd - now;
			}
			return 0.0f;
		}
		
		/// <summary>
		/// Returns the elapsed part of the countdown. It is 0 while stopped, because GetCountdown
		/// then returns the full length.
		/// </summary>
		public float GetCountdownPassedTime(){
			float countdown = GetCountdown();
			return this.countdown - countdown;
		}

		/// <summary>
		/// The event is fired even when _IncreaseCountdown ignores the change because the real
		/// start has not happened yet.
		/// </summary>
		public void IncreaseCountdown(float time){

			_IncreaseCountdown(time);
			
			Singleton<StageEventManager>.Instance.FireEvent(new FightCountdownIncreaseEvent(time),
			                                                Client.StageEventManager.Usage.Immediate);
		}
		
		/// <summary>
		/// Only extends the countdown after the real start. An expired countdown restarts from now,
		/// so adding 30 at time 110 to an end of 102 gives 140, not 132. The amount is truncated,
		/// so 2.9 adds 2.
		/// </summary>
		private void _IncreaseCountdown(float time)
		{
			
			if (!BattleRealStart) return;
			
			long now = _CountdownNow();
			if (countdownEnd < now) countdownEnd = now;
			countdownEnd = countdownEnd + (long)time;
		}
		
		/// <summary>
		/// 设置倒计时时间。
		/// 应该在战斗开始时调用。
		/// </summary>
		private void _SetCountdown(float time){
			countdown = (long)time;
		}
		
		/// <summary>
		/// From here, GetTickTime counts from the current stage time and the full countdown runs
		/// from now.
		/// </summary>
		private void _FightRealStart(StageEvent e)
		{
			BattleRealStart = true;
			
			tickOffset = StageManager.time;
			
			long now = _CountdownNow();
			countdownEnd = now + countdown;
		}
		
		/// <summary>
		/// 设置倒计时结束时间。
		/// </summary>
		public void ResetCountdown(){
			long now = _CountdownNow();
			countdownEnd = now + countdown;
		}
		
		/// <summary>
		/// 停止倒计时。
		/// 应用于战斗胜利、失败等时停止倒计时。
		/// 不应该清除时间记录，在此之后可能由玩家主动调整倒计时
		/// </summary>
		public void StopCountdown(){
			countdownEnd = 0;
		}

		public static readonly FightCore UnimplementedCore = null;
		
		/// <summary>
		/// Non-host players are collected first and destroyed after the loop, so the player
		/// collection is not changed while it is being enumerated. The host player stays but loses
		/// all its heroes.
		/// </summary>
		private void _DestroyHeros()
		{
			
			using (TempList<PlayerId> players = TempList<PlayerId>.Alloc())
			{
				foreach (KeyValuePair<PlayerId, Player> one in PlayerManager.Instance)
				{
					Player thisPlayer = one.Value;
					// 不是本地的玩家才要删除
					if (thisPlayer.PlayerID != Client.Character.PlayerManager.Instance.GetHostPlayer().PlayerID)
					{
						players.Add(thisPlayer.PlayerID);
					}
					else
					{
						thisPlayer.DestroyAllHeros();
					}
				}
				
				for (int i = 0; i < players.Count; i++)
				{
					Client.Character.PlayerManager.Instance.DestroyPlayer(players[i], false);
				}
			}
			
		}
		
		/// <summary>
		/// 将配置文件中的ConstCollision，也就是碰撞层表，数据传入碰撞管理器
		/// </summary>
		private void _SetLayerCollision()
		{
			// Each entry cc[i][j] is passed on as the collision setting for layers i and j. Rows
			// may differ in length, and a null table sets nothing.
			var cc = Config.collisionconst.layer_collision;
			StageCollisionManager stage = Singleton<StageCollisionManager>.Instance;
			if (cc != null)
			{
				for (int i = 0; i < cc.Count; i++)
				{
					for (int j = 0; j < cc[i].Count; j++)
					{
						stage.SetLayerCollision(i, j, cc[i][j]);
					}
				}
			}
		}
		
		/// <summary>
		/// Faction-routine and triple-room fights use TimeMan's clock. All other fights use stage
		/// time truncated to whole units, so fractional time does not count toward the countdown.
		/// </summary>
		private long _CountdownNow(){
			return (StageManager.IsFactionRoutine() || StageManager.IsTripleRoomFight()) ? Bean<TimeMan>.Instance.Now : (long)StageManager.time;
		}
    }

    /// <summary>
    /// Without a core, the fallbacks are Unity's time, Unity's frame count, BattleRealStart true
    /// and a countdown of 1.
    /// </summary>
    public class FightCoreMan : Singleton<FightCoreMan>
    {
        private FightCore core;
        public FFAction OnStartFight;
        public FFAction OnEndFight;

        public void SetCore(FightCore core)
        {
            this.core = core;
        }

        public float Time
        {
            get
            {
                if (core != null)
                    return core.CurrentTime();
                else return UnityEngine.Time.time;
            }
        }

        public bool BattleRealStart
        {
            // True when no core is set, so callers gated on it proceed.
            get { return core == null || core.BattleRealStart; }
        }

        public void StartFight()
        {
            if (OnStartFight != null)
                OnStartFight();
        }

        public void EndFight()
        {
            if (OnEndFight != null)
                OnEndFight();
        }

        public int CurrentTurn()
        {
            if (core != null)
                return core.CurrentTurn();
            else return UnityEngine.Time.frameCount;
        }

        public void IncreaseCountdown(float time)
        {
            if (core != null)
                core.IncreaseCountdown(time);
        }

        public float GetCountdown()
        {
            if (core != null)
                return core.GetCountdown();
            else return 1f;
        }
    }
}
