/*
 * Keeps the client-side state of hero fashions: which fashion is equipped, which fashions and
 * suites are owned, and a cached per-fashion flag saying whether each can be strengthened now.
 * Reads go through DataStorage, a lazily fetched store that login fills and logout clears. Equip,
 * reborn and strengthen requests go out as network tasks, and their Recv handlers update the
 * store, sync item results, post fight-power attribute messages and raise the matching callback
 * with pooled CallbackArgs. Item-pack and role-status changes only mark the strengthen cache
 * dirty, and it is rebuilt on its next read.
 */
using System;
using System.Collections.Generic;

using LANRAREL.Realm;

namespace CALTAVIA
{
	public class HeroFashionMan : Bean<HeroFashionMan>
	{
		#region EventHandler

		/// <summary>
		/// Before/after snapshot handed to the callbacks. Reset sets every field to -1, so any pair
		/// a handler never filled stays equal and its *Changed flag reads false.
		/// </summary>
		public class CallbackArgs
		{
			public int oldFashionId;
			public int newFashionId;
			public int oldFightPower;
			public int newFightPower;
			public int oldStrengthenLevel;
			public int newStrengthenLevel;

			public bool FashionChanged { get { return oldFashionId != newFashionId; } }
			public bool FightPowerChanged { get { return oldFightPower != newFightPower; } }
			public bool StrengthenLevelChanged { get { return oldStrengthenLevel != newStrengthenLevel; } }

			public void Reset()
			{
				oldFashionId = -1;
				newFashionId = -1;
				oldFightPower = -1;
				newFightPower = -1;
				oldStrengthenLevel = -1;
				newStrengthenLevel = -1;
			}
		}

		/// <summary>
		/// Handlers get a pooled CallbackArgs that goes back to the pool right after the call, so
		/// they must not keep the reference.
		/// </summary>
		public FFAction<CallbackArgs> OnEquipDone;
		public FFAction<CallbackArgs> OnRebornDone;
		public FFAction<CallbackArgs> OnStrengthenDone;
		public FFAction<CallbackArgs> OnNewSuiteActived;

		#endregion EventHandler

		#region For passive-called and query

		private bool IsStrengthenableQueryDirty_ = true;
		private Dictionary<int, bool> StrengthenableQuery_;
		/// <summary>
		/// Maps each fashion id to whether it can be strengthened. That holds when the module is
		/// unlocked, the fashion is owned, it is below max level and the costs of level
		/// StrengthenLevel + 1 are affordable. The map is rebuilt only when the dirty flag is set,
		/// and existing entries are overwritten rather than cleared.
		/// </summary>
		private Dictionary<int, bool> StrengthenableQuery
		{
			get
			{
				if (StrengthenableQuery_ == null)
				{
					StrengthenableQuery_ = new Dictionary<int, bool>();
				}

				if (IsStrengthenableQueryDirty_)
				{
					IsStrengthenableQueryDirty_ = false;

					List<DataHeroFashion> list = AllFashions;
					for (int i = 0, length = list.Count; i < length; ++i)
					{
						DataHeroFashion dhf = list[i];

						bool isStrengthenable = Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_HERO_FASHION) &&
												dhf.HasOwned && !dhf.HasMaxStrengthened &&
												Bean<ItemMan>.Instance.CheckCostEnough(dhf.ConfFashion.GetConfStrengthen(dhf.StrengthenLevel + 1).Costs, 1);

						StrengthenableQuery_[dhf.id] = isStrengthenable;
					}
				}

				return StrengthenableQuery_;
			}
		}

		#endregion

		public HeroFashionMan()
		{
		}

		// 放这里以便不需要的时候丢弃，解除对 data storage 的引用，让 GC 早点回收
		private DataHeroFashionRun DataStorage_;
		/// <summary>
		/// Falls back to the DataRun store on first read, so it works even before OnInit assigns
		/// it.
		/// </summary>
		private DataHeroFashionRun DataStorage
		{
			get
			{
				if (DataStorage_ == null)
				{
					DataStorage_ = Singleton<DataRun>.Instance.heroFashion;
				}
				return DataStorage_;
			}

			set
			{
				DataStorage_ = value;
			}
		}

		#region Data get

		public int EquippedId
		{
			get { return DataStorage.EquippedId; }
		}

		public DataHeroFashion EquippedFashion
		{
			// Returns DataHeroFashion.Dummy instead of null when nothing valid is equipped.
			get { return IsEquipping ? GetFashion(EquippedId) : DataHeroFashion.Dummy; }
		}

		public bool IsEquipping
		{
			get
			{
				int id = EquippedId;
				// An id of zero or below means nothing is equipped. A positive id with no matching
				// owned fashion is logged and also treated as not equipping.
				if (!(id > 0)) return false;

				DataHeroFashion fashion = GetFashion(id);
				if (fashion == DataHeroFashion.Dummy)
				{
					LogMan.Warning("id = {0}, 实际没有却说穿着= =，药丸啦~！", id);
					return false;
				}
				return true;
			}
		}

