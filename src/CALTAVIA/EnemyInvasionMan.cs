/*
 * Holds the current enemy invaders for the enemy invasion module and tells listeners through
 * OnInvadersChanged. On role login sync it fetches invaders when any configured emergence time has
 * passed. After each config load it registers one timer per emergence time and one across-day
 * action. The timers fetch again, and the day change clears the list, as does logout. A won fight
 * removes that invader by index, and per-invader troop and leader views are built on first request
 * and cached.
 */
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class EnemyInvasionMan : Bean<EnemyInvasionMan>
	{
		private List<InvaderData> invaders;
		/// <summary>
		/// Only assignment through this setter raises OnInvadersChanged. In-place list changes must
		/// raise it themselves.
		/// </summary>
		public List<InvaderData> Invaders
		{
			get { return invaders; }
			private set
			{
				invaders = value;
				if (OnInvadersChanged != null)
					OnInvadersChanged();
			}
		}
		public FFAction OnInvadersChanged;
		/// <summary>
		/// Zero means no across-day action is registered yet.
		/// </summary>
		private int refreshTimeEventUID;
		/// <summary>
		/// Holds one uid per emergence time so callbacks can tell they belong to the current
		/// registration set.
		/// </summary>
		private readonly List<int> requestTimeEventUIDs = new List<int>();

		public override void OnInit()
		{
			Bean<UserMan>.Instance.RegisterRoleLoginSync(TryCommitGetInvaders);

			var userMan = Bean<UserMan>.Instance;
			userMan.OnUserLogout += RecvRoleLogout;

			Config.OnConfigLoadOrReload += OnConfigLoadOrReload;
		}

		private void OnConfigLoadOrReload(bool isfirstload)
		{
			RegisterTimeEvent();
		}

		private void RecvRoleLogout()
		{
			ClearInvaders();
		}

		/// <summary>
		/// Earlier registrations are removed first, so a config reload does not stack duplicate
		/// timers. One random offset is shared by all times: with offset 7, a 43200-second time
		/// fires at 43207.
		/// </summary>
		private void RegisterTimeEvent()
		{
			if (refreshTimeEventUID != 0)
				Bean<TimeMan>.Instance.RemoveAcrossDayRefreshAction(refreshTimeEventUID);
			refreshTimeEventUID = Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(AcrossDay, false);

			for (int i = 0; i < requestTimeEventUIDs.Count; i++)
			{
				if (requestTimeEventUIDs[i] != 0)
					Bean<TimeMan>.Instance.RemoveRefreshTimeAction(requestTimeEventUIDs[i]);
			}
			requestTimeEventUIDs.Clear();

			if(Config.invasionconst != null)
			{
				int range = Rand.RandomInt(0, 10);
				foreach (SerializableTimeSpan timeSpan in Config.invasionconst.emergence_times)
				{
					var uid = Bean<TimeMan>.Instance.AddRefreshTimeAction(timeSpan.Seconds + range, CommitRefreshDataStatus);
					requestTimeEventUIDs.Add(uid);
				}
			}
		}

		/// <summary>
		/// Acts only for the currently registered uid and while a user exists.
		/// </summary>
		private void AcrossDay(int uid)
		{
			if (Bean<UserMan>.Instance.HasUser() && uid == refreshTimeEventUID)
			{
				ClearInvaders();
			}
		}

		private void CommitRefreshDataStatus(int uid)
		{
			if (Bean<UserMan>.Instance.HasUser() && requestTimeEventUIDs.Contains(uid))
			{
				CommitGetInvaders();
			}
		}

		/// <summary>
		/// Returns the fetch task for login sync, or null when config is absent or no emergence
		/// time has passed yet.
		/// </summary>
		private NetworkTask TryCommitGetInvaders()
		{
			if (Config.invasionconst != null)
			{
				foreach (SerializableTimeSpan timeSpan in Config.invasionconst.emergence_times)
				{
					if (Bean<TimeMan>.Instance.NowIsLaterThan(timeSpan.Seconds))
						return CommitGetInvaders();
				}
			}

			return null;
		}

		/// <summary>
		/// Returns null without sending anything while the module is locked.
		/// </summary>
		private NetworkTask CommitGetInvaders()
		{
			if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ENEMY_INVASION))
			{
				TaskInvadersGet task = new TaskInvadersGet();
				task.OnFinish(RecvGetInvadersRe);
				Bean<NetworkMan>.Instance.SyncCommit(task);
				return task;
			}
			return null;
		}

		/// <summary>
		/// Only an accepted task with a non-null invader list replaces Invaders. An empty server
		/// list becomes null through CreateInvaders.
		/// </summary>
		private void RecvGetInvadersRe(NetworkTask t)
		{
			var task = t as TaskInvadersGet;
			if (task != null && task.IsAccpeted)
			{
				var result = task.GetResult() as TaskInvadersGet.Result;
				if (result != null && result.invaders != null)
				{
					Invaders = CreateInvaders(result.invaders);
				}
			}
		}

		/// <summary>
		/// Null entries are skipped. Troop and leader are left null here and filled on demand.
		/// </summary>
		private static List<InvaderData> CreateInvaders(IList<LANRAREL.Realm.GInvader> invaders)
		{
			if (invaders == null || invaders.Count == 0)
				return null;

			List<InvaderData> datas = new List<InvaderData>();
			for (int i = 0; i < invaders.Count; i++)
			{
				var invader = invaders[i];
				if (invader == null)
					continue;
				InvaderData data;

				data = new InvaderData();
				data.career = invader.career;
				data.invasion_id = invader.invasion_id;
				data.robot_id = invader.robot_id;
				data.opponent_id = invader.opponent_id;

				datas.Add(data);
			}
			return datas;
		}

		/// <summary>
		/// The list index also goes to CommitDungeonEnter as the last argument.
		/// Config.invasionconst is read without a null check here.
		/// </summary>
		public void CommitFightInvader(int index)
		{
			if (Invaders == null || index < 0 || index >= Invaders.Count)
				return;
			InvaderData data = Invaders[index];
			if (data == null)
				return;

			Bean<DungeonMan>.Instance.CommitDungeonEnter(DungeonPlayType.EnemyInvasion,
				Config.invasionconst.dungeon_id, data.opponent_id, 0L, index);
		}

		/// <summary>
		/// Expects the same index used in CommitFightInvader. RemoveAt shifts every later invader
		/// down by one, so stored indices past it no longer match.
		/// </summary>
		public void OnFightInvaderFinished(bool win, int index)
		{
			if (Invaders == null || index < 0 || index >= Invaders.Count)
			{
				LogMan.Warning("外敌入侵数据错误");
				return;
			}

			if (win)
			{
				Invaders.RemoveAt(index);
				// RemoveAt bypasses the Invaders setter, so listeners are raised here.
				if (OnInvadersChanged != null)
					OnInvadersChanged();
			}
		}

		public ConfDungeon GetEnemyInvasionDungeon()
		{
			return Config.invasionconst != null ?
				Config.Get<ConfDungeon>(Config.invasionconst.dungeon_id) : null;
		}

		/// <summary>
		/// False while the module is locked, even if invaders are held.
		/// </summary>
		public bool HasInvasions
		{
			get
			{
				if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_ENEMY_INVASION))
				{
					if (Invaders != null && Invaders.Count > 0)
						return true;
				}

				return false;
			}
		}

		private void ClearInvaders()
		{
			Invaders = null;
		}

		public int GetInvaderCount()
		{
			return Invaders != null ? Invaders.Count : 0;
		}

		public int GetInvaderId(int index)
		{
			if (Invaders == null || index < 0 || index >= Invaders.Count)
				return 0;
			InvaderData data = Invaders[index];
			if (data == null)
				return 0;

			return data.invasion_id;
		}

		public HeroIconViewData[] GetInvaderTroop(int index)
		{
			if (Invaders == null || index < 0 || index >= Invaders.Count)
				return null;
			InvaderData data = Invaders[index];
			if (data == null)
				return null;

			// Built once per invader and reused until the list is replaced.
			if (data.troop == null)
			{
				data.troop = RobotTools.GetRobotTroop(data.robot_id, data.career);
			}
			return data.troop;
		}

		public HeroIconViewData GetInvaderTroopLeader(int index)
		{
			if (Invaders == null || index < 0 || index >= Invaders.Count)
				return null;
			InvaderData data = Invaders[index];
			if (data == null)
				return null;

			// Built once and cached. upStar is the star for the invasion quality minus the hero's
			// init_star: quality star 5 with init_star 3 gives 2. It stays unset when either
			// config is missing.
			if (data.leader == null)
			{
				data.leader = RobotTools.GetRobotTroopLeader(data.robot_id, data.career);
				ConfEnemyInvasion invasion = Config.Get<ConfEnemyInvasion>(data.invasion_id);
				ConfHero hero_config = Config.Get<ConfHero>(data.leader.heroId);
				if (hero_config != null && invasion != null)
				{
					data.leader.upStar = Config.heroconst.GetHeroStarByQuality(invasion.quality) - hero_config.init_star;
				}
			}
			return data.leader;
		}

		/// <summary>
		/// Server fields come from CreateInvaders, while leader and troop are caches filled by the
		/// getters above.
		/// </summary>
		public class InvaderData
		{
			public long opponent_id = 0;
			public int invasion_id = 0;
			public int career = 0;
			public int robot_id = 0;

			public HeroIconViewData leader;
			public HeroIconViewData[] troop;
		}
	}
}
