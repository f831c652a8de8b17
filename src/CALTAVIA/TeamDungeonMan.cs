/*
 * Keeps the client-side view of team dungeons: which are unlocked, how many runs remain today,
 * which first-pass rewards can be claimed, and the wipe request. Config loads rebuild a
 * dungeon-to-team-dungeon index. Server notifications and the daily rollover overwrite the shared
 * DataTeamDungeonRun cache and raise OnTeamDungeonDailyCountChanged. The rollover action is
 * registered on login and removed on logout. The query methods read that cache together with
 * RoleMan, ModuleMan and DungeonMan to answer UI questions.
 */
using System;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TeamDungeonMan : Bean<TeamDungeonMan>
	{
		/// <summary>
		/// Maps a plain dungeon id to the id of the team dungeon built on it. It is cleared and
		/// refilled on every config load or reload. Each config row must have a distinct
		/// dungeon_id, because Dictionary.Add throws on a repeated key.
		/// </summary>
		private Dictionary<int, int> DungeonToTeamDungeons = new Dictionary<int, int>();

		/// <summary>
		/// Result of GetTeamDungeonLockState: NONE when no config exists, UNLOCKED, LEVEL when the
		/// role is below the module level, and DUNGEON when the level is met but the prerequisite
		/// is not passed.
		/// </summary>
		public enum LockType
		{
			NONE,
			UNLOCKED,
			DUNGEON,
			LEVEL,
		}
		public FFAction<int> OnDailyPlayTimesChanged;
		public FFAction OnTeamDungeonDailyCountChanged;

		DataTeamDungeonRun cachedData;

		NetworkMan net;	

		public int roomingTeamDungeonId; //记录当前营地的团队副本

		/// <summary>
		/// Handle returned by TimeMan.AddAcrossDayRefreshAction. It is 0 while no role is logged
		/// in, and OnRefreshTime compares against it.
		/// </summary>
		private int refreshTimeEventUID;

		public override void OnInit()
		{
			base.OnInit ();
			this.net = Bean<NetworkMan>.Instance;
			this.cachedData = Singleton<DataRun>.Instance.teamDungeon;

			Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;

			var userMan = Bean<UserMan>.Instance;
			userMan.OnUserLogout += this.RecvRoleLogout;
			userMan.OnRoleBasicLoginSuccess += this.RecvRoleBasicLoginSuccess;

			// Each background task is registered with the network before its singleton instance is
			// read and subscribed to, so the handlers receive pushed count and new-pass
			// notifications.
			Bean<NetworkMan>.Instance.AddBackgroundTask (BackgroundSingletonTask<BGTaskTeamDungeonTodayCountNotify>.CreateInstance ());
			BGTaskTeamDungeonTodayCountNotify countTask = BackgroundSingletonTask<BGTaskTeamDungeonTodayCountNotify>.Instance;
			countTask.OnTeamDungeonCountChange += OnTeamDungeonCountChange;

			Bean<NetworkMan>.Instance.AddBackgroundTask (BackgroundSingletonTask<BGTaskTeamDungeonNewPassNotify>.CreateInstance ());
			BGTaskTeamDungeonNewPassNotify newPassTask = BackgroundSingletonTask<BGTaskTeamDungeonNewPassNotify>.Instance;
			newPassTask.OnTeamDungeonNewPassChange += OnTeamDungeonNewPassChange;
		}

		// mini ConfigReloader
		private void OnConfigLoadOrReload(bool isFirstLoad)
		{
			if(isFirstLoad)
			{
				this.OnConfigLoad ();
			}
			else
			{
				this.OnConfigReload ();
			}
		}
		private void OnConfigLoad()
		{
			// Clearing first lets reload reuse the same full rebuild without duplicate-key errors.
			DungeonToTeamDungeons.Clear ();
			foreach(var conf in Config.ReadFullDict<ConfTeamDungeon>().Values)
			{
				DungeonToTeamDungeons.Add (conf.dungeon_id, conf.id);
			}
		}
		private void OnConfigReload()
		{
			OnConfigLoad ();
		}

		private void RecvRoleLogout()
		{
			this.cachedData.Clear ();
			TimeMan time = Bean<TimeMan>.Instance;
			// Unregisters the daily refresh so a logged-out session does not reset counts; the
			// next login registers a new one.
			time.RemoveAcrossDayRefreshAction (this.refreshTimeEventUID);
			this.refreshTimeEventUID = 0;
		}
		private void RecvRoleBasicLoginSuccess(NetRoleData data)
		{
			TimeMan time = Bean<TimeMan>.Instance;
			this.refreshTimeEventUID = time.AddAcrossDayRefreshAction(this.OnRefreshTime, false);

		}
		private void OnRefreshTime(int uid)
		{
			// Only the callback registered by this instance acts. Any other uid passed to this
			// handler is ignored.
			if (uid == this.refreshTimeEventUID)
			{
				// Daily reset: per-dungeon counts start empty and the shared daily total goes back
				// to the configured play_times.
				this.cachedData.playTimesDict = new Dictionary<int, int> ();
				this.cachedData.team_dungeon_total_count = Config.teamdungeonconst.play_times;

				if (OnTeamDungeonDailyCountChanged != null) {
					OnTeamDungeonDailyCountChanged ();
				}
			}
		}

		public void SetSelectedTeamdungeon(int teamDungeonId)
		{
			this.cachedData.selectedTeamDungeon = Config.Get<ConfTeamDungeon>(teamDungeonId);
		}

		private void OnTeamDungeonCountChange(TeamDungeonTodayCountNotify countNotify)
		{
			// A notification without the per-dungeon dictionary is ignored entirely, so the total
			// count is not updated alone.
			if (countNotify != null && countNotify.single_dungeon_today_count != null) {
				this.cachedData.playTimesDict = countNotify.single_dungeon_today_count;
				this.cachedData.team_dungeon_total_count = countNotify.team_dungeon_total_time;

				if (this.OnTeamDungeonDailyCountChanged != null) {
					this.OnTeamDungeonDailyCountChanged ();
				}
			}
		}
		private void OnTeamDungeonNewPassChange(TeamDungeonNewPassNotify newPassNotify)
		{
			if (newPassNotify != null && newPassNotify.team_dungeon_new_pass > 0) {
				// Records the pass before refreshing DungeonMan, so unlock checks that read
				// teamDungeonHasPass see it immediately.
				this.cachedData.teamDungeonHasPass.Add (newPassNotify.team_dungeon_new_pass);
				var conf = Config.Get<ConfTeamDungeon> (newPassNotify.team_dungeon_new_pass, true);
				if (conf != null) 
				{
					Bean<DungeonMan>.Instance.RefreshStatus (conf.dungeon_id, 0, 1);
				}
			}
		}



		// -- logic
		/// <summary>
		/// 获取全部团队副本
		/// </summary>
		public TempList<ConfTeamDungeon> GetAllTeamDungeons()
		{
			// Filled with every team dungeon config row in the order the config dictionary
			// enumerates them.
			TempList<ConfTeamDungeon> result = TempList<ConfTeamDungeon>.Alloc();
			foreach (var conf in Config.ReadFullDict<ConfTeamDungeon>().Values)
			{
				result.Add (conf);
			}
			return result;
		}
		/// <summary>
		/// 团队副本主控解锁
		/// 根据前置副本
		/// </summary>
		/// <returns><c>true</c>, if team dungeon unlocked was ised, <c>false</c> otherwise.</returns>
		/// <param name="conf">Conf.</param>
		public bool IsTeamDungeonUnlocked(ConfTeamDungeon conf)
		{
			if (conf == null) {
				return false;
			}
			// First gate: the role level must reach the level at which the config's module
			// unlocks.
			int unlockLevel = Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(conf.module, 1);
			if(Bean<RoleMan>.Instance.GetLevel()<unlockLevel) 
			{
				return false;
			}

			// Second gate: the module's prerequisite dungeon. If that dungeon is itself the base
			// of a team dungeon, the team dungeon must be in the passed set; otherwise DungeonMan
			// must report the plain dungeon as finished.
			int unlockDungeonId = Bean<ModuleMan>.Instance.GetModuleUnlockedDungeonId(conf.module);
			int outTeamDungeonId = 0;
			if (DungeonToTeamDungeons.TryGetValue (unlockDungeonId, out outTeamDungeonId)) {
				if (cachedData.teamDungeonHasPass != null && cachedData.teamDungeonHasPass.Contains (outTeamDungeonId)) {
					return true;
				}
			} else if (Bean<DungeonMan> .Instance.IsFinished (unlockDungeonId)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// 获取推荐的团队副本
		/// </summary>
		/// <returns>The recommended team dungeon.</returns>
		public ConfTeamDungeon GetRecommendedTeamDungeon()
		{
			ConfTeamDungeon result = null;
			// Every row is checked and each unlocked one overwrites result, so the last unlocked
			// row in enumeration order wins; null when none is unlocked.
			foreach (var conf in Config.ReadFullDict<ConfTeamDungeon>().Values)
			{
				if (IsTeamDungeonUnlocked (conf)) {
					result = conf;
				}
			}
			return result;
		}
		/// <summary>
		/// 获取团队副本所剩总挑战次数
		/// </summary>
		/// <returns>The team dungeon total play times.</returns>
		/// <param name="conf">Conf.</param>
		public int GetRemainPlayTimes(ConfTeamDungeon conf)
		{
			if (conf == null) {
				return 0;
			} else if (cachedData.playTimesDict.ContainsKey (conf.id)) {
				// The count is clamped at zero. For example, play_times 3 with 5 recorded runs
				// gives max(0, -2) = 0.
				return Math.Max (0, conf.play_times - cachedData.playTimesDict [conf.id]);
			} else {
				return conf.play_times;
			}
		}
		/// <summary>
		/// 获取今日所有团队副本已经打过的次数;
		/// </summary>
		/// <returns>The today has played times.</returns>
		public int GetTodayHasPlayedTimes()
		{
			int todayHasPlayCount = 0;
			// Sums today's runs across all team dungeons. Non-positive entries are skipped, so
			// {1:2, 2:0, 3:-1} gives 2.
			Dictionary<int, int>.ValueCollection.Enumerator enumerator = cachedData.playTimesDict.Values.GetEnumerator ();
			while (enumerator.MoveNext ()) {
				if (enumerator.Current > 0) {
					todayHasPlayCount += enumerator.Current;
				}
			}
			return todayHasPlayCount;
		}
		/// <summary>
		/// 获取剩余全部团队副本可挑战的次数
		/// </summary>
		/// <returns>The remain team dungeon play times.</returns>
		public int GetRemainTeamDungeonTotalPlayTimes()
		{
			return Math.Max (cachedData.team_dungeon_total_count - GetTodayHasPlayedTimes (), 0);
		}
		/// <summary>
		/// 获取特定团队副本剩余可以挑战的次数。包括团队副本选择副本挑战次数，团队副本全部挑战次数两部分
		/// </summary>
		/// <returns>The remain team dungeon play times.</returns>
		/// <param name="conf">Conf.</param>
		public int GetRemainTeamDungeonPlayTimes(ConfTeamDungeon conf)
		{
			if (conf == null) {
				return 0;
			}
			// Both limits apply. With a daily total of 10, 7 runs played across all dungeons, and
			// 2 left for this dungeon, the result is min(3, 2) = 2.
			return Math.Min (GetRemainTeamDungeonTotalPlayTimes(), GetRemainPlayTimes(conf));
		}
		/// <summary>
		/// 获取剩余有奖励的次数
		/// </summary>
		/// <returns>The remain team dungeon reward times.</returns>
		public int GetRemainTeamDungeonRewardTimes()
		{
			// Rewarded runs share the same all-dungeon played count. With reward_times 5 and 6
			// runs played, the result is 0.
			return Math.Max (Config.teamdungeonconst.reward_times - GetTodayHasPlayedTimes (), 0);
		}

		public bool IsTeamDungeon(int dungeonId)
		{
			// Linear scan of the config rather than the DungeonToTeamDungeons index; null rows are
			// skipped.
			foreach (var conf in Config.ReadFullDict<ConfTeamDungeon>().Values) 
			{
				if (conf != null && conf.dungeon_id == dungeonId) {
					return true; 
				}
			}
			return false;
		}

		public void SetTeamDungeonFirstAwardObtained(int teamDungeonId)
		{
			cachedData.SetTeamDungeonFirstAwardObtained (teamDungeonId);
		}

		/// <summary>
		/// Returns the first config row whose dungeon_id matches, or null, which the callers below
		/// turn into false or LockType.NONE.
		/// </summary>
		public ConfTeamDungeon GetDungeonRelatedTeamDungeon(int dungeonId)
		{
			foreach (var conf in Config.ReadFullDict<ConfTeamDungeon>().Values) 
			{
				if (conf != null && conf.dungeon_id == dungeonId) {
					return conf; 
				}
			}
			return null;
		}
		public bool IsDungeonRelatedTeamDungeonUnlocked(int dungeonId)
		{
			ConfTeamDungeon conf = GetDungeonRelatedTeamDungeon(dungeonId);
			return IsTeamDungeonUnlocked(conf);
		}
		public TeamDungeonMan.LockType GetDungeonRelatedTeamDungeonLockState(int dungeonId)
		{
			ConfTeamDungeon conf = GetDungeonRelatedTeamDungeon(dungeonId);
			if (conf == null) {
				return TeamDungeonMan.LockType.NONE;
			}
			TeamDungeonMan.LockType state = GetTeamDungeonLockState (conf.id);
			return state;
		}
		public TeamDungeonMan.LockType GetTeamDungeonLockState(int teamDungeonId)
		{
			ConfTeamDungeon conf = Config.Get<ConfTeamDungeon>(teamDungeonId);
			if (conf == null) {
				return TeamDungeonMan.LockType.NONE;
			} else if (IsTeamDungeonUnlocked (conf)) {
				return TeamDungeonMan.LockType.UNLOCKED;
			} else if (Bean<RoleMan>.Instance.GetLevel () < Bean<ModuleMan>.Instance.GetModuleUnlockedLevel (conf.module, 1)) {
				return TeamDungeonMan.LockType.LEVEL;
			}
			return TeamDungeonMan.LockType.DUNGEON;
		}
			
		/// <summary>
		/// 次数增加一
		/// </summary>
		public void UpdatePlayTimes(int dailyPlayId, int count = 1)
		{
			// Adds to an existing count, or starts the count at count. For example, 2 becomes 3
			// with the default count of 1. This raises OnDailyPlayTimesChanged only, not
			// OnTeamDungeonDailyCountChanged.
			if (cachedData.playTimesDict.ContainsKey (dailyPlayId)) {
				cachedData.playTimesDict [dailyPlayId] += count;
			} else {
				cachedData.playTimesDict [dailyPlayId] = count;
			}

			if (this.OnDailyPlayTimesChanged != null) {
				OnDailyPlayTimesChanged (dailyPlayId);
			}
		}

		public bool CheckTeamDungeonEnterFightpowerSatisfied(int teamDungeonId)
		{
			ConfTeamDungeon conf = Config.Get<ConfTeamDungeon>(teamDungeonId);
			if (conf != null) {
				ConfDungeon dconf = Config.Get<ConfDungeon> (conf.dungeon_id);
				if (dconf != null) {
					// A requirement of zero or less skips the check, which also avoids dividing by
					// zero.
					if (dconf.req_fight_power > 0) {
						// Blocks entry when the current power divided by the required power is
						// below the configured ratio. For example, 8000 / 10000 = 0.8 fails if the
						// ratio is 0.9, and an error message is shown before returning false.
						if ((float)Bean<FightPowerMan>.Instance.FightPower / (float)dconf.req_fight_power < Config.dungeonvalidateconst.forbid_fightpower_ratio_Mut) {
							Singleton<VirtualUIMan>.Instance.ShowErrorMessage (Locale.L ("ui.team.dungeon.fightpower.unreached"));
							return false;
						}
					}
				}
			}
			// Also true when either config is missing.
			return true;
		}

		public bool TeamDungeonCanGotFirstPassAward(int teamDungeonId)
		{
			// Claimable only when the team dungeon is passed and its first-pass reward is not yet
			// recorded as obtained.
			return cachedData.teamDungeonHasPass.Contains (teamDungeonId) && !cachedData.teamDungeonHasObatinFirstPassReward.Contains (teamDungeonId);

		}

		public bool AnyTeamDungeonCanGotFirstPassAward()
		{
			var itr = Config.ReadFullDict<ConfTeamDungeon> ().Keys.GetEnumerator ();
			while (itr.MoveNext ()) {
				if (TeamDungeonCanGotFirstPassAward (itr.Current)) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 获取页签左按钮的红点个数
		/// </summary>
		/// <returns>The new indicator.</returns>
		public int NumOfNewIndicator()
		{
			int indicatorCount = 0;
			// Yields 0 to 2: one point if rewarded runs remain today, and one if any first-pass
			// reward can be claimed.
			indicatorCount += GetRemainTeamDungeonRewardTimes () > 0 ? 1 : 0;
			indicatorCount += AnyTeamDungeonCanGotFirstPassAward () ? 1 : 0;
			return indicatorCount;
		}

		public TaskTeamDungeonWipe CommitWipe(int teamDungeonId, int dungeonId)
		{
			var t = new TaskTeamDungeonWipe (teamDungeonId, dungeonId);
			// The reply is handled in RecvTeamDungeonWipe. The task is also returned so the caller
			// can observe it.
			t.OnFinish ((NetworkTask _t) => {
				RecvTeamDungeonWipe (_t);		
			});
			this.net.SyncCommit(t);
			return t;
		}

		private void RecvTeamDungeonWipe(NetworkTask t)
		{
			TaskTeamDungeonWipe task = t as TaskTeamDungeonWipe;
			if (task != null) {
				if (task.IsAccpeted) {
					TaskTeamDungeonWipe.Result result = task.GetResult () as TaskTeamDungeonWipe.Result;
					if (result != null) {

						// Only the first cost entry and the first award list are used, so both
						// result lists must hold at least one element.
						var costAndBonus = result.costList [0];
						var awardLists = result.dungeonOverAwardLists [0];

						// The cost is applied before tracking starts, so the tracked span covers
						// the awards, the task refresh and the role change broadcast.
						Bean<ItemMan>.Instance.SynGCostOrBonusResultData (costAndBonus);
						Bean<TrackerMan>.Instance.StartTrack ();

						for (int i = 0; i < awardLists.Count; ++i) {

							// Null award entries are skipped.
							if (awardLists [i] != null) {
								Bean<ItemMan>.Instance.SynGCostOrBonusResultData (awardLists [i]);
							}

						}
						Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue (ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_TEAM_DUNGEON_WIN_NUM,0);
						Bean<RoleMan>.Instance.BroadCastChangeEvent ();
						Bean<TrackerMan>.Instance.StopTrack ();
						Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent (TrackingType.TRACKING_NONE);
					}
				}
			}
		}
	}
}