		public List<DataHeroFashion> AllFashions
		{
			get { return DataStorage.AllFashions; }
		}

		public List<DataHeroFashionGallery> AllSuites
		{
			get { return DataStorage.AllSuites; }
		}

		public int StrengthenableCount
		{
			get
			{
				int c = 0;
				// Reading StrengthenableQuery here triggers the rebuild first if the cache is
				// dirty.
				foreach (bool strengthenable in StrengthenableQuery.Values)
				{
					c += strengthenable ? 1 : 0;
				}
				return c;
			}
		}

		public int NumOfIndicator { get { return StrengthenableCount; } }

		#endregion Data get

		#region Bean implement

		public override void OnInit()
		{
			base.OnInit();

			// Item and role changes only mark the strengthen cache dirty, while login and logout
			// also replace or clear the stored data.
			DataStorage = Singleton<DataRun>.Instance.heroFashion;
			Bean<UserMan>.Instance.OnUserLogout += OnUserLogout;
			Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += OnRoleBasicLoginSuccess;
			Bean<ItemMan>.Instance.OnItemPackChanged += OnQueryDataDirty;
			Bean<RoleMan>.Instance.OnRoleStatusChange += OnQueryDataDirty;
		}

		private void OnQueryDataDirty()
		{
			IsStrengthenableQueryDirty_ = true;
		}

		private void OnUserLogout()
		{
			OnQueryDataDirty();

			DataStorage.Clear();
		}

		private void OnRoleBasicLoginSuccess(NetRoleData income)
		{
			OnQueryDataDirty();

			DataStorage.SetData(income.herofashions);
		}

		#endregion Bean implement

		#region Event sender

		private void SendEvent(FFAction<CallbackArgs> action, CallbackArgs args)
		{
			if (action != null)
			{
				action(args);
			}
		}

		#endregion

		#region Query Interface

		public bool IsEquipped(int id)
		{
			return id == EquippedId;
		}

		#endregion

		#region Command Interface

