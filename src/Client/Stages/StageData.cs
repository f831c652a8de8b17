/*
 * Tracks a stage's win, fail and star conditions, checks them on a fixed interval to decide when
 * the battle ends, and grades the result. It also drives an on-screen direction hint with a
 * companion NPC, and wraps requests to preload resources. StageData.Init activates star
 * achievements from the dungeon config and starts the first template mission. After that, Tick
 * checks the complete and fail lists every 0.1 seconds and reports the end of the battle once, and
 * StageCompleted records loot and grade. StageHintManager works only between the stage-init and
 * stage-finalize events; each tick it shows or hides the progress bar and the indicator, based on
 * fight state and distance to the target. PreloadResourceData dispatches preload, background
 * marking and unmarking by resource type, with static helpers that apply each one over a list.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using Unique;
using CALTAVIA.Fight;
using Client.Character;
using Unique.StageUnits;
using CALTAVIA.Unity;
using CALTAVIA.FFFight;
using Client.StageUnits;
using Metadata;

namespace Client.Stages
{
	/// <summary>
	/// Holds the per-stage achievement state; Init must run before Tick does anything, because a
	/// null template makes Tick and the checks return early.
	/// </summary>
	public class StageData
	{
        /// <summary>
        /// The three lists are reached through _GetAchievementsList by usage. Each entry is an
        /// activated achievement that must be handed back to StageAchievementManager before its
        /// list is cleared.
        /// </summary>
        readonly List<StageAchievement>    completeConditions    = new List<StageAchievement>();
        readonly List<StageAchievement>    faildConditions       = new List<StageAchievement>();
        readonly List<StageAchievement>    starConditions        = new List<StageAchievement>();

        /// <summary>
        /// Tick evaluates conditions once per 0.1 seconds of accumulated time, not every frame.
        /// </summary>
        const float IntervalTime = 0.1f;
        /// <summary>
        /// Starts with an infinite limit so it never fires until Init redefines it to IntervalTime.
        /// </summary>
        readonly Counter       timer = new Counter(float.PositiveInfinity);

        Metadata.StageTemplate template;
        /// <summary>
        /// Set when the stage ends; Tick returns early while it is true, so NotifyBattleComplete
        /// fires at most once per Init from Tick.
        /// </summary>
        bool                   isCompleted;

		public CALTAVIA.Fight.StageAchievement CurrentMission { get { return currentMission; } }

        /// <summary>
        /// Reset to NormalFail in Init; _CheckStageAchievements switches it to TimeOut when a
        /// completed fail condition holds a completed TimeOutAchievement sub-achievement.
        /// </summary>
        public FailType StageFailType = FailType.NormalFail;

        // 副本完成时采集
        long[]                 pickedLoots;
        /// <summary>
        /// Null until StageCompleted runs; _ClearResult sets it back to null.
        /// </summary>
        public long[] PickedLoots { get { return pickedLoots; } }

        // 副本完成时采集
        LevelGrade             grade;
        /// <summary>
        /// Reads Faild after a clear until StageCompleted assigns a real grade.
        /// </summary>
        public LevelGrade      Grade { get { return grade; } }

        /// <summary>
        /// Reset to false by Init and otherwise only changed by callers.
        /// </summary>
        public bool IsSkipped { get; set; }

        #region 初始化和清理

        /// <summary>
        /// Calls _Clear first, so calling Init again without Clear still releases the previous
        /// achievements. A null stage leaves everything cleared with a null template, which turns
        /// Tick into a no-op.
        /// </summary>
        public void Init( Stage stage )
        {
            _Clear();

            IsSkipped = false;

            if ( stage == null )
                return;

            StageFailType = FailType.NormalFail;

            template              = stage.template;
        
            // Star conditions come from the dungeon config for the current dungeon, not from the
            // stage template. With no config entry the star list stays empty, and _GetGrade then
            // awards Grade3.
            ConfDungeon dungeon = Config.Get<ConfDungeon>( StageManager.Instance.CurrentDungeonID, false );
            if ( dungeon != null )
                _ActiveStartAchievements( dungeon.star_conditions );

            // Gives the timer its 0.1-second limit, which enables the interval checks in Tick.
            timer.Redefine(IntervalTime);
            
            stageMissions = template.missions;
            // Starts at -1 because ActiveNextMission increments before indexing, so this first
            // call activates stageMissions[0].
            currentMissionIndex = -1;
            ActiveNextMission();
        }

		public void Clear()
		{
			_Clear();
		}

        /// <summary>
        /// Achievements are inactivated before the lists are emptied, since once removed they can
        /// no longer be reached for release. The current mission is inactivated directly on the
        /// object rather than through the manager.
        /// </summary>
        private void _Clear()
        {
            template = null;

            _InactiveAchievements( completeConditions );
            _InactiveAchievements( faildConditions );
            _InactiveAchievements( starConditions );
            if ( currentMission != null )
                currentMission.Inactive();

            completeConditions.Clear();
            faildConditions.Clear();
            starConditions.Clear();

            isCompleted = false;
            // Drops loot and sets the grade back to Faild, so results from a previous stage do not
            // leak into the next one.
            _ClearResult();

            // Empties the grading snapshot, so IsStarComplete and StarAchievementProgress fall
            // back to the live starConditions until the next grading.
            finishedGradeCondition.Clear();
            finishedGradeProgress.Clear();
        }
        #endregion

        #region Update

        public void Tick( float deltaTime )
        {
            // Skips the checks when there is no template, when the stage already ended, in a coop
            // battle, or before the battle starts.
            if ( template == null || isCompleted || StageManager.Instance.IsCoopBattle() || !StageManager.Instance.IsBattleStart() )
                return;

            timer.Increase(deltaTime);
            if(timer.IsExceed())
            {
                // Reset restarts the 0.1-second window, so checks run about ten times a second
                // whatever the frame rate.
                timer.Reset();
                bool completed = _CheckStageAchievements( Metadata.AchievementUsageType.UsageType.StageComplete );
                // Both checks always run rather than short-circuiting. This lets the fail check
                // record a TimeOut fail type and lets both reasons be logged when both lists hold
                // in the same interval.
                bool faild = _CheckStageAchievements( Metadata.AchievementUsageType.UsageType.StageFaild );
                if ( completed || faild )
                {
                    if ( completed )
                        LogMan.Log( string.Format( "stage completed, reason = {0}", _GetCompletedAchievementReason( Metadata.AchievementUsageType.UsageType.StageComplete ) ) );
                    if ( faild )
                        LogMan.Log( string.Format( "stage failed, reason = {0}", _GetCompletedAchievementReason( Metadata.AchievementUsageType.UsageType.StageFaild ) ) );

                    isCompleted = true;
                    // The second argument is the complete result, so when complete and fail
                    // conditions both hold in one interval, the battle is reported as completed.
                    StageManager.Instance.NotifyBattleComplete( true, completed );
                }

                // Mission advancement is checked only on interval ticks, and it still happens in
                // the interval where the stage ends.
                if ( currentMission != null && currentMission.IsCompleted )
                {
                    ActiveNextMission();
                }
            }
        }
        #endregion

        #region 副本结束时处理 
        /// <summary>
        /// Called at the end of the stage. It snapshots the looted dead monsters and grades the
        /// stage, using _GetGrade only when finished is true and Faild otherwise, then sets
        /// isCompleted so Tick stops checking.
        /// </summary>
        public void StageCompleted( bool finished )
        {
			pickedLoots         = Singleton<LootManager>.Instance.GetDeadMonsterWithLoot();
            
            if ( finished )
			{
				grade               = _GetGrade();
			}
			else
			{
				grade               = LevelGrade.Faild;
			}

            isCompleted = true;
        }
        #endregion

        #region 获取成就相关信息

        // 获取成就列表
        public List<StageAchievement> GetAchievementsList( Metadata.AchievementUsageType.UsageType usage )
        {
            return _GetAchievementsList( usage );
        }

        // 添加成就
        public void AddAchievement( Metadata.AchievementUsageType.UsageType usage, int achievementId )
        {
            List<StageAchievement> list = _GetAchievementsList( usage );
            if ( list == null )
                return;

            StageAchievement achievement = Singleton<StageAchievementManager>.Instance.ActiveAchievement( achievementId );
            if ( achievement != null )
            {
                list.Add( achievement );
            }
        }

        /// <summary>
        /// Adds the given object as is, without activating it, and expects a usage that maps to one
        /// of the three lists.
        /// </summary>
        public void AddAchievement( Metadata.AchievementUsageType.UsageType usage, StageAchievement achievement )
        {
            List<StageAchievement> list = _GetAchievementsList( usage );
            list.Add( achievement );
        }

        // 清除成就
        public void ClearAchievement( Metadata.AchievementUsageType.UsageType usage )
        {
            List<StageAchievement> list = _GetAchievementsList( usage );
            _InactiveAchievements( list );
            list.Clear();
        }

        /// <summary>
        /// Collects the unit IDs of monsters that fail or complete conditions depend on.
        /// KillMonster_ID contributes its param directly. KillMonster_TemplateID_Count expands to
        /// every normal monster in the current stage whose template ID equals param; for example,
        /// param 7 with monsters 101 and 102 both using template 7 adds both 101 and 102. The same
        /// ID can appear more than once. The result comes from TempList&lt;int&gt;.Alloc and is
        /// handed to the caller.
        /// </summary>
        public TempList<int>   GetCritialMonster()
        {
			TempList<int> result = TempList<int>.Alloc();
            List<StageAchievement> faildList = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageFaild );
            List<StageAchievement> completeList = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageComplete );
            var achievements = new List<StageAchievement>();
            for ( int i = 0; i < faildList.Count; ++i )
            {
                achievements.Add( faildList[i] );
            }
            for ( int i = 0; i < completeList.Count; ++i )
            {
                achievements.Add( completeList[i] );
            }
            for ( int i = 0; i < achievements.Count; ++i )
            {
                var subAchievement = achievements[i].GetSubAchievement();
                foreach ( var pair in subAchievement )
                {
                    SubAchievement subAchievementInfo = pair.Value;
                    if ( subAchievementInfo != null )
                    {
                        var subAchievementData = subAchievementInfo.Descriptor;
                        if ( subAchievementData.type == Metadata.SubAchievementType.KillMonster_ID )
                        {
                            result.Add( subAchievementData.param );
                        }
                        else if ( subAchievementData.type == Metadata.SubAchievementType.KillMonster_TemplateID_Count )
                        {
                            // Reads the monster list from StageManager's current stage rather than
                            // from this object's template field.
                            List<Metadata.StageUnitMetadata> monsters = StageManager.Instance.CurrentStage.template.normalMonsterDatas;
                            for ( int m = 0; m < monsters.Count; ++m )
                            {
                                var monster = monsters[m] as Metadata.NormalMonsterMetadata;
                                if ( monster != null && monster.monsterTemplateID == subAchievementData.param )
                                {
                                    result.Add( monster.id );
                                }
                            }
                        }
                    }
                }
            }
            return result;
		}

		/// <summary>
		/// Same walk as GetCritialMonster, but it keeps only the params of KillMonster_GroupID
		/// sub-achievements, so the result holds group IDs, not unit IDs.
		/// </summary>
		public TempList<int>   GetCritialMonsterGroup()
		{
			TempList<int> result = TempList<int>.Alloc();
            var faildList = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageFaild );
            var completeList = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageComplete );
            var achievements = new List<StageAchievement>();
            for ( int i = 0; i < faildList.Count; ++i )
            {
                achievements.Add( faildList[i] );
            }
            for ( int i = 0; i < completeList.Count; ++i )
            {
                achievements.Add( completeList[i] );
            }
            for ( int i = 0; i < achievements.Count; ++i )
            {
                var subAchievement = achievements[i].GetSubAchievement();
                foreach ( var pair in subAchievement )
                {
                    SubAchievement subAchievementInfo = pair.Value;
                    if ( subAchievementInfo != null )
                    {
                        var subAchievementData = subAchievementInfo.Descriptor;
                        if ( subAchievementData.type == Metadata.SubAchievementType.KillMonster_GroupID )
                        {
                            result.Add( subAchievementData.param );
                        }
                    }
                }
            }
            return result;
		}

        /// <summary>
        /// Filled by _GetGrade at grading time, index-aligned with starConditions, so star results
        /// stay fixed after the stage ends even if live achievements change.
        /// </summary>
        private readonly List<bool> finishedGradeCondition = new List<bool>();
        private readonly List<string> finishedGradeProgress = new List<string>();
        
        /// <summary>
        /// Prefers the grading snapshot, then the live star condition, and returns true for an
        /// index beyond both. For example, with two star conditions and no grading yet, index 2
        /// yields true.
        /// </summary>
        public bool IsStarComplete( int index )
        {
            if ( finishedGradeCondition.Count > index )
            {
                return finishedGradeCondition[index];
            }
            else if ( starConditions.Count > index )
            {
                var achievement = starConditions[index];
                return achievement.IsCompleted;
            }
            else
            {
                return true;
            }
        }
        
        /// <summary>
        /// Uses the same lookup order as IsStarComplete and returns an empty string for an index
        /// beyond both lists.
        /// </summary>
        public string StarAchievementProgress( int index )
        {
            if ( finishedGradeProgress.Count > index )
            {
                return finishedGradeProgress[index];
            }
            else if ( starConditions.Count > index )
            {
                var achievement = starConditions[index];
                return achievement.GetProgress();
            }
            return "";
        }
        #endregion

        #region 工具函数
        /// <summary>
        /// Fail conditions are checked first and win outright. With no star conditions the grade is
        /// Grade3. Otherwise the grade is the count of completed star conditions cast to
        /// LevelGrade, so three conditions with two completed give (LevelGrade)2. While counting,
        /// the method records each condition's progress and result into the snapshot lists.
        /// </summary>
        private LevelGrade _GetGrade()
        {
            LevelGrade grade = LevelGrade.Grade1; // 无成就完成情况

            bool isFaild = _CheckStageAchievements( Metadata.AchievementUsageType.UsageType.StageFaild );
            if ( isFaild )
            {
				grade = LevelGrade.Faild;
			}
            else
            {
                if ( starConditions.Count == 0 )
                {
                    grade = LevelGrade.Grade3;
                }
                else
                {
                    int completedCount = 0;
                    for ( int i = 0; i < starConditions.Count; ++i )
                    {
                        var achievement = starConditions[i];
                        // Progress is captured for every index, completed or not, keeping both
                        // snapshot lists the same length as starConditions.
                        finishedGradeProgress.Add( achievement.GetProgress() );
                        if ( achievement.IsCompleted )
                        {
                            finishedGradeCondition.Add( true );
                            completedCount += 1;
                        }
                        else
                        {
                            finishedGradeCondition.Add( false );
                        }
                    }
                    grade = (LevelGrade)completedCount;
                }
            }

            return grade;
        }

        /// <summary>
        /// Linear search by TemplateData.id that skips null entries and returns the first match, or
        /// null when the list is null or has no match.
        /// </summary>
        private StageAchievement _GetAchievement( List<StageAchievement> list, int id )
        {
            if ( list == null )
                return null;


            for ( int i = 0; i < list.Count; ++i )
            {
                if ( list[i] == null )
                    continue;

                if ( list[i].TemplateData.id == id )
                    return list[i];
            }   

            return null;
        }

        /// <summary>
        /// Joins every non-empty completed reason with a trailing newline each; for example,
        /// reasons "A", "" and "B" give "A\nB\n". An empty list yields an empty string. Tick uses
        /// it only for its log lines.
        /// </summary>
        private string _GetCompletedAchievementReason( Metadata.AchievementUsageType.UsageType usage )
        {
            string reason = string.Empty;
            List<StageAchievement> list = _GetAchievementsList( usage );
            if ( list.Count == 0 )
            {
                return reason;
            }

            for ( int i = 0; i < list.Count; ++i )
            {
                string temp = list[i].GetCompletedReason();
                if ( !ExtendedString.IsNullOrEmpty( temp ) )
                {
                    reason += temp;
                    reason += '\n';
                }
            }

            return reason;
        }

        /// <summary>
        /// All-of check: returns true only when the list is non-empty and every entry IsCompleted,
        /// and it stops at the first incomplete entry. An empty list returns false, so a stage
        /// without complete conditions never ends through Tick.
        /// </summary>
        private bool _CheckStageAchievements( Metadata.AchievementUsageType.UsageType usage )
        {
            // After Clear the template is null, so checks made then report false instead of
            // reading emptied lists.
            if ( template == null )
            {
                return false;
            }

            List<StageAchievement> list = _GetAchievementsList( usage );
            if ( list.Count == 0 )
            {
                return false;
            }

            bool isCompleted = true;
            for ( int i = 0; i < list.Count; ++i )
            {
                StageAchievement achievement = list[i];
                isCompleted &= achievement.IsCompleted;
                if ( !isCompleted )
                    break;

                // Only for fail lists: the sub-achievements of each completed entry are scanned so
                // a time-out fail can be told apart from other fails.
                if ( usage == Metadata.AchievementUsageType.UsageType.StageFaild )
                {
                    var subAchievement = achievement.GetSubAchievement();
                    var iter = subAchievement.GetEnumerator();
                    while ( iter.MoveNext() )
                    {
                        if ( iter.Current.Value.IsCompleted )
                        {
                            if ( iter.Current.Value is TimeOutAchievement )
                            {
                                this.StageFailType = FailType.TimeOut;
                            }
                        }
                    }
                }
            }
            return isCompleted;
        }

        /// <summary>
        /// The switch maps only the star, complete and fail usages; every other value gets null,
        /// which callers such as AddAchievement by ID test for.
        /// </summary>
        private List<StageAchievement> _GetAchievementsList( Metadata.AchievementUsageType.UsageType usage )
        {
            switch ( usage )
            {
                case Metadata.AchievementUsageType.UsageType.StageStarAchievement:
                    return starConditions;

                case Metadata.AchievementUsageType.UsageType.StageComplete:
                    return completeConditions;

                case Metadata.AchievementUsageType.UsageType.StageFaild:
                    return faildConditions;
            }
            return null;
        }

        /// <summary>
        /// Hands each achievement back to the manager but leaves the list untouched; callers clear
        /// it afterwards.
        /// </summary>
        private  void _InactiveAchievements( List<StageAchievement> achievements )
        {
            for ( int i = 0; i < achievements.Count; ++i )
            {
                Singleton<StageAchievementManager>.Instance.InactiveAchievementTask( achievements[i] );
            }
        }

        /// <summary>
        /// A null ID array is ignored. IDs whose activation returns null are skipped, so star
        /// indices can shift against the config array: if the second ID fails, the third config
        /// entry becomes starConditions[1].
        /// </summary>
        private void _ActiveStartAchievements( int[] achievements )
        {
            if ( achievements == null )
                return;

            List<StageAchievement> list = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageStarAchievement );
            if ( list == null )
                return;

            for ( int i = 0; i < achievements.Length; ++i )
            {
                int id = achievements[i];
                StageAchievement achievement = Singleton<StageAchievementManager>.Instance.ActiveAchievement( id );
                if ( achievement != null )
                {
                    list.Add( achievement );
                }
            }
        }
        #endregion

        #region 阶段任务活跃, 作为PVE的一个任务推动方式
        /// <summary>
        /// Mission IDs come from the stage template and are taken in order, one at a time.
        /// </summary>
        private int[] stageMissions;
        private int currentMissionIndex;

        /// <summary>
        /// The one mission being tracked; Tick advances when it reports IsCompleted.
        /// </summary>
        private StageAchievement currentMission = null;
        
        /// <summary>
        /// Increments the index, releases the previous mission through the manager, and activates
        /// the next one if the index is in range. For missions [a, b], successive calls activate a,
        /// then b, then leave null. Once past the end, currentMission stays null and Tick stops
        /// advancing. StageMissionChanged fires immediately on every call, including the one that
        /// runs out of missions.
        /// </summary>
        public void ActiveNextMission()
        {
            currentMissionIndex++;
            if ( currentMission != null )
            {
				Singleton<StageAchievementManager>.Instance.InactiveAchievementTask( currentMission );
                currentMission = null;
            }

            if ( stageMissions != null && currentMissionIndex >= 0 && stageMissions.Length > currentMissionIndex )
            {
                 currentMission = Singleton<StageAchievementManager>.Instance.ActiveAchievement( stageMissions[currentMissionIndex] );
            }
            Singleton<StageEventManager>.Instance.FireEvent( Metadata.StageEventType.StageMissionChanged, StageEventManager.Usage.Immediate );
        }
        #endregion

		/// <summary>
		/// Returns true as soon as any complete condition has a completed sub-achievement of the
		/// kill-by-ID, kill-group or kill-all kind, even if the whole achievement is not yet
		/// completed. An empty complete list returns false.
		/// </summary>
		public bool IsKillBossAchievement()
		{
			List<StageAchievement> list = _GetAchievementsList( Metadata.AchievementUsageType.UsageType.StageComplete );
			if ( list.Count == 0 )
			{
				return false;
			}
			for ( int i = 0; i < list.Count; i++ )
			{
				StageAchievement curAchievement = list[i];
				var subAchievement = curAchievement.GetSubAchievement();
				var iter = subAchievement.GetEnumerator();
				while ( iter.MoveNext() )
				{
					if ( iter.Current.Value is KillMonsterIDAchievement || 
					     	iter.Current.Value is KillMonsterGroupAchievement ||
					     	iter.Current.Value is KillAllEnemy )
					{
						if(iter.Current.Value.IsCompleted)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

        private void           _ClearResult()
        {
            pickedLoots         = null;
            grade               = LevelGrade.Faild;
        }

        /// <summary>
        /// A plain value that this class neither reads nor resets.
        /// </summary>
        public float CurrentStageProgressRate { get; set; }
    }

    #region 指示信息
    /// <summary>
    /// A singleton ticked by its owner; Tick does nothing unless active, which is set by the
    /// StageInited event and cleared by StageFinalized.
    /// </summary>
    public class StageHintManager : Singleton<StageHintManager>, ITickable, IDisposable
    {
		/// <summary>
		/// Invoked after every SetIndicator call, including when the indicator becomes null.
		/// </summary>
		public CALTAVIA.FFAction OnIndicatorChanged;

		private bool active = false;

		protected int progress;
		/// <summary>
		/// Stored squared so Tick can compare against sqrMagnitude without a square root. The
		/// default 100 stands for a distance of 10 until Init overwrites it from config.
		/// </summary>
		protected float showDirectionDistanceSqr = 100;
		protected float progressExistTime = 3;
		private StageIndicatorMetadata indicator;

		private bool progressShowing;
		/// <summary>
		/// An absolute fight-clock time, compared against FightCoreMan's Time in Tick.
		/// </summary>
		private float hideProgressTime;

		/// <summary>
		/// True while the companion NPC and the indicator effect are on screen; it decides between
		/// the first placement and per-tick updates in _ShowIndicator.
		/// </summary>
		protected bool indicatorShowing;
		/// <summary>
		/// While set, _ShowIndicator returns at once, so nothing is shown even with a valid
		/// indicator.
		/// </summary>
		private bool indicatorDisabled;
		private Client.Character.HostPlayer hostPlayer;

		/// <summary>
		/// The navigation agent is reused across shows and is released only in ExitStage.
		/// </summary>
		private CALTAVIA.FFFight.NavigationAgent _agent;

		#region 莫格利对象
		private TalkingNPCUnit moggleNPC;
		private Counter moggleIdleTimer = new Counter(float.PositiveInfinity);
		/// <summary>
		/// True while the companion heads toward the indicator target, false while it returns
		/// toward the host; lastAwayFromPlayer lets the update detect a flip and force a new path.
		/// </summary>
		private bool awayFromPlayer;
		private bool lastAwayFromPlayer;
		/// <summary>
		/// Kept unsquared because it is also the step length for the first placement; it is squared
		/// at the return-distance comparison.
		/// </summary>
		private float moggleNearesetDistance;
		/// <summary>
		/// Both distances are stored squared for comparison with sqrMagnitude.
		/// </summary>
		private float moggleFarestDistanceSqr;
		private float moggleMustMoveDistanceSqr;
		private Counter moggleTalkTimer = new Counter(float.PositiveInfinity);

		#endregion

		/// <summary>
		/// Subscribes in the constructor, so the instance has to exist before a stage is
		/// initialized for EnterStage to run.
		/// </summary>
		public StageHintManager()
		{
			Singleton<StageEventManager>.Instance.SubscribeEvent( Metadata.StageEventType.StageInited, EnterStage );
			Singleton<StageEventManager>.Instance.SubscribeEvent( Metadata.StageEventType.StageFinalized, ExitStage );
		}

        #region init
        public void Init()
        {
			// Squares the configured distance once, so a config value of 10 becomes 100 for the
			// sqrMagnitude test in Tick.
			showDirectionDistanceSqr = Config.fight.hint.showDirectionDistance;
			showDirectionDistanceSqr *= showDirectionDistanceSqr;
			progressExistTime = Config.fight.hint.progressShowTime;
        }

        /// <summary>
        /// Resets progress and indicator and caches the host player before setting active, so the
        /// first Tick already sees fresh state.
        /// </summary>
        private void EnterStage( StageEvent stageEvent )
        {
            SetProgress( 0 );
            indicator = null;
            hostPlayer = Client.Character.PlayerManager.Instance.GetHostPlayer();
            indicatorShowing = false;
			InitMoggle();
			active = true;
        }

        /// <summary>
        /// Hides progress and indicator, releases the agent through DeallocAndSetNull, which takes
        /// the field by ref, and drops the companion reference before going inactive.
        /// </summary>
        private void ExitStage( StageEvent stageEvent )
        {
            HideProgress();
            _HideIndicator();
			NavigationAgent.DeallocAndSetNull(ref _agent);
            indicator = null;
            moggleNPC = null;
			active = false;
        }

		private void InitMoggle()
		{
			// Returns early when neither the fight API reports a battle nor the stage manager
			// reports a battle stage; otherwise the companion is spawned up front.
			if( !Singleton<CALTAVIA.Fight.FightExteranlAPI>.Instance.IsBattle() && !StageManager.Instance.IsBattleStage() )
				return;
			
			_CreateMoggle();

		} 
        #endregion

        #region show & hide
		/// <summary>
		/// Shows progress until a deadline: at fight time 12 with progressExistTime 3, Tick hides
		/// it on its first call after time 15.
		/// </summary>
		public void ShowProgress()
		{
			this.progressShowing = true;
			this.hideProgressTime = this.progressExistTime + Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.Time;
			Singleton<FightUIManager>.Instance.UpdateStageProgress( true, this.progress );
		}

        /// <summary>
        /// Only stores the value; the UI sees it on the next ShowProgress.
        /// </summary>
        public void SetProgress( int p )
        {
			this.progress = p;
        }
        #endregion

        #region indicator
		public StageIndicatorMetadata GetIndicator()
		{
			return this.indicator;
		}

		/// <summary>
		/// A missing current stage, null indicator array, or negative or out-of-range index leaves
		/// the indicator null, which Tick treats as a reason to hide.
		/// </summary>
		public void SetIndicator(int index)
		{
			indicator = null;

            if ( StageManager.Instance.CurrentStage != null )
            {
                var indicators = StageManager.Instance.CurrentStage.template.Indicator;
                if ( indicators != null && index >= 0 && index < indicators.Length )
                {
                    this.indicator = indicators[index];
                }
            }
			if(OnIndicatorChanged != null)
				this.OnIndicatorChanged();
		}
        #endregion

		#region tick
		public void Tick( float deltaTime )
		{
			if(!active)
				return;
			
			// Hides the progress bar once the fight clock passes the deadline set in ShowProgress.
			if ( this.progressShowing && CALTAVIA.Singleton<CALTAVIA.Fight.FightCoreMan>.Instance.Time > this.hideProgressTime )
				this.HideProgress();
			
			// Fighting state is read from the cached host player, while the distance below uses
			// HeroManager's host leader position.
			if ( this.indicator == null || hostPlayer.IsFighting )
			{
				if ( this.indicatorShowing )
					this._HideIndicator();
			}
			else
			{
				CALTAVIA.FFVector3 targetPosition = FFVector3.zero;
				// An indicator whose position cannot be resolved, such as a missing unit, hides
				// the hint instead of pointing anywhere.
				if ( !this.indicator.GetPosition( ref targetPosition ) )
				{
					if ( this.indicatorShowing )
						this._HideIndicator();
				}
				else
				{
					CALTAVIA.FFVector3 hostPosition = CALTAVIA.Singleton<Client.Character.HeroManager>.Instance.GetHostLeader().Position;
					// The hint is hidden once the leader is within showDirectionDistance of the
					// target and shown beyond it.
					if ( (targetPosition - hostPosition).sqrMagnitude < this.showDirectionDistanceSqr )
					{
						if ( this.indicatorShowing )
							this._HideIndicator();
					}
					else
					{
						this._ShowIndicator( hostPosition, targetPosition, deltaTime );
					}
				}
			}
		}
		#endregion

		#region hide
		public void HideProgress()
		{
			this.progressShowing = false;
            CALTAVIA.Singleton<CALTAVIA.FightUIManager>.Instance.UpdateStageProgress(false, 0);
		}

		#endregion

		#region moggle
		/// <summary>
		/// Spawns the companion only when none exists, so repeated calls are harmless. The unit is
		/// built from config as a normal monster with a fresh NPC ID and StageUnit.InvaildGroupID.
		/// It starts invisible and untargetable with HitWithOthers off. The config distances are
		/// squared here, and the idle and talk timers get their configured limits.
		/// </summary>
		private void _CreateMoggle()
		{
			if ( this.moggleNPC == null )
			{
				Stage stage = StageManager.Instance.CurrentStage;
				ConfFight.Hint hintConf = Config.fight.hint;

				NormalMonsterMetadata npcMetadata = new NormalMonsterMetadata();
				npcMetadata.monsterTemplateID = hintConf.moggleNPCID;
				int id = Singleton<Simulator.SimulatorImpl>.Instance.GetNextNPCID();
				npcMetadata.id = id;
				npcMetadata.group = StageUnit.InvaildGroupID;
				npcMetadata.type = StageUnitMetadataType.NormalMonster;

				this.moggleNPC = stage.simulator.SpawnStageUnit( npcMetadata, true ) as TalkingNPCUnit;
				this.moggleNPC.Visible = false;
				this.moggleNPC.Character.SetStatus(StatusType.STAGE_NOT_TARGETABLE, true);
                moggleNPC.Character.HitWithOthers = false;
				this.moggleNearesetDistance = hintConf.moggleNearesetDistance;
				this.moggleFarestDistanceSqr = hintConf.moggleFarestDistance * hintConf.moggleFarestDistance;
				this.moggleMustMoveDistanceSqr = hintConf.moggleMustMoveDistance * hintConf.moggleMustMoveDistance;
				this.moggleIdleTimer.Redefine(hintConf.moggleIdleTime);
				this.moggleTalkTimer.Redefine(hintConf.moggleTalkInterval);
			}
		}

		/// <summary>
		/// On the first show the companion is placed; on later ticks it is moved and may talk. The
		/// direction effect is refreshed every call either way.
		/// </summary>
		private void _ShowIndicator( CALTAVIA.FFVector3 from, CALTAVIA.FFVector3 to, float deltaTime )
		{
			if ( this.indicatorDisabled )
				return;
			
			if ( !this.indicatorShowing )
			{
				this._ShowMoggle( from, to, deltaTime );
			}
			else
			{
				this._UpdateMogglePosition( from, to, deltaTime );
				this._UpdateMoggleTalk( deltaTime );
			}
			this._UpdateIndicatorGfx( from, to );
		}

		/// <summary>
		/// Creates the agent on first use or retargets the existing one from the host toward the
		/// target. The companion is placed moggleNearesetDistance along the path and starts heading
		/// to the target. Marking both timers as exceeded makes it move and talk on the very next
		/// update instead of waiting a full interval.
		/// </summary>
		private void _ShowMoggle( CALTAVIA.FFVector3 from, CALTAVIA.FFVector3 to, float deltaTime )
		{
			this.indicatorShowing = true;
			this._CreateMoggle();

			if(_agent == null)
			{
				_agent = CALTAVIA.FFFight.NavigationAgent.Alloc(from, to, CALTAVIA.FFFight.NavigationAgent.PolicyMoveNearLiveUnit);
			}
			else
			{
				_agent.OnMoved(from);
				_agent.UpdateTargetPos(deltaTime, to, false);
			}

			CALTAVIA.FFVector3 npcPos = _agent.MoveStep(moggleNearesetDistance);
			this.moggleNPC.SetPosition( npcPos );
			this.moggleNPC.Visible = true;
			this.awayFromPlayer = true;
			this.lastAwayFromPlayer = this.awayFromPlayer;
			this.moggleIdleTimer.Exceed();
			this.moggleTalkTimer.Exceed();
		}

		/// <summary>
		/// Two-state walk controlled by awayFromPlayer. If the host comes within
		/// moggleMustMoveDistance, the companion is forced to head for the target. Once idle time
		/// has passed, heading out beyond moggleFarestDistance stops it and switches it to
		/// returning, and returning within moggleNearesetDistance stops it and switches it back;
		/// each switch restarts the idle countdown. Otherwise the agent steers toward the current
		/// goal.
		/// </summary>
		private void _UpdateMogglePosition( CALTAVIA.FFVector3 from, CALTAVIA.FFVector3 to, float deltaTime )
		{
			CALTAVIA.FFVector3 moggleCurPosition = this.moggleNPC.GetPosition();
			if ( (moggleCurPosition - from).sqrMagnitude < this.moggleMustMoveDistanceSqr )
			{
				this.lastAwayFromPlayer = this.awayFromPlayer;
				this.awayFromPlayer = true;
				this.moggleIdleTimer.Exceed();
			}

			if ( this.moggleIdleTimer.IsExceed() )
			{
				// moggle暂离主角
				if ( this.awayFromPlayer && (moggleCurPosition - from).sqrMagnitude > this.moggleFarestDistanceSqr )
				{
					this.lastAwayFromPlayer = this.awayFromPlayer;
					this.awayFromPlayer = false;
					this.moggleNPC.Character.StopMove();
					this.moggleIdleTimer.Reset();
				}
				// moggle回到主角身边
				else if ( !this.awayFromPlayer && (moggleCurPosition - from).sqrMagnitude < this.moggleNearesetDistance * this.moggleNearesetDistance )
				{
					this.lastAwayFromPlayer = this.awayFromPlayer;
					this.awayFromPlayer = true;
					this.moggleNPC.Character.StopMove();
					this.moggleIdleTimer.Reset();
				}
				else
				{
					_agent.OnMoved(moggleCurPosition);

					// The goal is the indicator target while heading out and the host position
					// while returning.
					CALTAVIA.FFVector3 npcTargetPos = awayFromPlayer ? to : from;
					// A changed direction passes true so the agent plans a new path instead of
					// continuing the old one.
					if(lastAwayFromPlayer != awayFromPlayer)
					{
						_agent.UpdateTargetPos(deltaTime, npcTargetPos, true);
						lastAwayFromPlayer = awayFromPlayer;
					}
					else
					{
						_agent.UpdateTargetPos(deltaTime, npcTargetPos, false);
					}

					if(_agent.IsComplete())
					{
						if(this.moggleNPC.Character.IsMoving())
							this.moggleNPC.Character.StopMove();
					}
					else
					{
						// The step is speed times frame time, so speed 4 at 0.05 seconds asks for
						// 0.2 units along the path. The character is moved through a direction
						// input event rather than placed directly.
						CALTAVIA.FFVector3 nextPos = _agent.MoveStep(this.moggleNPC.Character.MoveSpeed * deltaTime);
						// The using block disposes the move event right after it is fed to the
						// character's state machine.
						using ( MoveEvent moveEvent = MoveEvent.Create( MoveEvent.Mode.Direction, nextPos - moggleCurPosition ) )
						{
							this.moggleNPC.Character.InputFSMEvent( moveEvent );
						}
					}
				}
			}
			else
			{
				this.moggleIdleTimer.Increase( deltaTime );
			}
		}

		private void _UpdateMoggleTalk( float deltaTime )
		{
			// Increase reports when the interval is reached; the timer is reset before showing the
			// dialog, so lines appear once per moggleTalkInterval.
			if ( this.moggleTalkTimer.Increase( deltaTime ) )
			{
				this.moggleTalkTimer.Reset();
				Singleton<FightUIManager>.Instance.ShowNPCDialog( this.moggleNPC.talkingNPC );
			}
		}

		private void _UpdateIndicatorGfx( CALTAVIA.FFVector3 from, CALTAVIA.FFVector3 to )
		{
			// Draws the indicator effect at the host position, rotated to face the target.
			Singleton<FightGFXManager>.Instance.ShowGFX( GfxEffectType.StageIndicator, from, FFRotation1.LookAt(to - from), false );
		}

		/// <summary>
		/// Destroys the companion unit, so the next show spawns a new one through _CreateMoggle.
		/// The effect is hidden even when no companion exists.
		/// </summary>
		private void _HideIndicator()
		{
			this.indicatorShowing = false;
			if ( this.moggleNPC != null && this.moggleNPC.Character != null )
			{
				Singleton<StageUnitManager>.Instance.DestroyStageUnit( this.moggleNPC );
				this.moggleNPC = null;
			}
			Singleton<FightGFXManager>.Instance.HideGFX( GfxEffectType.StageIndicator );
		}

		/// <summary>
		/// Disabling hides at once; enabling only lets the next Tick show the hint again.
		/// </summary>
		public void SetIndicatorDisabled( bool disabled )
		{
			this.indicatorDisabled = disabled;
			if ( disabled )
				this._HideIndicator();
		}
		#endregion

        #region dispose
		public void Dispose()
		{
		}
        
        #endregion
    }

    public static class ExtendStageIndicatorMetadata
    {
        /// <summary>
        /// Returns false for null data or a missing unit, and true otherwise. For a battle unit
        /// with a character, the position is pushed along its forward direction by offset: a unit
        /// at (5,0,5) facing (0,0,1) with offset 2 yields (5,0,7). Units without a character use
        /// their raw position, and data that does not use a unit returns its fixed position.
        /// </summary>
        public static bool GetPosition(this StageIndicatorMetadata data, ref FFVector3 pos)
        {
            if ( data == null )
            {
                return false;
            }

            if (data.useStageUnit)
            {
				ITransformObject unit = ActionHelper.GetSimpleTransform(data.stageUnitData);
				if(unit == null)
				{
					LogMan.Info("副本指示器指示的单位不存在 " + data.stageUnitData);
					return false;
				}

				BattleStageUnit battleUnit = unit as BattleStageUnit;
				pos = unit.GetPosition();
                if (battleUnit != null && battleUnit.Character != null)
                {
                    FFVector3 dir = battleUnit.Character.Forward.ToVector3();
                    pos += dir * data.offset;
                }
            }
            else
            {
                pos = data.position;
            }
            return true;
        }
    }
    #endregion

    #region 预读资源

    /// <summary>
    /// Describes one resource to preload and how to load, background-mark or unmark it; both
    /// constructors set cmdId to CmdNone.
    /// </summary>
    public struct PreloadResourceData
    {
        public enum ResourceType 
        {
            Prefab,
            Solo,
            UI,
        }

        public string bundle;
        public ResourceType resourceType;
        public PrefabQuality quality;
        private CmdID cmdId;

        /// <summary>
        /// Prefab form: keeps the requested quality.
        /// </summary>
        public PreloadResourceData( string bundle, PrefabQuality quality )
        {
            this.bundle = bundle;
            this.quality = quality;
            this.resourceType = ResourceType.Prefab;
            this.cmdId = CmdID.CmdNone;
        }

        /// <summary>
        /// Defaults to Solo, with quality fixed at High since only prefabs use it.
        /// </summary>
        public PreloadResourceData( string bundle, ResourceType type = ResourceType.Solo )
        {
            this.bundle = bundle;
            this.resourceType = type;
            this.quality = PrefabQuality.High;
            this.cmdId = CmdID.CmdNone;
        }

        /// <summary>
        /// Returns null for an empty bundle and for UI resources, which have no preload operation
        /// here. Prefabs preload one pooled instance at the stored quality, and Solo resources go
        /// through the async resource manager.
        /// </summary>
        public IBundleLoadOperation Preload()
        {
            if ( ExtendedString.IsNullOrEmpty( bundle ) && cmdId == CmdID.CmdNone )
                return null;

            switch ( resourceType )
            {
                case ResourceType.Prefab:
                    return Unique.PrefabPoolMan.Preload( bundle, 1, quality );

                case ResourceType.Solo:
                    return Singleton<ResourceManAsync>.Instance.PreloadSoloObject( bundle );

                case ResourceType.UI:
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Marks the resource for background loading: main bundle and dependents for prefabs,
        /// placeholder marking for Solo. For UI, bundle is parsed as a WindowID name, and
        /// Enum.Parse throws for a name that is not defined. The window's resource is marked only
        /// when UIMan exists and returns a non-empty name.
        /// </summary>
        public void BackgroundLoad()
        {
            if ( ExtendedString.IsNullOrEmpty( bundle ) )
                return;

            switch ( resourceType )
            {
                case ResourceType.Prefab:
                    Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent( bundle );
                    break;

                case ResourceType.Solo:
                    Singleton<ResourceManAsync>.Instance.MarkForPlaceholder( bundle );
                    break;

                case ResourceType.UI:
                    if ( Bean<UIMan>.Instance != null )
                    {
                        var resource = Bean<UIMan>.Instance.loadingMan.GetWindowResource( ( WindowID )Enum.Parse( typeof( WindowID ), bundle ) );
                        if ( !ExtendedString.IsNullOrEmpty( resource ) )
                        {
                            Singleton<ResourceManAsync>.Instance.MarkLoadMainAndDependent( resource );
                        }
                    }
                    
                    break;
            }
        }

        /// <summary>
        /// Mirrors BackgroundLoad so a mark can be undone with the same data; prefabs and UI both
        /// use the main-and-dependent unmark.
        /// </summary>
        public void Unmark()
        {
            if ( ExtendedString.IsNullOrEmpty( bundle ) )
                return;

            switch ( resourceType )
            {
                case ResourceType.Prefab:
                    Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder( bundle );
                    break;

                case ResourceType.Solo:
                    Singleton<ResourceManAsync>.Instance.UnmarkForPlaceholder( bundle );
                    break;

                case ResourceType.UI:
                    if ( Bean<UIMan>.Instance != null )
                    {
                        var resource = Bean<UIMan>.Instance.loadingMan.GetWindowResource( ( WindowID )Enum.Parse( typeof( WindowID ), bundle ) );
                        if ( !ExtendedString.IsNullOrEmpty( resource ) )
                        {
                            Singleton<ResourceManAsync>.Instance.UnmarkMainAndDependentForPlaceholder( resource );
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// A null list is ignored; oplist must exist, and null operations such as those for UI are
        /// not added to it.
        /// </summary>
        public static void Preload( IList<PreloadResourceData> res, IList<IBundleLoadOperation> oplist )
        {
            if ( res == null )
                return;
            for ( int i = 0; i < res.Count; ++i )
            {
                oplist.AddIfNotNull( res[i].Preload() );
            }
        }

        /// <summary>
        /// Calls BackgroundLoad on each entry; a null list is ignored.
        /// </summary>
        public static void BackgroundLoad( List<PreloadResourceData> res )
        {
            if ( res == null )
                return;
            for ( int i = 0; i < res.Count; ++i )
            {
                res[i].BackgroundLoad();
            }
        }

        /// <summary>
        /// Undoes BackgroundLoad for each entry and should receive the same list that was marked.
        /// </summary>
        public static void Unmark( List<PreloadResourceData> res )
        {
            if ( res == null )
                return;
            for ( int i = 0; i < res.Count; ++i )
            {
                res[i].Unmark();
            }
        }
    }
    #endregion
}
