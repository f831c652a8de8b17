/*
 * Runs the client side of the hero trial mode, which groups trial levels into chapters and rounds.
 * It builds per-round lookup tables from config, works out the open window from the server birth
 * time and a weekly schedule, and derives the player's current chapter and level from which
 * dungeons are finished. It also tracks challenge and cleanout counts and sends network requests
 * for buying, chapter awards, wiping and partner assistance. OnInit subscribes to events, and
 * login success must come before most queries: it resets state, loads `data`, computes MaxRound
 * and then fills the dictionaries that nearly every lookup reads. Server replies update `data` or
 * the partner state and then fire the public FFAction callbacks so views can refresh.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace CALTAVIA
{
	/// <summary>
	/// 试炼副本控制类
	/// </summary>
	public class HeroTrialMan : Bean<HeroTrialMan>
	{
		/// <summary>
		/// Localized button and label texts. OnConfigLoad fills these, and they stay null until the
		/// first config load.
		/// </summary>
		public string strFight = null;

		public string strCleanout = null;

		public string strChapterLocked = null;

		public string strChallengeCount = null;

		/// <summary>
		/// Effect and model bundle paths, copied from the trial constants config in OnConfigLoad.
		/// </summary>
		public string strHeroAppearEffectPath =null;

		public string strHeroDisappearEffectPath=null;

		public string strMonsterDisappearEffectPath=null;

		public string strLockerModelPath=null;

		//string sp 指向art.xml里面的string
		public static string SpNameCannotAward;
		/// <summary>
		/// Sprite names for the first-pass award state, filled from config in OnConfigLoad. They
		/// are static, so every instance sees the last loaded values.
		/// </summary>
		public static string SpNameCanAward;

		//显示「一般难度」条目的ID
		public const int FirstChapterId = 1;

		//显示「一般难度」条目的第一关ID
		public const int FirstLevelIndex = 1;

		/// <summary>
		/// Level index that ResetData restores. GetChapterIndexAndLevelIndexByLevelId also returns
		/// it for levelId 0.
		/// </summary>
		public const int ZeroLevelIndex = 0;

		//UI条目中最下面一条的ID
		public const int BeginIndex =0;

		//EndIndex的值要与UI中的子条目个数一致,如果有条目 本Enumerator从0开始使用。
		public const int EndIndex =5;

		/// <summary>
		/// Sentinel chapter value that CalculateCurrentChapAndLevel writes when no unfinished level
		/// remains. It is also the upper bound in IsChapIdAndIndexValid and the cutoff for preload
		/// paths.
		/// </summary>
		public const int FinishedAllChapterFlag = 6;
		/// <summary>
		/// Sentinel level index paired with FinishedAllChapterFlag. Because it is negative,
		/// GetConfLevelByIndex rejects it, so GetCurrentDungeonId gives -1 once every level is
		/// finished.
		/// </summary>
		public const int FinishedAllFlag = -2;

		//配表中 有5组 1-10， 11-20， 21-30 ... 41- 50 代表游戏中的章节
		//目前理解为 区分命名方式的同时强调章节的存在性
		public const int ChapterCount = 5;

		/// <summary>
		/// Level rows of the loaded round, keyed by each chapter's chapter_count rather than its
		/// chapter_id. List order is the order in which ReLoadByGroundCount met the dungeons, and
		/// that position is the level index used by GetConfLevelByIndex and
		/// CalculateCurrentChapAndLevel.
		/// </summary>
		public  Dictionary<int, List<HeroTrialNumericalData>> dicChapIdToNumDatas = new Dictionary<int, List<HeroTrialNumericalData>>();

		/// <summary>
		/// The same rows as dicChapIdToNumDatas, keyed by dungeon id. When several config entries
		/// share a dungeon id, only the first one met is kept.
		/// </summary>
		public  Dictionary<int, HeroTrialNumericalData> dicGungeonIdToNumData = new Dictionary<int, HeroTrialNumericalData>();

		/// <summary>
		/// Localized level titles under keys 0 to 4, rebuilt at each login after ClearDic empties
		/// the dictionary.
		/// </summary>
		public  Dictionary<int, string> diclevelStrs = new Dictionary<int, string>();

        /// <summary>
        /// Fixed bundle names for indexes 0 to 3, read through GetPreLoadPathByIndex.
        /// </summary>
        public static readonly Dictionary<int, string> dicPreLoadBundlePath = new Dictionary<int, string>()
        {
            { 0, "p0011_item" },
            { 1, "p_common_chuxian" },
            { 2, "p_common_xiaoshi" },
            { 3, "p_common_die_trial" },
        };

        /// <summary>
        /// One row per trial dungeon in the loaded round. levelShowIndex is levelId % 10, so
        /// levelId 1023 gives 3.
        /// </summary>
        public class HeroTrialNumericalData
        {
            public int chapterId;
            public int levelShowIndex;
            public int levelId;
            public int dungeonId;
        }


        #region awake

        /// <summary>
        /// Holds a key of dicChapIdToNumDatas, or FinishedAllChapterFlag.
        /// CalculateCurrentChapAndLevel overwrites it, and most current-level queries read it.
        /// </summary>
        private int currentChapterId = 1;

		#region lastDundeonId

		/// <summary>
		/// Dungeon of the most recent battle result, written by SetDataFromNetwork and reset to 0
		/// at login.
		/// </summary>
		private int lastDundeonId;

        #endregion lastDundeonId

        #region currentLevelIndex

        /// <summary>
        /// Zero-based position of the next unfinished level in the current chapter's list, or
        /// FinishedAllFlag.
        /// </summary>
        private int currentLevelIndex;

        public int CurrentLevelIndex
		{
			set { this.currentLevelIndex = value; }
			get
			{
				return this.currentLevelIndex;
			}
		}

		/// <summary>
		/// One-based index for display. Index 2 shows as 3, and the finished sentinel -2 shows as
		/// -1.
		/// </summary>
		public int CurrentShowLevelIndex{
			get{
				return currentLevelIndex + 1;
			}
		}

		public int CurrentChapterId 
		{
			set { this.currentChapterId = value; }
			get
			{
				return this.currentChapterId;
			}
		}

		public int LastDundeonId
		{
			set { this.lastDundeonId = value; }
			get
			{
				return this.lastDundeonId;
			}
		}
			
		#endregion currentLevelIndex


		#region challengeCount

		/// <summary>
		/// Cached challenge count for the current level. RefreshRemainingChallengeCount,
		/// CalculateRemainingChallengeCount and ResetData write it; the getter only reads it.
		/// </summary>
		private int remainingChallengeCount;

		public int RemainingChallengeCount
		{
			get { return this.remainingChallengeCount; }
		}

		/// <summary>
		/// Per-level challenge and free cleanout limits, taken from ConfHeroTrialConst in
		/// OnConfigLoad.
		/// </summary>
		public int MaxLevelChallengeResetCount;
		public int MaxFreeCleanoutCount;
		public string strBuyChanllengeCountReminder;
		public string strRunoutOfCleanoutReminder;
		#endregion challengeCount

		public ConfHeroTrialConst htConst;

        #region CrossDayEvent

        /// <summary>
        /// UI callbacks. Each one is null-checked before it is invoked, so any of them may be left
        /// unset.
        /// </summary>
        public FFAction ActRefreshCleanoutCount;
		public FFAction ActRefreshChallengeCount;
		public FFAction ActRefreshFirstPassChapterAward;
		public FFAction<int> OnBuyCleanoutCountSuccess;
		public FFAction ActRefreshCrossDay;
		#endregion

		#region HeroAppearAmination

		/// <summary>
		/// Set true when the player wins the last dungeon of the current chapter, so the view can
		/// move to the next chapter.
		/// </summary>
		private bool isNeedChangeNextScene = false;

		public bool IsNeedChangeNextScene
		{
			set { this.isNeedChangeNextScene = value; }
			get
			{
				return this.isNeedChangeNextScene;
			}
		}

		/// <summary>
		/// Dungeon of the last won battle, which the view uses to play the level animation once.
		/// </summary>
		private int lastPlayedLevelAnimationDungeonId;
		public int LastPlayedLevelAnimationDungeonId
		{
			set { this.lastPlayedLevelAnimationDungeonId = value; }
			get
			{
				return this.lastPlayedLevelAnimationDungeonId;
			}
		}

		#endregion HeroAppearAmination

		/// <summary>
		/// Shared run data from DataRun, bound once in OnInit. Login, debug commands and server
		/// replies write into it.
		/// </summary>
		private DataHeroTrialRun data;

        #endregion awake

        #region DailyPlay openTime

        /// <summary>
        /// Read-only access to the shared run data. The static helpers further down read cleanout
        /// counts, awarded chapters and applicant lists through it.
        /// </summary>
        public DataHeroTrialRun Data { get { return data; } }


		private int refreshTimeActionUUID = 0;

		private bool isRegisteredTimeEvent = false;

		/// <summary>
		/// Id passed to OnBuyCleanoutCountSuccess when BeginCleanout runs, so callers set it before
		/// starting a cleanout.
		/// </summary>
		private int cachedCleanoutId = 0;
		public int CachedCleanoutId
		{
			set { this.cachedCleanoutId = value; }
			get 
			{
				return this.cachedCleanoutId;
			}
		}

		//服务器开服时间后 几天开放英雄试炼
		private long openTimeAfterBorn;

		//自动刷新时间间隔
		private long autoRefreshTimeInterval;

		/// <summary>
		/// Start of the server's birth day plus openTimeAfterBorn. For example,
		/// beginDaysAfterServerBornTime 3 adds 259200 seconds. openTimeAfterBorn is only set at
		/// login, so earlier reads give the day start alone.
		/// </summary>
		private long ShouldOpenTime
		{
			get
			{
				return Bean<TimeMan>.Instance.BeginningOfDay(Singleton<DataRun>.Instance.server.connected.bornTime) 
				+ this.openTimeAfterBorn;
			}
		}

		/// <summary>
		/// Moves the opening forward to the configured begin weekday when the scheduled day falls
		/// after it. With the opening on day 5 and beginDayOfWeek 1, it adds 7 - 5 + 1 = 3 days. On
		/// or before the begin day, ShouldOpenTime is used unchanged.
		/// </summary>
		private long RealOpenTime
		{
			get{
				int currDay = TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(ShouldOpenTime));
				long RealOpenTime = ShouldOpenTime;
				if(currDay > Config.herotrialconst.beginDayOfWeek)
				{
					TimeSpan timeSpan =  new TimeSpan(7 - currDay + Config.herotrialconst.beginDayOfWeek,0,0,0);
					RealOpenTime += (long)timeSpan.TotalSeconds;
				}
				return RealOpenTime;
			}
		}
        #endregion DailyPlay openTime



        #region lifecycle
        /// <summary>
        /// Binds the run data and subscribes to config, debug, login and logout events, then wires
        /// the assistance notifications. Queries that read the tables return empty or default
        /// results until a login success fills them.
        /// </summary>
        public override void OnInit ()
		{
			data = Singleton<DataRun>.Instance.heroTrialData;
			Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
			Bean<UserMan>.Instance.OnDebugCommandSuccess += RecvDebugCommandSuccess;
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
			Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
            AssistantInit();
        }

		/// <summary>
		/// Shop item that limits cleanout purchases, looked up again on every access by the
		/// configured cleanoutShopHideID.
		/// </summary>
		public static ConfShopHideItems BuyCleanoutShopHideItem
		{
			get { return Config.Get<ConfShopHideItems>(Config.herotrialconst.cleanoutShopHideID); }
		}

		/// <summary>
		/// The item's buy_limit, or 0 when the shop item is missing.
		/// </summary>
		public static int MaxBuyCleanoutCount {
			get{ return BuyCleanoutShopHideItem == null ? 0:BuyCleanoutShopHideItem.buy_limit; }
		}

		#region CrossDayEvent
		private bool isCrossingDay = false;
		/// <summary>
		/// Set true by the cross-day round refresh in RequestServerRound, so the UI can react to
		/// the weekly reset.
		/// </summary>
		public bool IsCrossingDay
		{
			set { this.isCrossingDay = value; }
			get
			{
				return this.isCrossingDay;
			}
		}
		#endregion

		#region 英雄试炼的轮回
		//最大轮回数
		private int maxRound = 0;
		/// <summary>
		/// Highest round found in the chapter config. CalculateMaxRound only ever raises it.
		/// </summary>
		public int MaxRound
		{
			set { this.maxRound = value; }
			get
			{
				return this.maxRound;
			}
		}
		//客户端当前获取数据的轮回数
		public int HeroTrialRoundCount
		{
			set { this.data.HeroTrialRoundCount = value; }
			get
			{
				return FFMathf.Clamp(data.HeroTrialRoundCount,1,MaxRound);
			}
		}

		#endregion

		#region 每天开启时间
		// 是否在开放日期
		public bool IsInWeeklyTimeRange()
		{
			// Day number from TimeUtil.GetDayOfWeek, compared against the configured begin and end
			// days. The time of day is read in seconds.
			DayOfWeek dayOfWeek = Bean<TimeMan>.Instance.DayOfWeek(Bean<TimeMan>.Instance.Now);
			int currDay = TimeUtil.GetDayOfWeek(dayOfWeek);
			bool isDiffBetweenBeginDay = Config.herotrialconst.beginDayOfWeek != Config.herotrialconst.endDayOfWeek;

			long currTimeOfDay = Bean<TimeMan>.Instance.TimeOfDay();

			// With different begin and end days, the days strictly between them are open all day,
			// the begin day opens at beginTime, and the end day closes at endTime, exclusive. With
			// the same begin and end day, only that day is open, between both bounds.
			if(isDiffBetweenBeginDay)
			{
				bool isInMidRange = currDay > Config.herotrialconst.beginDayOfWeek && currDay < Config.herotrialconst.endDayOfWeek;
				bool isBeginDayRange = currDay == Config.herotrialconst.beginDayOfWeek;
				bool isEndDayRange = currDay == Config.herotrialconst.endDayOfWeek;

				if(isInMidRange) return true;
				else if(isBeginDayRange) return currTimeOfDay >= Config.herotrialconst.beginTime.Seconds;
				else if(isEndDayRange) return currTimeOfDay < Config.herotrialconst.endTime.Seconds;
				else return false;
			}
			else
			{
				return currDay == Config.herotrialconst.beginDayOfWeek && currTimeOfDay >= Config.herotrialconst.beginTime.Seconds && Bean<TimeMan>.Instance.TimeOfDay() < Config.herotrialconst.endTime.Seconds;
			}
		}

		//是否在开放
		public bool IsDailyPlayOpenninig()
		{
			// Open only when both hold: the module is unlocked and past its real opening time, and
			// the current moment is inside the weekly window.
			return IsReachedModuleOpenTime() && IsInWeeklyTimeRange();

		}

		public bool IsReachedModuleOpenTime()
		{
			// Both the module unlock and the time check must pass. Before login sets
			// openTimeAfterBorn, RealOpenTime rests only on the server birth day.
			return Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_TRIAL) 
			&& Bean<TimeMan>.Instance.Now >= RealOpenTime;
		}

		//模块开启还剩多长时间
		private long RemainingTimeToOpenModel()
		{
			// Negative once the opening time has passed. GetDailyPlayIconDes calls it only before
			// the opening.
			return RealOpenTime - Bean<TimeMan>.Instance.Now;
		}

		//到关闭时间还剩多长时间
		public long GetRemainingTimeToNextRefresh()
		{
			// Before the module opens, ClosedTime returns 0, so the result is the negative of Now.
			return ClosedTime() - Bean<TimeMan>.Instance.Now;
		}

		//模块关闭时间
		private long ClosedTime()
		{
			// Closing is the start of this week's Monday plus (endDayOfWeek - 1) days plus
			// endTime. With endDayOfWeek 7 and endTime 00:00, that is Monday + 6 × 86400 seconds.
			if(IsReachedModuleOpenTime()){
				long monday = Bean<TimeMan>.Instance.BeginningOfGivenDateMonday(Bean<TimeMan>.Instance.Now);
				long oneday = (long)new TimeSpan(1,0,0,0).TotalSeconds;
				return Bean<TimeMan>.Instance.BeginningOfGivenDateMonday(Bean<TimeMan>.Instance.Now)
				+ oneday * (Config.herotrialconst.endDayOfWeek - 1) 
				+ (long)Config.herotrialconst.endTime.ToTimeSpan().TotalSeconds;
			}
			return 0;
		}

		/// <summary>
		/// Sort order for assist lists: entries that are null or have no GInfo go last. The rest
		/// are ordered by ascending assist_status, then higher levelId first, then higher fight
		/// power first. Members missing from the local faction count as power 0.
		/// </summary>
		public static int AssistDataComparer(DataHeroTrialRun.AssistData left , DataHeroTrialRun.AssistData right )
		{
			// left invalid
			if( left == null || left.GInfo == null )
				return 1;

			// Right invalid
			if( right == null || right.GInfo == null )
				return -1;
			
			// The subtraction gives ascending status: a status of 0 sorts before 1.
			if(left.GInfo.assist_status != right.GInfo.assist_status  )
				return left.GInfo.assist_status - right.GInfo.assist_status;

			if( right.levelId != left.levelId )
				return right.levelId - left.levelId;
			
			DataFactionMember leftMemberData = GetFactionMemberData(left.uuid);
			DataFactionMember rightMemberData = GetFactionMemberData(right.uuid);

			long leftFightPower = leftMemberData != null ? leftMemberData.FightPower:0;
			long rightFightPower = rightMemberData!=null?rightMemberData.FightPower:0;
			if( rightFightPower > leftFightPower )
				return 1;
			else if( rightFightPower < leftFightPower )
				return -1;

			return 0;
		}

		/// <summary>
		/// Returns 1 before the module opens or before the counting start. After that it adds one
		/// round per seven whole days.
		/// </summary>
		public int GetServerRound(){
			//还没开启 在第一轮
			int round = 1;
			if(!IsReachedModuleOpenTime()){
				return round;
			}

			// Round is 1 plus the number of whole 7-day periods since initOpenTime. Example: one
			// period is 604800 seconds, and 2 full periods passed gives round 3.
			long initOpenTime = ShouldOpenTime;
			// Despite the name, oneWeekSeconds is 86400, the seconds in one day, so 7 *
			// oneWeekSeconds is one week.
			TimeSpan oneWeek = new TimeSpan(1,0,0,0);
			long oneWeekSeconds = (long)oneWeek.TotalSeconds;
			int openingDay = TimeUtil.GetDayOfWeek(Bean<TimeMan>.Instance.DayOfWeek(ShouldOpenTime));
			// When the module's scheduled opening day falls inside the (begin, end] window,
			// counting starts later by (end - openingDay + 1) days.
			if(Config.herotrialconst.beginDayOfWeek < openingDay && openingDay <= Config.herotrialconst.endDayOfWeek)
				initOpenTime +=  (Config.herotrialconst.endDayOfWeek - openingDay + 1) * oneWeekSeconds;
			if(Bean<TimeMan>.Instance.Now < initOpenTime){
				return round;
			}else{
				long passedTime = Bean<TimeMan>.Instance.Now - initOpenTime;
				// Integer division floors the count. 13 days after initOpenTime gives 1209600
				// seconds… 13 days is 1123200 seconds, which divided by 604800 gives 1, so the
				// round is 2.
				round = (int)(passedTime / (7 * oneWeekSeconds) + round);
				return round;
			}
		}

		/// <summary>
		/// Called at login, before new data arrives, so no state from a previous account stays in
		/// the progress fields.
		/// </summary>
		private void ResetData()
		{
			lastDundeonId = 0;
			currentChapterId = FirstChapterId;
			currentLevelIndex = ZeroLevelIndex;
			remainingChallengeCount = 0;
		}
		#endregion



		#region configLoad and DataLoad


		// 获取当前英雄试炼轮回的章节列表
		public List<ConfHeroTrialChapter> GetCurrRoundConfChaptersByCount()
		{

			// Uses the clamped round, so it returns the chapters of whatever round
			// ReLoadByGroundCount last loaded.
			return GetConfChaptersByRound(HeroTrialRoundCount);
		}

		// 获取已加载轮回的章节列表
		public List<ConfHeroTrialChapter> GetConfChaptersByRound(int round)
		{
			// Builds the list from the first row of each loaded chapter, looking up its config
			// chapter. Chapters whose config is missing are left out.
			List<ConfHeroTrialChapter> chapList = new List<ConfHeroTrialChapter>();
			foreach(var numDatas in dicChapIdToNumDatas.Values)
			{
				var chap = Config.Get<ConfHeroTrialChapter>(numDatas[0].chapterId);
				if (chap != null) chapList.Add(chap);
			}
			return chapList;
		}


		//循环轮回数直到获得ConfHeroTrialChapter配表里最大的轮回数
		private void CalculateMaxRound()
		{
			// Walks every chapter config row and keeps the largest round. It needs to run before
			// the first ReLoadByGroundCount because HeroTrialRoundCount clamps to MaxRound.
			var dict = Config.ReadFullDict<ConfHeroTrialChapter>();
			var listIter = dict.Values.GetEnumerator();
			while(listIter.MoveNext())
			{
				if(listIter.Current.round > MaxRound)
					MaxRound = listIter.Current.round;
			}
		}
			//根据轮回次序整理出该轮回的chapId
		List<int> GetChapterIdsByRound( int round )
		{
			// Collects the config chapter_id of every chapter in the given round.
			// ReLoadByGroundCount uses the list to filter dungeon entries.
			List<int> chapIds = new List<int>();
			var chapIter = Config.ReadFullDict<ConfHeroTrialChapter>().Values.GetEnumerator();
			while(chapIter.MoveNext())
			{
				if(chapIter.Current.round == round)
					chapIds.Add(chapIter.Current.chapter_id);
			}
			return chapIds;
		}

		//加载需要的轮回数据
		private void ReLoadByGroundCount(int roundCount)
		{
			// Rebuilds both lookup tables for one round, then reinitializes the run data. The
			// tables are cleared first, so rows from a previous round never remain.
			Dictionary<int,int> dungeonIdToLevelDict = Config.heroTrialChapDungeonToLevel;
			dicChapIdToNumDatas.Clear();
			dicGungeonIdToNumData.Clear();

			var chapters = Config.ReadFullDict<ConfHeroTrialChapter>();
			List<ConfHeroTrialChapter> chapList = new List<ConfHeroTrialChapter>();
			var iter = chapters.Values.GetEnumerator();
			while(iter.MoveNext())
			{
				// Contains prevents the same chapter object from being added twice. Each one then
				// gets an empty list under its chapter_count.
				if(iter.Current.round == roundCount && !chapList.Contains(iter.Current))
					chapList.Add(iter.Current);
			}
			for (int i = 0;i < chapList.Count;i++)
			{
				if (!dicChapIdToNumDatas.ContainsKey(chapList[i].chapter_count)) {
					dicChapIdToNumDatas.Add (chapList[i].chapter_count, new List<HeroTrialNumericalData> ());
				}
			}

			List<int> chapIds = GetChapterIdsByRound (roundCount);

			var i2 = Config.heroTrialChapDungeonToLevel.GetEnumerator();
			while(i2.MoveNext())
			{
				// Each key packs the dungeon id above the last three digits and the chapter id in
				// them. Key 10012003 splits into dungeon 10012 and chapter 3.
				var dungeonId = GetDungeonIdByUnitedKey(i2.Current.Key);
				var chapId = GetChapterIdByUnitedKey(i2.Current.Key);
				var levelId = i2.Current.Value;
				if( chapIds.Contains(chapId) )
				{
					var heroTrialNumericalData = new HeroTrialNumericalData()
					{
						levelId = levelId,
						chapterId = chapId,
						dungeonId = dungeonId,
						levelShowIndex = levelId % 10,
					};

					// Only the first entry per dungeon is stored. A chapter whose chapter_count
					// has no list is logged instead of added.
					if (!dicGungeonIdToNumData.ContainsKey(dungeonId)) {
						dicGungeonIdToNumData.Add(dungeonId, heroTrialNumericalData);

						var chapter = Config.Get<ConfHeroTrialChapter> (chapId);
						if (dicChapIdToNumDatas.ContainsKey(chapter.chapter_count)) {
							dicChapIdToNumDatas [chapter.chapter_count].Add (heroTrialNumericalData);
						} else {
							LogMan.Log ("dicChapToLevelids doesnot have chapter_id");
						}
					}
				}
			}

			// Runs after the tables are rebuilt, at login and on the weekly round change.
			data.Init();
		}

		#region 事件
		//网络包接收事件

		private void RecvRoleBasicLoginSuccess(NetRoleData obj)
		{
			// Login order matters. Progress resets, the cross-day action is registered once per
			// process, and the old tables are emptied. The server data is then loaded, MaxRound
			// computed, and the round's tables built.
			ResetData();
			// The flag keeps repeated logins from registering more cross-day actions.
			if(!isRegisteredTimeEvent)
			{
				refreshTimeActionUUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction((uid)=>
				{
					RequestServerRound();
				},false);
				isRegisteredTimeEvent = true;
			}

			// Must run before SetData, since ClearDic also clears the run data. It also empties
			// diclevelStrs, so the Add calls below do not hit duplicate keys.
			ClearDic();


			data.SetData(obj.heroTrial);
			CalculateMaxRound();
			ReLoadByGroundCount(HeroTrialRoundCount);

			//生成Level是几层的
			for(int i = 0; i < 5;i++)
			{
				// Keys 0 to 4 get the texts for level1 through level5.
				diclevelStrs.Add(i,Locale.L(string.Format(@"ui.hero.trial.level{0}" , (i + 1).ToString())));
			}


			//生成order多少天后 开始
			TimeSpan ts = new TimeSpan(Config.herotrialconst.beginDaysAfterServerBornTime,0,0,0);
			// Converts the configured day count to seconds for ShouldOpenTime.
			openTimeAfterBorn = (long)ts.TotalSeconds;

			//生成order每几天
			autoRefreshTimeInterval = (long)new TimeSpan(Config.herotrialconst.refreshTimeInterval,0,0,0).TotalSeconds;
		}

		/// <summary>
		/// Empties the run data and every lookup table. It runs at logout and before each login
		/// load.
		/// </summary>
		private void ClearDic()
		{
			data.Clear();
			dicGungeonIdToNumData.Clear();
			dicChapIdToNumDatas.Clear();
			diclevelStrs.Clear();
		}

		private void RecvRoleLogout()
 		{
 			ClearDic();
 		}
		

		//网络包接收事件
		private void RecvDebugCommandSuccess(NetRoleData obj)
		{
			// Reloads only the run data from the debug reply; the lookup tables and progress
			// fields stay as they are.
			data.SetData(obj.heroTrial);
		}
		#endregion 事件
		#endregion configLoad

		#region PublicInterface
		/// <summary>
		/// Runs on every config load or reload through OnConfigLoadOrReload, so texts, sprite names
		/// and limits follow the newest config.
		/// </summary>
		public void OnConfigLoad()
		{
			strFight = Locale.L(@"ui.hero.trial.fight");
			strCleanout = Locale.L(@"ui.hero.trial.cleanout");
			strChapterLocked = Locale.L(@"ui.hero.trial.locked");
			strChallengeCount = Locale.L(@"ui.hero.trial.challenge.count");

			SpNameCannotAward = Config.herotrialconst.SpNameCannotAwardFirstPass;
			SpNameCanAward = Config.herotrialconst.SpNameCanAwardFirstPass;

            strLockerModelPath =  Config.herotrialconst.PreLoadBundlePath0;
            strHeroAppearEffectPath = Config.herotrialconst.PreLoadBundlePath1;
            strHeroDisappearEffectPath = Config.herotrialconst.PreLoadBundlePath2;
            strMonsterDisappearEffectPath = Config.herotrialconst.PreLoadBundlePath3;

            htConst = Config.Get<ConfHeroTrialConst>();
			MaxLevelChallengeResetCount = htConst.max_level_challenge_reset_count;
			MaxFreeCleanoutCount = htConst.max_free_cleanout_count;
			strBuyChanllengeCountReminder = Locale.L(@"ui.hero.trial.reset.reminder");
			strRunoutOfCleanoutReminder = Locale.L(@"ui.hero.trial.cleanout.runoutcount");
		}

		/// <summary>
		/// Swaps 0 and 7 and keeps 1 to 6. The config value 7 becomes 0, which System.DayOfWeek
		/// reads as Sunday.
		/// </summary>
		public int ConvertDayOfWeek(int day){
			if(day == 0) return 7;
			else if(day == 7) return 0;
			else return day;
		}

		/// <summary>
		/// Formats the weekly open days as localized weekday names for the daily play entry.
		/// </summary>
		public string GetDailyPlaySpDes()
		{
			return Locale.L(@"ui.daily.herotrial.open.weekly", 
			TimeUtil.GetDayOfWeekStr((DayOfWeek)ConvertDayOfWeek(Config.herotrialconst.beginDayOfWeek)),
			TimeUtil.GetDayOfWeekStr((DayOfWeek)ConvertDayOfWeek(Config.herotrialconst.endDayOfWeek)));
		}

		/// <summary>
		/// Returns null while the trial is open. Otherwise it returns the weekly schedule once the
		/// module has reached its opening time, or a countdown to the opening before that.
		/// </summary>
		public string GetDailyPlayIconDes()
		{
			if(IsReachedModuleOpenTime())
			{
				if(IsInWeeklyTimeRange())
					return null;
				else
					return Locale.L(@"ui.open.time.week",
					TimeUtil.GetDayOfWeekStr((DayOfWeek)ConvertDayOfWeek(Config.herotrialconst.beginDayOfWeek)),
					TimeUtil.GetDayOfWeekStr((DayOfWeek)ConvertDayOfWeek(Config.herotrialconst.endDayOfWeek)));
			}else{
				return Locale.L(@"ui.remaining.open.time",TimeUtil.FormatTimeSpanDetailSecondSignificant(RemainingTimeToOpenModel()));
			}
		}
			

		/// <summary>
		/// Event handler for config load or reload; the isFirstLoad flag is not used here.
		/// </summary>
		void OnConfigLoadOrReload(bool isFirstLoad)
		{
			OnConfigLoad();
		}

		//根据副本ID获得配置中的heroTrialLevel配表
		public ConfHeroTrialLevel GetConfLevelByDungeonId(int dungeonId)
		{
			// Returns null for dungeons that are not in the loaded round.
			if(dicGungeonIdToNumData.ContainsKey(dungeonId))
			{
				return Config.Get<ConfHeroTrialLevel>(dicGungeonIdToNumData[dungeonId].levelId);
			}
			return null;
		}

		/// <summary>
		/// Accepts chapters 0 to 6 and indexes 0 to 5. Negative sentinels such as FinishedAllFlag
		/// fail here.
		/// </summary>
		bool IsChapIdAndIndexValid(int chapId , int index)
		{
			if(chapId < 0 || chapId > FinishedAllChapterFlag || index < 0 || index > EndIndex)
			{
				return false;
			}
			return true;
		}

		//根据章节ID和level下标（由下往上从零开始）得到相应的heroTrialLevel配表
		public ConfHeroTrialLevel GetConfLevelByIndex(int chapId , int index)
		{
			// chapId is read as a key of dicChapIdToNumDatas, which is chapter_count, and index as
			// a position in its list. The list needs more than index entries for the lookup to
			// succeed.
			if (!IsChapIdAndIndexValid(chapId, index)) 
			{
				return null;
			}
			else if(dicChapIdToNumDatas.ContainsKey(chapId))
			{
				List<HeroTrialNumericalData> valueStruct = dicChapIdToNumDatas[chapId];
				return Config.Get<ConfHeroTrialLevel>(valueStruct[index].levelId);
			}
			return null;

		}

		//根据level的抽象下标获取levelText的本地化字符串
		public string GetLevelTitle(int index)
		{
			// Valid keys are 0 to 4 once login has filled the titles.
			if(diclevelStrs.ContainsKey(index))
			{
				return diclevelStrs[index];
			}
			return null;
		}

		//根据dungeonID 获取 通过相应关卡后所获得的奖励列表
		public List<ConfBonus> GetLevelBonus(int dungeonId){
			// Returns a new list built from level_bonuses, so changes by the caller leave the
			// config untouched.
			if(dicGungeonIdToNumData.ContainsKey(dungeonId) && dicGungeonIdToNumData[dungeonId] != null){
				var confLevel = Config.Get<ConfHeroTrialLevel>(dicGungeonIdToNumData[dungeonId].levelId);
				if(confLevel != null){
					return new List<ConfBonus>(confLevel.level_bonuses);
				}
			}
			return null;
		}

		//判断该章节是不是当前章节
		public bool IsCurrentChapterId(int chaptId){
			// Compares against the value from the last CalculateCurrentChapAndLevel or setter
			// call.
			return chaptId == currentChapterId;
		}

		//判断某个章节是不是已通关
		public bool IsChapterDone(int chaptId)
		{
			// A chapter counts as done when the dungeon in the last position of its list is
			// finished.
			if(dicChapIdToNumDatas.ContainsKey(chaptId))
			{
				List<HeroTrialNumericalData> valueStructs = dicChapIdToNumDatas[chaptId];
				return Bean<DungeonMan>.Instance.IsFinished(valueStructs[valueStructs.Count-1].dungeonId);
			}
			return false;
		}

		//判断某个章节已没开启 已开启但没有达到解锁条件  都属于未解锁
		public bool IsChapterLockedByGungeon(int chaptId)
		{
			// The first chapter is always open. Any other chapter opens only when the
			// pre_dungeon_id of its first dungeon is finished. An unknown chapter or missing
			// dungeon config counts as locked.
			if(chaptId == FirstChapterId)
			{
				return false;
			}else{
				if(dicChapIdToNumDatas.ContainsKey(chaptId)){

					ConfDungeon confDungeon = Config.Get<ConfDungeon>(dicChapIdToNumDatas[chaptId][0].dungeonId);
					if(confDungeon !=null)
					{
						var preDungeonId = confDungeon.pre_dungeon_id;
						return !Bean<DungeonMan>.Instance.IsFinished(preDungeonId);
					}
					else{
						LogMan.Warning("confDungeon is null, id == " + dicChapIdToNumDatas[chaptId][0].dungeonId);
					}
				}
			}
			return true;
		}

		//判断是否已经完成了整个轮回
		bool FinishedCurrRound()
		{
			// Recomputes progress first. It then checks for the all-finished sentinels, where 6
			// equals FinishedAllChapterFlag.
			CalculateCurrentChapAndLevel();
			return currentChapterId == 6 && currentLevelIndex == FinishedAllFlag;
		}

		//根据用户当前通过的关卡计算出现在的章节和下一关
		public void CalculateCurrentChapAndLevel()
		{
			//当一个章节通关时， 这个章节解锁，直接跳到了下一个章节上
			//但是直接解锁的章节仍需要先达到限制等级才可开放
			//需要调整当前章节ID的所指到没有被限制开放的最大章节ID

			//计算出解锁的章节和level
			foreach(int chapterId in dicChapIdToNumDatas.Keys)
			{
				if(!IsChapterLockedByGungeon(chapterId))
				{
					currentChapterId = chapterId;
				}
				if(IsChapterDone(chapterId))
				{
					continue;
				}

				var list = dicChapIdToNumDatas[chapterId];
				for(int i = 0; i < list.Count; i++)
				{
					if(!Bean<DungeonMan>.Instance.IsFinished(list[i].dungeonId))
					{
						currentLevelIndex = i;
						return;
					}
				}
			}

			//表示全部通关
			currentChapterId = FinishedAllChapterFlag;
			currentLevelIndex = FinishedAllFlag;
			return;
		}

		//判断某个chapId是上一个通关的章节
		public bool IsLastDoneChapter(int chapterId)
		{
			// The previous chapter, found by subtracting one, counts as the last one finished.
			return chapterId == currentChapterId -1;
		}

		//根据当前章节和关卡下标获取当前的heroTrialLevel
		public ConfHeroTrialLevel GetCurrentConfLevel()
		{
			// Returns null when the current state is the finished sentinel or the chapter is not
			// loaded.
			return GetConfLevelByIndex(currentChapterId,currentLevelIndex);
		}

		//根据当前章节和关卡下标获取当前的副本ID，不存在时返回-1
		public int GetCurrentDungeonId()
		{
			 // Stays -1 when the current level cannot be resolved, including after the whole round
			 // is finished.
			 int dungeonId = -1;
			var confLevel = GetConfLevelByIndex(currentChapterId,currentLevelIndex);
			if(confLevel != null)
			{
				dungeonId = confLevel.dungeon_id;
			}
			return dungeonId;
		}

		//根据levelId获取对应的副本ID，不存在时返回-1
		public int GetLevelDungeonId(int levelId)
		{
			int dungeonId = -1;
			var confLevel = Config.Get<ConfHeroTrialLevel>(levelId);
			if(confLevel != null)
			{
				dungeonId = confLevel.dungeon_id;
			}
			return dungeonId;
		}

		/// <summary>
		/// get data
		/// </summary>
		public List<int> GetLevelIdsByChapterId(int  chapId)
		{
			// Returns null for an unknown chapter, and otherwise the level ids in list order.
			List<int> list = null;
			if(dicChapIdToNumDatas.ContainsKey(chapId))
			{
				list = new List<int>();
				for(int i =0;i < dicChapIdToNumDatas[chapId].Count;i++)
				{
					list.Add(dicChapIdToNumDatas[chapId][i].levelId);
				}
				return list;
			}
			return null;
		}

		/// <summary>
		/// 判断图标右上角是否需要显示 红色的感叹号。
		/// 当需要领段位通关奖励 或者 当前段位有任务没有通关的时候显示
		/// </summary>
		public bool NeedShowHint()
		{
			// With no local save, the window counts as already opened, so only awards can raise
			// the hint.
			bool HasOpenedHeroTrialWindow = Bean<SettingsMan>.Instance.dataSaveLocal != null ? 
												Bean<SettingsMan>.Instance.dataSaveLocal.openedHeroTrialWindow : true;
				// The trial must be open. It then needs an award waiting, or unfinished progress
				// in a round whose window the player has not opened.
				return IsDailyPlayOpenninig() && ( 
						HaveSomeAwardsToGet() ||(!FinishedCurrRound() 
												 && !HasOpenedHeroTrialWindow));
		}

		//当只有挑战没有通关的时候， 图标右上角会显示红色的感叹号
		//当只有领段位通关没有领取的时的时候 ，图标右上角会显示红色的感叹号
		//当两种情况同时满足的时候，依然只显示一个感叹号
		bool HaveSomeAwardsToGet()
		{
			//一共5章
			for(int i = 1 ; i< 6 ;i++)
			{
				if(CanGetChapterPassedAwards(i))
					return true;
			}
				return false;
		}

		public bool CanGetChapterPassedAwards(int chapterId)
		{
			// A chapter's award can be claimed once the chapter is done and its id is not yet in
			// the awarded list.
			return Bean<HeroTrialMan>.Instance.IsChapterDone(chapterId) && 
				!Bean<HeroTrialMan>.Instance.HasChapterAwarded(chapterId);
		}
		// 得到剩余的扫荡次数
		public int GetRemainingCleanoutCount()
		{
			// Counts only the shop buy limit, without the VIP extra that
			// GetRemainningAvailableCleanoutCount includes.
			return MaxBuyCleanoutCount - data.HeroTrialBuyCleanoutCount;
		}

		//从玩家的副本数据中取得当前的挑战次数
		public int RefreshRemainingChallengeCount()
		{
			// Without a current level or dungeon data, the cached value is returned unchanged. A
			// dungeon with no status entry gets the full MaxLevelChallengeResetCount.
			var confLevel = GetConfLevelByIndex(CurrentChapterId,CurrentLevelIndex);
			if(confLevel != null)
			{
				if(Bean<DungeonMan>.Instance.Data !=null)
				{
					if(Bean<DungeonMan>.Instance.Data.status.ContainsKey(confLevel.dungeon_id))
					{
						var chData = Bean<DungeonMan>.Instance.Data.status[confLevel.dungeon_id];
						CalculateRemainingChallengeCount(chData);
					}
					else
					{
						remainingChallengeCount = MaxLevelChallengeResetCount;
					}
				}
			}

			return remainingChallengeCount;
		}

		//挑战机会用尽的前提针对是当前关卡。挑战机会用尽指没有挑战机会，可以购买新的
		public bool IsLackOfChallengeCount()
		{
			// Reads the cached count, so RefreshRemainingChallengeCount or a buy reply needs to
			// update it first.
			return remainingChallengeCount <= 0;
		}

		//扫荡机会用尽
		public bool IsLackOfCleanoutCount()
		{
			// True when the free cleanout count from the run data is zero or below.
			if(!(data.HeroTrialCleanoutCount > 0))
			{
				return true;
			}
			return false;
		}

		public void CalculateRemainingChallengeCount(DataDungeonStatus statu)
		{
			// Purchases offset today's attempts. With a limit of 3, todayCount 4 and
			// todayPurchased 2, the result is 3 - 2 = 1. It can go negative, which
			// IsLackOfChallengeCount treats as exhausted.
			this.remainingChallengeCount = MaxLevelChallengeResetCount - (statu.todayCount - statu.todayPurchased);
		}


		public void BeginCleanout()
		{
			// Raises the local purchased count before notifying, so handlers read the updated
			// count.
			data.HeroTrialBuyCleanoutCount++;
			if(OnBuyCleanoutCountSuccess != null)
			{
				OnBuyCleanoutCountSuccess(CachedCleanoutId);
			}

			if(ActRefreshCleanoutCount != null)
			{
				ActRefreshCleanoutCount();
			}
		}

		/// <summary>
		/// The result depends only on the free cleanout count.
		/// </summary>
		public bool CanCleanoutFree(int chaptId)
		{
			if(IsLackOfCleanoutCount())
			{
				return false;
			}
			
			return true;
		}

		//判断今天的购买次数是否已用完
		public bool HasRunoutTodayCleanoutCount()
		{
			// Compares today's purchases with the shop limit plus the VIP extra.
			return data.HeroTrialBuyCleanoutCount >= GetAvailableCleanoutCount();
		}



		//得到某个章节下的DungeonID列表
		public List<int> GetDungeonIdsByChapterId( int id )
		{
			// Returns null for an unknown chapter key, and otherwise the dungeon ids in list
			// order.
			List<int> list = null;
			if(dicChapIdToNumDatas.ContainsKey(id))
			{
				list = new List<int>();
				for(int i =0;i < dicChapIdToNumDatas[id].Count;i++)
				{
					list.Add(dicChapIdToNumDatas[id][i].dungeonId);
				}
				return list;
			}
			return null;
		}

		//得到所有的副本ID列表。
		public List<int> GetAllDungeonIds()
		{
			// Lists every dungeon of the loaded round, in the dictionary's key order.
			List<int> list = new List<int>();
			foreach(int id in dicGungeonIdToNumData.Keys)
			{
				list.Add(id);
			}
			return list;
		}

		public bool IsLastDungeodInChapter(int dungeonId)
		{
			// Reads the current chapter's list directly, so that key needs to be loaded.
			List<HeroTrialNumericalData> list = dicChapIdToNumDatas[currentChapterId];
			return dungeonId == list[list.Count - 1].dungeonId;
		}

		public void SetDataFromNetwork(int dungeonId,bool win)
		{
			// Stores the battle result. A win marks the dungeon for animation and may flag a
			// chapter change. When a partner exists, a new partner assist request is sent, and
			// that request drops the local partner first.
			lastDundeonId = dungeonId;
			//如果完成了就将完成的关卡记录下来
			if(win)
			{
				LastPlayedLevelAnimationDungeonId = dungeonId;

				if( IsLastDungeodInChapter(dungeonId))
				{
					isNeedChangeNextScene = true;
				}
			}
			
			if (HasPartner())
				CommitAssistPartner();
		}

		/// <summary>
		/// Returns 0 when either the level or its chapter config is missing.
		/// </summary>
		private static int GetRoundCountWhereLevelIdBelongTo(int levelId)
		{			
			var confHeroTrialLevel = Config.Get<ConfHeroTrialLevel>(levelId, false);
			var confHeroTrialChapter = Config.Get<ConfHeroTrialChapter>(confHeroTrialLevel != null ? confHeroTrialLevel.chapter_id : 0, false);
			return confHeroTrialChapter != null ? confHeroTrialChapter.round : 0;
		}
		#region 章节预加载路径

		public static string GetPreLoadPathByIndex(int index)
		{
			// Returns null for indexes outside 0 to 3.
			if(dicPreLoadBundlePath.ContainsKey(index))
			{
				return dicPreLoadBundlePath[index];
			}
			return null;
		}

		public HeroTrialNumericalData GetHeroTrialNumericalDataByDungeonId(int dungeonId) 
		{
			// Returns null for dungeons not in the loaded round.
			if(dicGungeonIdToNumData.ContainsKey(dungeonId))
			{
				return dicGungeonIdToNumData[dungeonId];
			}
			return null;
		}

		public List<ConfHeroTrialLevel> GetConfHeroTrialLevelsByChapterId(int chapterId)
		{
			// Maps each level id of the chapter to its config row, keeping list order.
			var levels = GetLevelIdsByChapterId(chapterId);
			if(levels !=null)
			{
				List<ConfHeroTrialLevel> confHeroTrialLevels = new List<ConfHeroTrialLevel>();
				for(int i= 0; i < levels.Count; i++)
				{
					confHeroTrialLevels.Add(Config.Get<ConfHeroTrialLevel>(levels[i]));
				}
				return confHeroTrialLevels;
			}
			return null;
		}

		public List<string> GetNeedPreLoadCheckPointsPathsByChapterId(int chapterId)
		{
			// Chapter values below 6 collect check_point_path values, without repeats and in level
			// order; the sentinel and higher give null.
			if(chapterId < FinishedAllChapterFlag)
			{
				List<string> paths = new List<string>();
				var confLevels = GetConfHeroTrialLevelsByChapterId(chapterId);

				for(int i= 0 ; i < confLevels.Count; i++)
				{
					if(!paths.Contains(confLevels[i].check_point_path))
					{
						paths.Add(confLevels[i].check_point_path);
					}
				}

				return paths;
			}

			return null;
		}

		#endregion 章节预加载路径



		//根据角色等级判断 是否锁住了章节， 与isChapterLockedByGungeon 不同，是判断段位要求
		public static bool IsChapterLockedByRoleLevel(int chaptId){
			// Config level check, separate from the dungeon check in IsChapterLockedByGungeon. A
			// chapter with no config needs level 0 and so is never locked by it.
			return Bean<RoleMan>.Instance.GetLevel() < GetChapterUnLockedRoleLevel( chaptId );
		}

		public static int GetChapterUnLockedRoleLevel( int chapterId ){
			// Returns 0 when the chapter config is missing.
			var confHeroTrialChapter = Config.Get<ConfHeroTrialChapter> (chapterId);
			return confHeroTrialChapter == null ? 0 : confHeroTrialChapter.unlocked_level;
		}

		public bool HasChapterAwarded(int chapterId)
		{
			// The list is filled by RecvGetChapterFirstPassAwards and cleared on the weekly round
			// change.
			int findIndex = data.AwardedChapterId.FindIndex((o) => o == chapterId);
			return findIndex != -1;
		}

		public static int GetVIPAdditonalCleanoutCount()
		{
			// VIP daily buy bonus for the cleanout shop item, at the player's current VIP level.
			return Bean<VIPMan>.Instance.GetShopItemPrivilegeValueByItemId(ConfVIP.PrivilegeType.SHOPITEM_DAILY_BUY,Bean<VIPMan>.Instance.GetVIPLevel(),Config.herotrialconst.cleanoutShopHideID);
		}

		//最大扫荡次数 = 默认最大次数+ VIP额外赠送次数
		//扫荡次数的范围就从shopHideItem.buy_limit 到 shopHideItem.buy_limit + vip赠送次数
		public static int GetAvailableCleanoutCount()
		{
			return  MaxBuyCleanoutCount + GetVIPAdditonalCleanoutCount();
		}

		public static int GetRemainningAvailableCleanoutCount()
		{
			// Subtracts purchases already made today from the shop limit plus the VIP extra.
			return GetAvailableCleanoutCount() - Bean<HeroTrialMan>.Instance.Data.HeroTrialBuyCleanoutCount;
		}

		//免费次数目前等于当天收集的道具数量，没有其他方式购买或者获取增加
		public static int GetFreeCleanoutCount()
		{
			// Reads the free cleanout count straight from the run data; no other source adds to it
			// here.
			return Bean<HeroTrialMan>.Instance.Data.HeroTrialCleanoutCount;
		}

		//根据章节ID取得该章节获得的新的收集品的列表
		////这里已经放在DataHeroTrialRun里面
		public static List<ConfBonus> GetChapterAwards(int chapId)
		{
			// Forwards to the run data, which builds the list for the given chapter.
			return Bean<HeroTrialMan>.Instance.Data.GetChapterRewards(chapId);
		}

		//购买花费
		public static ConfCost GetBuyCleanoutCost()
		{
			// Price of the next cleanout purchase, taken from the shop for the configured item.
			return ShopMan.GetBuyGrowPriceCleanoutCost(Config.herotrialconst.cleanoutShopHideID);
		}

        #region 开启伙伴功能后需改变点
		//服务器下发recommand_fightpower为没有开启伙伴功能的数值
		public int GetRealHeroTrialRecommendFightPower(int dungeonId)
		{
			// Reduced power applies only while a partner is far enough ahead (see
			// CanReduceDifficulty).
			return Bean<HeroTrialMan>.Instance.CanReduceDifficulty(dungeonId) ? 
				GetDecreasedHeroTrialRecommendFightPower(dungeonId) : GetOriginalHeroTrialRecommendFightPower(dungeonId);

		}
		public int GetOriginalHeroTrialRecommendFightPower(int dungeonId)
		{
			if(dicGungeonIdToNumData.ContainsKey(dungeonId) && dicGungeonIdToNumData[dungeonId] != null){
				var confLevel = Config.Get<ConfHeroTrialLevel>(dicGungeonIdToNumData[dungeonId].levelId);
				if(confLevel != null){
					// Returns the configured recommended power, or 0 for an unknown dungeon or
					// missing level config.
					return confLevel.recommond_finghtpower ;
				}
			}
			return 0;
		}

		public int GetDecreasedHeroTrialRecommendFightPower(int dungeonId)
		{
			// The reduction ratio is a fraction. With 10000 power and 0.2, the result is 10000 ×
			// 0.8 = 8000, truncated to an int.
			return (int)(GetOriginalHeroTrialRecommendFightPower(dungeonId) * (1 - Config.herotrialconst.partner_difficulty_decrease_ration));
		}

        #endregion

		public int GetHeroTrialDifficulty(int dungeonId)
		{
			// Returns the configured difficulty, or 0 when the dungeon or its level config is
			// missing.
			if(dicGungeonIdToNumData.ContainsKey(dungeonId) && dicGungeonIdToNumData[dungeonId] != null){
				var confLevel = Config.Get<ConfHeroTrialLevel>(dicGungeonIdToNumData[dungeonId].levelId);
				if(confLevel != null){
					return confLevel.difficulty;
				}
			}
			return 0;
		}

		int GetDungeonIdByUnitedKey(int key)
		{
			// Upper part of a packed key: 10012003 / 1000 gives 10012.
			return key / 1000;
		}

		int GetChapterIdByUnitedKey(int key)
		{
			// Lower three digits of a packed key: 10012003 % 1000 gives 3.
			return key % 1000;
		}

		public void CommitBuyChallengeCount()
		{
			// Sends nothing when there is no current dungeon, for example after the round is
			// finished.
			int dungeonid = GetCurrentDungeonId();
			if(dungeonid == -1){
				return;
			}
			TaskBuySomething task = TaskBuySomething.TaskBuyHeroTrailChallangeCount(dungeonid);
			task.OnFinish(RecvBuyChallengeCount);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvBuyChallengeCount(NetworkTask t)
		{
			// On acceptance, it updates the cached count from the returned status, replaces the
			// stored dungeon status only if one already exists, applies the cost, and notifies the
			// view.
			var task = t as TaskBuySomething;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskBuySomething.Result;

				CalculateRemainingChallengeCount(result.dungeonStatus);

				if (Bean<DungeonMan>.Instance.Data.status.ContainsKey(task.dungeonId))
				{
					Bean<DungeonMan>.Instance.Data.status[task.dungeonId] = result.dungeonStatus;
				}

				Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);

				if(ActRefreshChallengeCount != null)
				{
					ActRefreshChallengeCount();
				}
			}
		}

		/// <summary>
		/// Buys one cleanout item from the mystery shop. The count change is applied in
		/// BeginCleanout, not here.
		/// </summary>
		public void CommitBuyCleanoutCount()
		{
			Bean<ShopMan>.Instance.BuyShopItem(ShopType.SHOPTYPE_MYSTERY,htConst.cleanoutShopHideID,1);
		}
		/// <summary>
		/// Runs from the cross-day action. It changes state only when the reply arrives on the
		/// configured begin weekday; then it switches to the server round, reloads the tables,
		/// clears awarded chapters and resets the status of every dungeon in the new round.
		/// </summary>
		void RequestServerRound()
		{

			TaskHeroTrialGetRound task = new TaskHeroTrialGetRound();
			task.OnFinish((t)=>{
				TaskHeroTrialGetRound taskClean = t as TaskHeroTrialGetRound;
				if (taskClean != null && taskClean.IsAccpeted)
				{
					var result = task.GetResult() as TaskHeroTrialGetRound.Result;

					DayOfWeek dayOfWeek = Bean<TimeMan>.Instance.DayOfWeek(Bean<TimeMan>.Instance.Now);
					int currDay = TimeUtil.GetDayOfWeek(dayOfWeek);
					//每逢日子轮回变化后 刷新
					if(currDay == Config.herotrialconst.beginDayOfWeek){

						// The round is set before the reload so that data.Init and later queries
						// see the new round.
						HeroTrialRoundCount = result.round;
						ReLoadByGroundCount(result.round);
						data.AwardedChapterId.Clear();
						foreach(var gungeonId in dicGungeonIdToNumData.Keys)
						{
							Bean<DungeonMan>.Instance.ClearDungeonStatus(gungeonId);
						}

						// Set before the callback so handlers see the crossing flag.
						IsCrossingDay = true;

						if(ActRefreshCrossDay != null)
							ActRefreshCrossDay();
					}
				}
			});
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		public void CommintGetChapterFirstPassAwards(int chapterId)
		{
			// Asks the server for a chapter's first-pass award; the reply handler applies it.
			TaskHeroTrialChapterAwards task = new TaskHeroTrialChapterAwards(chapterId);
			task.OnFinish(RecvGetChapterFirstPassAwards);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvGetChapterFirstPassAwards(NetworkTask t)
		{
			TaskHeroTrialChapterAwards taskClean = t as TaskHeroTrialChapterAwards;
			if (taskClean != null && taskClean.IsAccpeted)
			{
				var task  = t as TaskHeroTrialChapterAwards;
				var result = task.GetResult() as TaskHeroTrialChapterAwards.Result;
				// Grants the bonus and records the chapter, so HasChapterAwarded returns true for
				// it from then on.
				Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.bonus,true);
				data.AwardedChapterId.Add(result.chapterid);
				if(ActRefreshFirstPassChapterAward != null)
				{
					ActRefreshFirstPassChapterAward();
				}
			}
		}

		/// <summary>
		/// 章节格式为1-5 .关卡格式为1-5
		/// 与经典本地图类似
		/// </summary>
		/// <param name="chapIndex"></param>
		/// <param name="levelIndex"></param>
		public static void ToNextLevelId(ref int chapIndex ,ref int levelIndex)
		{
			// Steps forward on a 5 by 5 grid. Chapter 2 level 5 becomes chapter 3 level 1, and
			// chapter 5 level 5 stays unchanged.
			if(chapIndex == 5 && levelIndex == 5)
				return;

			if(levelIndex == 5)
			{
				levelIndex = 1;
				chapIndex++;
			}
			else
			{
				levelIndex++;
			}

		}

		// 当levelId 不属于本轮回时返回0，否则返回levelId
		public int ToCurrentRoundIfLevelIdOutOfDate(int levelId)
		{
			// Checks the level's round against the clamped current round; 0 also comes back when
			// the level's config is missing.
			int round = GetRoundCountWhereLevelIdBelongTo(levelId);

			if(HeroTrialRoundCount != round)
				levelId = 0;

			return levelId;
		}

		//new cleanout

		public bool IsNewCleanoutOpen()
		{
			// The new cleanout opens once the role reaches the configured level.
			return Bean<RoleMan>.Instance.GetLevel() >= Config.herotrialconst.new_cleanout_level;
		}

		/// <summary>
		/// A dungeon can be wiped when it is unfinished, the player has enough fight power and the
		/// dungeon lies within the configured cutoff. For example, with the cutoff at chapter 3
		/// level 4, all of chapter 2 qualifies, chapter 3 up to level 4 qualifies, and chapter 4
		/// does not.
		/// </summary>
		public bool CanWeapDungeon(int dungeonId)
		{

			// 当关卡已完成不允许扫荡
			if( Bean<DungeonMan>.Instance.IsFinished(dungeonId))
				return false;	

			// Power must reach the recommended value times the ratio. For example, 10000
			// recommended and 0.8 need 8000.
			bool isFightPowerSuitable = data != null && Bean<FightPowerMan>.Instance.FightPower >= GetOriginalHeroTrialRecommendFightPower( dungeonId ) * Config.herotrialconst.new_cleanout_fightpower_ratio ;
			if( isFightPowerSuitable )
			{
				HeroTrialNumericalData heroTrialNumericalData = GetHeroTrialNumericalDataByDungeonId(dungeonId);
				if(heroTrialNumericalData != null)
				{
					ConfHeroTrialChapter cht = Config.Get<ConfHeroTrialChapter>( heroTrialNumericalData.chapterId );
					// A missing chapter config is treated as chapter 6, which fails any cutoff
					// below 6.
					var chapterCount = cht != null ? cht.chapter_count:FinishedAllChapterFlag;

					if(chapterCount < Config.herotrialconst.max_cleanout_to_chapter)
						return true;
					else if(chapterCount > Config.herotrialconst.max_cleanout_to_chapter)
						return false;
					else
						return heroTrialNumericalData.levelShowIndex <= Config.herotrialconst.max_cleanout_to_levelindex;
				}
			}

			return false;
		}
		//已经通关的 不扫荡。
		public List<int> CalculateCleanoutDungeonIds()
		{
            // Refreshes the current chapter and level, then collects wipeable dungeons from
            // chapter keys 1 to 5 in list order.
            List<int> dungenIdList = new List<int>();
            CalculateCurrentChapAndLevel();
            for (int i = FirstChapterId; i <= ChapterCount; ++i)
            {
                List<int> chapDungeonIdList = Bean<HeroTrialMan>.Instance.GetDungeonIdsByChapterId(i);
                for (int j = 0; chapDungeonIdList != null && j < chapDungeonIdList.Count; ++j)
                {
                    if (CanWeapDungeon(chapDungeonIdList[j]))
                        dungenIdList.Add(chapDungeonIdList[j]);
                }
            }
            return dungenIdList;
		}

		/// <summary>
		/// Same scan as CalculateCleanoutDungeonIds, but gated by IsNewCleanoutOpen, and it stops
		/// at the first match.
		/// </summary>
		public bool HasWipeDungeon()
		{
			if(IsNewCleanoutOpen())
			{
				CalculateCurrentChapAndLevel();
                for (int i = FirstChapterId; i <= ChapterCount; ++i)
                {
                    List<int> chapDungeonIdList = Bean<HeroTrialMan>.Instance.GetDungeonIdsByChapterId(i);
                    for (int j = 0; chapDungeonIdList != null && j < chapDungeonIdList.Count; ++j)
                    {
                        if (CanWeapDungeon(chapDungeonIdList[j]))
                            return true;
                    }
                }
			}

			return false;
		}

		/// <summary>
		/// The callback gets the result on acceptance and null otherwise, so callers need to handle
		/// null.
		/// </summary>
		public void CommitCleanoutRequest(List<int> dungeonIdList, Action<TaskHeroTrialWipe.Result> callback)
		{
			TaskHeroTrialWipe task = new TaskHeroTrialWipe(dungeonIdList);

            task.OnFinish((t) =>
            {
                var taskClean = t as TaskHeroTrialWipe;
                if (taskClean != null && taskClean.IsAccpeted)
                {
                    var result = task.GetResult() as TaskHeroTrialWipe.Result;
                    if (callback != null)
                    {
                        callback(result);
                    }
                }
                else
                {
                    if (callback != null)
                    {
                        callback(null);
                    }
                }
            });

            Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		void RecvCleanoutResponse(NetworkTask t)
		{
			TaskHeroTrialWipe taskClean = t as TaskHeroTrialWipe;
			if (taskClean != null && taskClean.IsAccpeted)
			{
				var result = taskClean.GetResult() as TaskHeroTrialWipe.Result;				
			}
		}

        #endregion



        #region HeroTrial Assistant
		/// <summary>
		/// Assist status values. AssistDataComparer orders status numbers ascending, so smaller
		/// values sort first.
		/// </summary>
		public const int AssistStatusAvailable = 0;
		public const int AssistStatusAssisting = 1;
		public const int AssistStatusOffLine = 2;
		public const int AssistStatusSucceed = 3;

        /// <summary>
        /// The partner lives in the shared run data; null means no partner.
        /// </summary>
        public DataHeroTrialRun.AssistData PartnerAssistData
		{
			get
			{
				return data.PartnerAssistData;
			}
			set
			{
				data.PartnerAssistData = value;
			}
		}

		/// <summary>
		/// Set when an assist request arrives, so the view can show a new-request marker.
		/// </summary>
		bool newHint = false;
		public bool NewHint
		{
			get
			{
				return newHint;
			}
			set
			{
				newHint = value;
			}
		}

		public bool HasPartner()
		{
			return PartnerAssistData != null;
		}

		public bool HasApplicants()
		{
			// True when at least one assist application is waiting.
			return data.AssistApplicantDatas.Count > 0;
		}

		public DataFactionMember GetPartnerData()
		{
			
			// Returns null when there is no partner or the partner is not in the local faction.
			if( PartnerAssistData != null )
				return GetFactionMemberData( PartnerAssistData.uuid);
			return null;
		}

		/// <summary>
		/// Registers the three notification background tasks, routes each to its handler, and
		/// watches faction member updates to prune applicants. It is called once from OnInit.
		/// </summary>
		private void AssistantInit()
		{
			Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskHeroTrialAssistAcceptNotify>.CreateInstance());
			Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskHeroTrialAssistRequestNotify>.CreateInstance());
			Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskHeroTrialCancelPartnerNotify>.CreateInstance());

			BackgroundSingletonTask<BGTaskHeroTrialAssistAcceptNotify>.Instance.actAssistAccept = OnAssistAcceptNotify;
			BackgroundSingletonTask<BGTaskHeroTrialAssistRequestNotify>.Instance.actAssistRequest = OnAssistRequestNotify;
			BackgroundSingletonTask<BGTaskHeroTrialCancelPartnerNotify>.Instance.actPartnerCancel = OnPartnerCancelNotify;

			Bean<LocalUserFactionMan>.Instance.UpdatedMembers += CheckAssistApplicantDatasValidity;
		}

		void OnAssistAcceptNotify(LANRAREL.Realm.HeroTrialAssistAcceptNotify notify)
		{
			// Empties the applicant list on every accept notice. The partner is set only when the
			// accepting role is in the local faction; the callback fires in both cases.
			DataFactionMember memberData = GetFactionMemberData(notify.role_uuid );
			ClearAssistApplicantDataList();

			if(memberData != null)
			{
				Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.herotrial.your.partner.accept",memberData.Name));
                PartnerAssistData = new DataHeroTrialRun.AssistData(notify.role_uuid , notify.level_id);
			}

			if(ActAssistAcceptNotifySucceed != null)
				ActAssistAcceptNotifySucceed();
		}

		void OnAssistRequestNotify( LANRAREL.Realm.HeroTrialAssistRequestNotify notify )
		{
			// Ignored while the module is locked. A repeat request from the same role updates its
			// level instead of adding a second entry.
			if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_TRIAL)) return;

			DataHeroTrialRun.AssistData existedData = data.AssistApplicantDatas.Find(o => o.uuid == notify.role_uuid);
			NewHint = true;
			if( existedData != null )
				existedData.levelId = notify.level_id;
			else
				data.AssistApplicantDatas.Add( new DataHeroTrialRun.AssistData(notify.role_uuid , notify.level_id) );

			if(ActChatAssistStateChanged != null)
				ActChatAssistStateChanged();
		}

		void OnPartnerCancelNotify( LANRAREL.Realm.HeroTrialCancelPartnerNotify notify )
		{
			// Clears the partner and tells the player the partner has cancelled.
			Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.herotrial.your.partner.cancel") );
			PartnerAssistData = null;

			if(ActCancelPartnerNotifySucceed != null)
				ActCancelPartnerNotifySucceed();
		}

		/// <summary>
		/// Assistance callbacks for the view, each null-checked before use.
		/// </summary>
		public FFAction 
			ActPartnerRevSucceed,ActPartnerCancelSucceed,ActAssistAcceptNotifySucceed,
			ActCancelPartnerNotifySucceed,ActChatAssistStateChanged;
		public FFAction<List<DataHeroTrialRun.AssistData>> ActAssistInfoRevSucceed;
		public FFAction<TaskHeroTrialAssistRequest.Result> ActAssistRequestRevSucced;
		public FFAction<TaskHeroTrialAssistAccept.Result> ActAssistAcceptRevSucceed;

		/// <summary>
		/// 该接口主要用于获取副本助力时候可以使用最新数据显示助力队员的助力状态。
		/// </summary>
		public void CommitAssistInfoesRequest()
		{
			// Sends every member of the player's faction, so the reply covers all of them.
			TaskHeroTrialAssistInfo task = new TaskHeroTrialAssistInfo(Bean<LocalUserFactionMan>.Instance.MyFaction.Members.All);
			task.OnFinish(RecvAssistInfoesRequest);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvAssistInfoesRequest(NetworkTask t)
		{
			// Passes the server's assist data to the view only when the task is accepted.
			TaskHeroTrialAssistInfo task = t as TaskHeroTrialAssistInfo;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskHeroTrialAssistInfo.Result;
				if(ActAssistInfoRevSucceed != null)
					ActAssistInfoRevSucceed(result.assistDatas);
			}
		}

		/// <summary>
		/// assist partner auto response
		/// </summary>
		public void CommitAssistPartner()
		{
			// The partner is cleared before the request. The reply sets a new one only for a
			// nonzero role id, and the callback fires even when the task is not accepted.
			PartnerAssistData = null;
			TaskHeroTrialAssistPartner task = new TaskHeroTrialAssistPartner();
			task.OnFinish(RecvAssistPartner);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvAssistPartner(NetworkTask t)
		{
			TaskHeroTrialAssistPartner task = t as TaskHeroTrialAssistPartner;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskHeroTrialAssistPartner.Result;
                if (result != null && result.roleUuid != 0)
                    PartnerAssistData = new DataHeroTrialRun.AssistData(result.roleUuid, result.levelId);
			}

			if(ActPartnerRevSucceed != null)
				ActPartnerRevSucceed();
		}


		/// <summary>
		/// assist request response
		/// </summary>
		public void CommitAssistRequest(long uuid)
		{
			// Sends an assist request to the given role; the reply is passed to the view on
			// acceptance.
			TaskHeroTrialAssistRequest task = new TaskHeroTrialAssistRequest(uuid);
			task.OnFinish(RecvAssistRequest);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvAssistRequest(NetworkTask t)
		{
			TaskHeroTrialAssistRequest task = t as TaskHeroTrialAssistRequest;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskHeroTrialAssistRequest.Result;

				if(ActAssistRequestRevSucced != null)
				{
					ActAssistRequestRevSucced(result);
				}
			}
		}

		/// <summary>
		/// cancel assist response
		/// </summary>
		public void CommitAssistCancelPartner()
		{
			// Asks the server to drop the current partner.
			TaskHeroTrialCancelPartner task = new TaskHeroTrialCancelPartner();
			task.OnFinish(RecvAssistCancelPartner);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		private void RecvAssistCancelPartner(NetworkTask t)
		{
			// Runs on every completion of the cancel task; it shows the message and clears the
			// partner.
			Singleton<VirtualUIMan>.Instance.ShowMessage(Locale.L("ui.herotrial.cancle.partner.succed") );
			PartnerAssistData = null;
			if(ActPartnerCancelSucceed != null)
				ActPartnerCancelSucceed();
		}

		/// <summary>
		/// accept assist response
		/// </summary>
		public void CommitAssistAccept(long uuid)
		{
			// Accepts the assist application from the given role.
			TaskHeroTrialAssistAccept task = new TaskHeroTrialAssistAccept(uuid);
			task.OnFinish(RecvAssistAccept);
			Bean<NetworkMan>.Instance.SyncCommit(task);
		}

		/// <summary>
		/// 回复结果：
		///1.retCode 为 0 时，清空助力申请列表；
		///2.retCode 为 1 时，移除对应的助力申请；
		/// </summary>
		/// <param name="t"></param>
		private void RecvAssistAccept(NetworkTask t)
		{
			TaskHeroTrialAssistAccept task = t as TaskHeroTrialAssistAccept;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskHeroTrialAssistAccept.Result;

				if(result!=null)
				{
					if(result.retCode == 0 )
					{
						Bean<HeroTrialMan>.Instance.ClearAssistApplicantDataList();
					}
					else if( result.retCode == 1 )
					{
						// Auto responsed;
						RemoveAssistApplicantData( result.uuId );
					}
				}

				// Fires on acceptance even when the result is null, so handlers need to accept
				// null.
				if(ActAssistAcceptRevSucceed != null)
					ActAssistAcceptRevSucceed(result);
			}
		}

		public void ClearAssistApplicantDataList()
		{
			// Empties all applications and notifies the chat view.
			data.AssistApplicantDatas.Clear();
			if(ActChatAssistStateChanged != null)
				ActChatAssistStateChanged();
		}

		public void RemoveAssistApplicantData(long uuId)
		{
			// Only an actual removal fires the change callback.
			DataHeroTrialRun.AssistData applicantData = data.AssistApplicantDatas.Find(o => o.uuid == uuId);
			if( applicantData != null)
			{
				data.AssistApplicantDatas.Remove(applicantData);
				if(ActChatAssistStateChanged != null)
					ActChatAssistStateChanged();
			}
		}

		#endregion

		#region 等级段位 levelId 转化 和 integer转string

		/// <summary>
		/// levelId 0 means no progress and maps to chapter 1, index 0. Otherwise the chapter index
		/// is the chapter_count of the level's chapter, and the level index is levelId % 10; for
		/// example, 1034 gives 4.
		/// </summary>
		public static void GetChapterIndexAndLevelIndexByLevelId(int levelId ,out int chapIndex,out int levelIndex)
		{
			if(levelId == 0)
			{
				chapIndex = FirstChapterId;
				levelIndex = ZeroLevelIndex;
			}
			else
			{
				ConfHeroTrialLevel chattempLevel = Config.Get<ConfHeroTrialLevel>(levelId,false);
				var chapId = chattempLevel != null ? chattempLevel.chapter_id : 0 ;
				chapIndex = GetChapterIndexFromChapterId(chapId);
				levelIndex = levelId % 10;
			}
		}

		static int GetChapterIndexFromChapterId(int chapId)
		{
			// Falls back to chapter index 1 when the chapter config is missing.
			var chap = Config.Get<ConfHeroTrialChapter>(chapId,false);
			return chap != null ? chap.chapter_count : FirstChapterId ;
		}

		public static string GetPassedProgressDescriptionByIndex(int chapIndex ,int levelIndex,string des = null)
		{
			// Uses the default pass-progress text key unless the caller passes another.
			return Locale.L(des == null ? @"ui.herotrial.pass.progress" : des,chapIndex.ToString(),levelIndex.ToString());
		}

		public static string GetPassedProgressDescriptionByLevelId( int levelId , string des =null)
		{
			// Level 0 gets the dedicated no-progress text before any lookup.
			if(levelId == 0)
				return Locale.L(@"ui.herotrial.progress.none");
			int chapIndex = 0 ;
			int levelIndex = 0;
			GetChapterIndexAndLevelIndexByLevelId(levelId,out chapIndex,out levelIndex);
			return GetPassedProgressDescriptionByIndex(chapIndex,levelIndex , des);
		}

		//进度描述,通过章节下标和levelShowIndex显示进度
		public static string GetProgressDescriptionByIndex(int chapIndex,int levelShowIndex)
		{
			// Builds the progress text from the chapter index and the shown level index.
			return Locale.L(@"ui.herotrial.progress",chapIndex.ToString(),levelShowIndex.ToString());
		}

		public static string GetProgressDescriptionLevelId(int levelId)
		{
			// Same path as the passed description, with the progress key; level 0 still gives the
			// no-progress text.
			return GetPassedProgressDescriptionByLevelId(levelId,@"ui.herotrial.progress");
		}
		#endregion

		public static DataFactionMember GetFactionMemberData(long uuid)
		{
			// Returns null when there is no local faction or it has no member collection.
			if( Bean<LocalUserFactionMan>.Instance.MyFaction != null )
			{
				FactionMemberCollection collection = Bean<LocalUserFactionMan>.Instance.MyFaction.Members;
				if (collection != null)
				{
					return collection.Find(uuid);
				}
			}
			return null;
		}

		/// <summary>
		/// Reduction applies when the partner's progress is at or beyond the player's. The
		/// partner's level index is levelId % 10 and is compared with the zero-based
		/// CurrentLevelIndex. In the same chapter, partner level 3 against current index 2 returns
		/// true.
		/// </summary>
		public bool CanReduceDifficulty(int dungeonId)
		{
			if(!HasPartner()) return false;
			int chapIndex = 0 , levelIndex =0 ;
			GetChapterIndexAndLevelIndexByLevelId( PartnerAssistData.levelId , out chapIndex,out levelIndex);
			int curChapterIndex = GetChapterIndexFromChapterId(Bean<HeroTrialMan>.Instance.CurrentChapterId);
			if (chapIndex > curChapterIndex)
			{
				return true;
			}
			else if (chapIndex == curChapterIndex && levelIndex >= Bean<HeroTrialMan>.Instance.CurrentLevelIndex)
			{
				return true;
			}
			return false;
		}

		private void CheckAssistApplicantDatasValidity()
		{
			bool anyRemoved = false;
			// Walks backward so RemoveAt never shifts an entry that has not been checked yet.
			for (int i = Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas.Count - 1; i > -1; --i)
			{
				DataFactionMember Member = Bean<LocalUserFactionMan>.Instance.MyFaction.Members.Find(Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas[i].uuid);
				if (Member == null)
				{
					Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas.RemoveAt(i);
					anyRemoved = true;
				}
			}

			// Notifies only when this pass removed entries and left the list empty.
			if (Bean<HeroTrialMan>.Instance.Data.AssistApplicantDatas.Count == 0
				&& anyRemoved
				&& ActChatAssistStateChanged != null )
				ActChatAssistStateChanged();
		}
		#endregion
	}
}