		public void AddFashion(DataHeroFashion data)
		{
			// Gallery state is refreshed right after adding, so HasNewSuiteActived reflects this
			// fashion. If a suite became active, the suite attribute is re-posted and
			// OnNewSuiteActived fires with every field at -1.
			DataStorage.Add(data);
			DataStorage.RefreshGallery();
            Bean<GalleryMan>.Instance.OnFashionhanged(data.id);

			if (DataStorage.HasNewSuiteActived)
			{
				Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroFashionSuitesAttributeMessage.New());
				var args = ObjectPool<CallbackArgs>.Alloc();
				args.Reset();
				SendEvent(OnNewSuiteActived, args);
				ObjectPool<CallbackArgs>.Dealloc(args);
			}
		}

		public DataHeroFashion GetFashion(int id)
		{
			// Unknown ids yield Dummy, never null, which is why callers such as IsEquipping test
			// against Dummy.
			return DataStorage.Get(id) ?? DataHeroFashion.Dummy;
		}

		public DataHeroFashionGallery GetSuiteByIndex(int index)
		{
			List<DataHeroFashionGallery> suites = AllSuites;
			int num = suites.Count;
			// An out-of-range index, e.g. 3 when there are 3 suites, logs a warning and returns
			// Dummy. A null slot also maps to Dummy.
			if (index < 0 || index >= num)
			{
				LogMan.Warning("GetSuiteByIndex: index = {0} out of range", index);
				return DataHeroFashionGallery.Dummy;
			}
			return suites[index] ?? DataHeroFashionGallery.Dummy;
		}

		public bool HasOwned(int id)
		{
			return DataStorage.Contains(id);
		}

		public bool IsStrengthenable(int id)
		{
			// Indexes the cached map directly, so an id that is not in AllFashions raises
			// KeyNotFoundException.
			return StrengthenableQuery[id];
		}

		public void ClearAllFashionCachedSkillData()
		{
			List<DataHeroFashion> list = DataStorage.AllFashions;
			for (int i = 0, length = list.Count; i < length; ++i)
			{
				var dhf = list[i];
				dhf.Hero.ClearCachedAllSkillData();
			}
		}

		#endregion

		#region Command commit

		public void CommitEquip(int id)
		{
			// Each Commit method only sends the task. State changes happen in the matching Recv
			// handler when the server answers.
			NetCommitTaskTools.CommitTask<TaskHeroFashionPut>(new TaskHeroFashionPut(id), RecvEquipRe);
		}

		public void CommitReborn(int id)
		{
			NetCommitTaskTools.CommitTask<TaskHeroFashionReborn>(new TaskHeroFashionReborn(id), RecvRebornRe);
		}

		public void CommitStrengthen(int id)
		{
			NetCommitTaskTools.CommitTask<TaskHeroFashionStrengthen>(new TaskHeroFashionStrengthen(id), RecvStrengthen);
		}

		#endregion

		#region Task recv

		private void RecvEquipRe(NetworkTask t)
		{
			TaskHeroFashionPut.Result result = NetCommitTaskTools.Recv<TaskHeroFashionPut, TaskHeroFashionPut.Result>(t);
			if (result == null) return;

			var args = ObjectPool<CallbackArgs>.Alloc();
			args.Reset();
			// The old id is read before the store is overwritten with the server's id, so handlers
			// can compare both.
			args.oldFashionId = DataStorage.EquippedId;
			args.newFashionId = result.id;
			DataStorage.EquippedId = result.id;
			SendEvent(OnEquipDone, args);
			ObjectPool<CallbackArgs>.Dealloc(args);
		}

		private void RecvRebornRe(NetworkTask t)
		{
			TaskHeroFashionReborn.Result result = NetCommitTaskTools.Recv<TaskHeroFashionReborn, TaskHeroFashionReborn.Result>(t);
			if (result == null) return;
			// 刷新结果数据
			GCostOrBonusResult cost_or_bonus = result.cost;
			// The result fashion is taken out of the cost/bonus list before the item sync, which
			// runs between StartTrack and the tracker stop broadcast. If no fashion came back, the
			// items are still synced but no event is raised.
			GHeroFashion gfashion = GetResultFashion(cost_or_bonus);
			Bean<TrackerMan>.Instance.StartTrack();
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost_or_bonus);
			Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent(TrackingType.TRACKING_NONE, false);

			if (gfashion == null) return;

			var args = ObjectPool<CallbackArgs>.Alloc();
			args.Reset();
			UpdateStrengthenLevel(gfashion, args);
			// The level is written to the stored fashion, then the strengthen attribute message is
			// posted, then OnRebornDone fires.
			Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroFashionStrengthenAttributeMessage.New());
			SendEvent(OnRebornDone, args);
			ObjectPool<CallbackArgs>.Dealloc(args);
		}

		private void RecvStrengthen(NetworkTask t)
		{
			TaskHeroFashionStrengthen.Result result = NetCommitTaskTools.Recv<TaskHeroFashionStrengthen, TaskHeroFashionStrengthen.Result>(t);
			if (result == null) return;
			// 刷新结果数据
			GCostOrBonusResult cost_or_bonus = result.cost;
			GHeroFashion gfashion = GetResultFashion(cost_or_bonus);
			Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cost_or_bonus);

			if (gfashion == null) return;

			var args = ObjectPool<CallbackArgs>.Alloc();
			args.Reset();
			UpdateStrengthenLevel(gfashion, args);
			Bean<FightPowerMan>.Instance.PostAttributeMessage(HeroFashionStrengthenAttributeMessage.New());

			SendEvent(OnStrengthenDone, args);
			ObjectPool<CallbackArgs>.Dealloc(args);
            // The gallery is notified after the args go back to the pool, using the fashion id
            // from the server data.
            Bean<GalleryMan>.Instance.OnFashionhanged(gfashion.fashionId);
		}

		private GHeroFashion GetResultFashion(GCostOrBonusResult cost_or_bonus)
		{
			// Takes only the first fashion entry: a list [A, B] returns A and leaves [B]. A null
			// result or an empty list returns null and logs an error.
			List<GHeroFashion> gfashions = cost_or_bonus != null ? cost_or_bonus.herofashions : null;
			int num = gfashions != null ? gfashions.Count : 0;
			GHeroFashion gfashion = num <= 0 ? null : gfashions[0];
			if (gfashion == null)
			{
				LogMan.Error("HeroFashionMan.GetResultFashion(): 没有返回时装数据~");
			}
			if (num > 0)
			{
				cost_or_bonus.herofashions.RemoveAt(0);
			}

			return gfashion;
		}

		private void UpdateStrengthenLevel(GHeroFashion gfashion, CallbackArgs args)
		{
			int id = gfashion.fashionId;
			int level = gfashion.strengthen_level;
			DataHeroFashion fashion = GetFashion(id);

			// The id is the same on both sides. The old level is read before the server's level is
			// written to the stored fashion.
			args.oldFashionId = id;
			args.newFashionId = id;
			args.newStrengthenLevel = level;
			args.oldStrengthenLevel = fashion.StrengthenLevel;

			fashion.StrengthenLevel = level;
		}

		#endregion

		public void OnGCostOrBonusResult(List<GHeroFashion> gfashions)
		{
			int num = gfashions != null ? gfashions.Count : 0;
			if (num <= 0) return;

			// Each entry is converted and added through AddFashion, so the gallery refresh and
			// suite check run per fashion. Entries that fail conversion are skipped.
			for (int i = 0; i < num; ++i)
			{
				GHeroFashion gfashion = gfashions[i];
				DataHeroFashion dfashion = NetDataUtil.ToDataHeroFashion(gfashion);
				if (dfashion == null) continue;

				AddFashion(dfashion);
			}
		}
	}
}
