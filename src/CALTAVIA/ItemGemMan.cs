/*
 * Tracks which gems the player has equipped and answers questions about the gems held in the item
 * manager's gem bag. The equipped state is a map from position index to gem uuid, kept in shared
 * run data. Login fills this map from the server role data, and logout clears it along with the
 * cached food gem list. Commit methods send network tasks, and their finish callbacks apply
 * accepted results to the map or bag, post fight power attribute messages, advance objectives and
 * raise the public events. The IGemModifier members change the map and fire events without any
 * network round trip.
 */
namespace CALTAVIA {
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
public class ItemGemMan : Bean<ItemGemMan>, IGemModifier {
	/// <summary>
	/// Built lazily on first read from every ConfItemGem entry whose equipable flag is false, then
	/// sorted with SortMan.SortReturnFoodList. The list stays cached until logout nulls the backing
	/// field, so the next read after that rebuilds it.
	/// </summary>
	public List<ConfItemGem> SortedFoodGemList {
		get {
			if (this.sortedFoodGemList == null) {
				this.sortedFoodGemList = new List<ConfItemGem>();
				var e = Config.ReadFullDict<ConfItemGem>().Values.GetEnumerator();
				while (e.MoveNext()) { if (!e.Current.equipable) this.sortedFoodGemList.Add(e.Current); }
				this.sortedFoodGemList.Sort(SortMan.SortReturnFoodList);
			}
			return this.sortedFoodGemList;
		}
	}
	/// <summary>
	/// Shared gem run record; its gems dictionary maps position index (1-based, see GetPosIndex) to
	/// equipped gem uuid. Between logout and the next login gems is null, and only
	/// GetHeroEquipedGems and GetGrowAdviceGemStrengthValue test for that before reading it.
	/// </summary>
	private DataItemGemRun data;
	private List<ConfItemGem> sortedFoodGemList;
	/// <summary>
	/// Put-on and put-off events are raised both by the network callbacks and by the IGemModifier
	/// trigger methods, so listeners see the same event from either path.
	/// </summary>
	public FFAction OnGemPutOn = null;
	public FFAction OnGemPutOff = null;
	public FFAction OnGemStrengthen = null;
	public FFAction<TaskGemCompose.Result> OnGemComposeSuccess = null;
	public FFAction<TaskGemStrengthen.Result> OnGemStrengthenSuccess = null;
	public FFAction<List<ConfBonus>, bool> OnGemQuickComposeSuccess = null;
	public FFAction<TaskGemExchange.Result> OnGemExchangeSuccess = null;

	/// <summary>
	/// Binds the shared gem record and subscribes to login and logout, so this must run before the
	/// login event fires or the map is never filled.
	/// </summary>
	public override void OnInit()
	{
		base.OnInit();
		this.data = Singleton<DataRun>.Instance.gem;
		Bean<UserMan>.Instance.OnRoleBasicLoginSuccess += RecvRoleBasicLoginSuccess;
		Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
	}
	private void RecvRoleBasicLoginSuccess(NetRoleData argData)
	{
		// Reuses the existing dictionary when there is one, so any holder of data.gems keeps
		// seeing the same instance across logins.
		if (this.data.gems != null)
			this.data.gems.Clear();
		else
			this.data.gems = new Dictionary<int, long>();
		var enumurator = argData.gems.gems.GetEnumerator();
		while (enumurator.MoveNext())
		{
			// Positions are kept only when their uuid resolves to a gem in the gem bag; others are
			// logged and dropped. The bag must therefore already hold the gems when this handler
			// runs, or every entry is discarded.
			DataItemGem gemData = this.GetDataItemGem(enumurator.Current.Value);
			if (gemData != null)
			{
				this.data.gems.Add(enumurator.Current.Key, enumurator.Current.Value);
			}
			else
			{
				LogMan.Warning("玩家装备了一个不存在的宝石，请赵值班查看uuid:{0}", enumurator.Current.Value);
			}
		}
	}
	private void RecvRoleLogout()
	{
		// Nulls the map rather than clearing it, so lookups that read data.gems directly must not
		// run again before the next login.
		this.data.gems = null;
		this.sortedFoodGemList = null;
	}

	#region walk and find
	// 与背包数量相关
	public int TotalGemCount
	{
		get
		{
			return Bean<ItemMan>.Instance.AllGems.Count;
		}
	}
	/// <summary>
	/// Bag warning capacity for the gem pocket; HasGemComposeIndicator divides TotalGemCount by
	/// this value.
	/// </summary>
	public int ClientWarningCount
	{
		get
		{
			return Bean<ItemMan>.Instance.GetPackageWarningCount(ConfBagConst.PocketType.ITEM_GEM_POCKET);
		}
	}
	/// <summary>
	/// GEM_PACK内的
	/// </summary>
	/// <param name="uuid"></param>
	/// <returns></returns>
	public DataItemGem GetDataItemGem(long uuid)
	{
		// Looks only in GEM_PACK. The as cast yields null both when the uuid is absent and when
		// the item is not a DataItemGem, and callers treat null as "no such gem".
		return Bean<ItemMan>.Instance.GetItem(BagType.GEM_PACK, uuid) as DataItemGem;
	}
	public TempList<DataItemGem> GetAllGems()
	{
		// The returned list comes from TempList.Alloc; elsewhere in this class such lists are
		// wrapped in using, so the caller should dispose it. Non-gem items would appear as null
		// entries.
		var temp = TempList<DataItemGem>.Alloc();
		var it = Bean<ItemMan>.Instance.AllGems.GetEnumerator();
		while (it.MoveNext())
		{
			temp.Add(it.Current.Value as DataItemGem);
		}
		return temp;
	}
	#endregion

	#region HashAssignment
	public int GetPosIndex(int heroIndex, int gemIndex)
	{
		// Positions are 1-based so that 0 can mean "not equipped". With hero_max_slots of 4, hero
		// 2 slot 1 gives 2*4 + 1 + 1 = 10; GetTroopIndexFromGemPosition and
		// GetGemSlotIndexFromGemPosition undo this.
		return heroIndex * Config.itemgemconst.hero_max_slots + gemIndex + 1;
	}

	/// <summary>
	/// Returns false with posIndex 0 when the uuid has no gem in the bag or is not in the equipped
	/// map; the map is searched linearly by value.
	/// </summary>
	public bool GetPosIndex(long uuid, out int posIndex)
	{
		posIndex = 0;
		DataItemGem gem = this.GetDataItemGem(uuid);
		if (gem == null)
			return false;
		var enumerator = this.data.gems.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Value == uuid)
			{
				posIndex = enumerator.Current.Key;
				return true;
			}
		}
		return false;
	}

	// 装备宝石时验证背包容量，是否可以装备宝石
	public bool IsGemBagFull()
	{
		// A warning count of zero or less reports the bag as full. Otherwise the used cell count
		// is compared with the warning count, e.g. 200 cells against a count of 200 reports full.
		int warningCount = Bean<ItemMan>.Instance.GetPackageWarningCount(ConfBagConst.PocketType.ITEM_GEM_POCKET);
		if (warningCount > 0)
		{
			using (var dataBagSlots = Bean<ItemMan>.Instance.GetPageCells(BagType.GEM_PACK))
				return dataBagSlots.Count >= warningCount;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// 根据uuid找到宝石装备的位置
	/// </summary>
	/// <param name="uuid"></param>
	/// <returns>returns 0 when not found</returns>
	public int GetEquippedGemPos(long uuid)
	{
		// Linear scan over the equipped map by value; returning 0 for "not found" works because
		// real positions start at 1.
		var enumerator = this.data.gems.GetEnumerator();
		while (enumerator.MoveNext())
		{
			if (enumerator.Current.Value == uuid)
				return enumerator.Current.Key;
		}
		return 0;
	}
	/// <summary>
	/// 根据posIndex获得宝石的uuid
	/// </summary>
	/// <param name="posIndex"></param>
	/// <returns>returns 0 when not found</returns>
	public long GetGemOfPos(int posIndex)
	{
		long temp = 0;
		if (!this.data.gems.TryGetValue(posIndex, out temp))
			temp = 0;
		return temp;
	}

	// 已经装备？
	public bool IsGemEquiped(long uuid)
	{
		return this.GetEquippedGemPos(uuid) > 0;
	}

	/// <summary>
	/// Inverse of GetPosIndex. With hero_max_slots of 4, position 10 gives troop (10-1)/4 = 2 and
	/// slot (10-1)%4 = 1; zero or negative positions give -1.
	/// </summary>
	public static int GetTroopIndexFromGemPosition(int gemPos)
	{
		if (gemPos > 0)
		{
			return (gemPos - 1) / Config.itemgemconst.hero_max_slots;
		}
		return -1;
	}
	public static int GetGemSlotIndexFromGemPosition(int gemPos)
	{
		if (gemPos > 0)
		{
			return (gemPos - 1) % Config.itemgemconst.hero_max_slots;
		}
		return -1;
	}

	public DataHero GetEquippedGemHero(long uuid)
	{
		// Goes through the position map, so a gem in the bag that is not equipped yields null.
		int heroIndex = this.GetEquipedGemHeroTroopIndex(uuid);
		if (heroIndex >= 0)
			return Bean<HeroMan>.Instance.GetTroopHero(heroIndex);
		return null;
	}

	public int GetEquipedGemHeroTroopIndex(long uuid)
	{
		int pos = GetEquippedGemPos(uuid);
		if (pos > 0)
		{
			return GetTroopIndexFromGemPosition(pos);
		}
		return -1;
	}
	#endregion

	#region putOn
	/// <summary>
	/// （to be hidden when IGemModifier is done by client）上装备，已经装备则先下装备
	/// </summary>
	/// <param name="uuid"></param>
	/// <param name="pos"></param>
	public void CommitPutOnGem(long uuid, int pos, long heroUuid)
	{
		// If the gem already sits somewhere, a put-off task is committed first, using the same
		// heroUuid as the put-on. Neither commit changes the map; only the finish callbacks do,
		// once the server accepts.
		var oldPosIndex = this.GetEquippedGemPos(uuid);
		if (oldPosIndex > 0)
		{       //发协议下装备
			this.CommitPutOffGem(uuid, oldPosIndex, heroUuid);
		}
		DataItemGem gem = GetDataItemGem(uuid);
		if (gem == null)
			return;
		TaskGemPutOn taskPutOn = new TaskGemPutOn(gem.uuid, pos, heroUuid);
		taskPutOn.OnFinish(this.OnGemPutOnRe);
		Bean<NetworkMan>.Instance.SyncCommit(taskPutOn);
	}

	private void OnGemPutOnRe(NetworkTask t)
	{
		TaskGemPutOn task = t as TaskGemPutOn;
		if (task != null && task.IsAccpeted)
		{
			TaskGemPutOn.Result result = (TaskGemPutOn.Result)task.GetResult();

			// Uses the position the server returned, overwriting whatever uuid was mapped there.
			this.data.gems[result.pos] = result.uuid;

			int troopIndex = ItemGemMan.GetTroopIndexFromGemPosition(result.pos);
			int gemSlotIndex = ItemGemMan.GetGemSlotIndexFromGemPosition(result.pos);
			// Posts a level message for the single slot and resonance, suit and relation messages
			// plus skill factors for the whole troop, because all of these depend on the set of
			// gems a hero wears.
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemLevelAttributeMessage.New(troopIndex, gemSlotIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemResonanceAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemSuitAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemRelationAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostWearablesSkillAttributeFactors(troopIndex);

			Bean<TaskMan>.Instance.OnGemOnOff();
			if(this.OnGemPutOn != null)
				this.OnGemPutOn();
		}
	}

	/// <summary>
	/// Only edits the map: a uuid of zero or less clears the position. Nothing is recalculated
	/// until the caller also invokes TriggerOnGemPutOnEvent with the troop index.
	/// </summary>
	void IGemModifier.PutOnGem(long uuid, int pos)
	{
		if (uuid > 0)
		{
			this.data.gems[pos] = uuid;
		}
		else
		{
			this.data.gems.Remove(pos);
		}
	}

	void IGemModifier.TriggerOnGemPutOnEvent(int troopIndex)
	{
		// Refreshes every gem of the troop in one call instead of posting the separate attribute
		// messages the network callback posts.
		Bean<FightPowerMan>.Instance.RefreshGemsAt(troopIndex);
		Bean<TaskMan>.Instance.OnGemOnOff();
		if (this.OnGemPutOn != null)
			this.OnGemPutOn();
	}
	#endregion

	#region putOff
	/// <summary>
	/// （to be hidden when IGemModifier is done by client）下装备
	/// </summary>
	/// <param name="uuid"></param>
	/// <param name="pos"></param>
	public void CommitPutOffGem(long uuid, int pos, long heroUuid)
	{
		// Returns without sending anything when the uuid has no gem in the bag.
		DataItemGem gem = GetDataItemGem(uuid);
		if (gem == null)
			return;
		TaskGemPutOff taskPutOff = new TaskGemPutOff(gem.uuid, pos, heroUuid);
		taskPutOff.OnFinish(this.OnGemPutOffRe);
		Bean<NetworkMan>.Instance.SyncCommit(taskPutOff);
	}

	private void OnGemPutOffRe(NetworkTask t)
	{
		TaskGemPutOff task = t as TaskGemPutOff;

		if (task != null && task.IsAccpeted)
		{
			TaskGemPutOff.Result result = (TaskGemPutOff.Result)task.GetResult();

			// Removes by the server's position, not by uuid, so a different gem mapped there would
			// also be removed.
			this.data.gems.Remove(result.pos);

			int troopIndex = ItemGemMan.GetTroopIndexFromGemPosition(result.pos);
			int gemSlotIndex = ItemGemMan.GetGemSlotIndexFromGemPosition(result.pos);
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemLevelAttributeMessage.New(troopIndex, gemSlotIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemResonanceAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemSuitAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostAttributeMessage(GemRelationAttributeMessage.New(troopIndex));
			Bean<FightPowerMan>.Instance.PostWearablesSkillAttributeFactors(troopIndex);

			Bean<TaskMan>.Instance.OnGemOnOff();
			if (this.OnGemPutOff != null)
				this.OnGemPutOff();
		}
	}

	/// <summary>
	/// Only edits the map; recalculation waits for TriggerOnGemPutOffEvent.
	/// </summary>
	void IGemModifier.PutOffGem(int pos)
	{
		this.data.gems.Remove(pos);
	}

	void IGemModifier.TriggerOnGemPutOffEvent(int troopIndex)
	{
		Bean<FightPowerMan>.Instance.RefreshGemsAt(troopIndex);
		Bean<TaskMan>.Instance.OnGemOnOff();
		if (this.OnGemPutOff != null)
			this.OnGemPutOff();
	}
	#endregion

	#region strengthen
	//拉最新食物养成经验数据，返回养成时回填
	public void CommitGemStrengthen(long uuid, List<long> uuidCosts)
	{
		// The cost uuids are passed through unchecked; only the target gem is checked against the
		// bag.
		DataItemGem gem = GetDataItemGem(uuid);
		if (gem == null)
			return;

		TaskGemStrengthen taskFoodLevelUp = new TaskGemStrengthen(uuid, uuidCosts);
		taskFoodLevelUp.OnFinish(this.OnGemStrengthenRe);
		Bean<NetworkMan>.Instance.SyncCommit(taskFoodLevelUp);
	}

	private void OnGemStrengthenRe(NetworkTask t)
	{
		TaskGemStrengthen task = t as TaskGemStrengthen;
		if (task != null && task.IsAccpeted)
		{
			TaskGemStrengthen.Result result = (TaskGemStrengthen.Result)task.GetResult();

			// Bag changes are applied first. Then the old level and old resonance are copied into
			// the result before the gem's level is overwritten below, so OnGemStrengthenSuccess
			// listeners can compare before and after.
			Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.result, false);
			DataItemGem gem = this.GetDataItemGem(result.uuid);
			result.old_level = gem.GemExtra.level;
			// -1 when the gem is not equipped, in which case old_resonance keeps whatever value
			// the result already held.
			int heroIndex = this.GetEquipedGemHeroTroopIndex(result.uuid);
			if (heroIndex >= 0)
			{
				result.old_resonance = Bean<ResonanceMan>.Instance.GetHeroGemStrengthenResonanceLevel(heroIndex);
			}
			gem.GemExtra.level = result.strengthen_level;
			gem.GemExtra.level_exp = result.strengthen_exp;
			Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_STRENGTHEN, 0, 1);
			Bean<TaskMan>.Instance.OnGemStrengthen();
			// Fight power only needs the level and resonance messages here, since strengthening
			// does not change which gems a hero wears.
			if (this.IsGemEquiped(result.uuid))
			{
				int gemPosIndex = this.GetEquippedGemPos(result.uuid);
				int gemSlotIndex = ItemGemMan.GetGemSlotIndexFromGemPosition(gemPosIndex);
				Bean<FightPowerMan>.Instance.PostAttributeMessage(GemLevelAttributeMessage.New(heroIndex, gemSlotIndex));
				Bean<FightPowerMan>.Instance.PostAttributeMessage(GemResonanceAttributeMessage.New(heroIndex));
			}
		
			if (this.OnGemStrengthen != null)
			{
				this.OnGemStrengthen();
			}

			// Raised after OnGemStrengthen and after the gem already holds its new level and exp.
			if (this.OnGemStrengthenSuccess != null)
			{
				this.OnGemStrengthenSuccess(result);
			}
		}
	}
	#endregion

	#region compose
	// uuidCosts.size==4, equipable
	public void CommitGemCompose(List<long> uuidCosts)
	{
		// No local check of the cost list; the server decides, and only an accepted result changes
		// the bag.
		TaskGemCompose task = new TaskGemCompose(uuidCosts);
		task.OnFinish(this.OnGemComposeRe);
		Bean<NetworkMan>.Instance.SyncCommit(task);
	}

	private void OnGemComposeRe(NetworkTask t)
	{
		TaskGemCompose task = t as TaskGemCompose;
		if (task != null && task.IsAccpeted)
		{
			TaskGemCompose.Result result = (TaskGemCompose.Result)task.GetResult();

			// Counts one compose toward the local objective for each accepted task, however many
			// gems were produced.
			Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_COMPOSE, 0, 1);
			Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.bagChanges, false);
			if (this.OnGemComposeSuccess != null)
				this.OnGemComposeSuccess(result);
		}
	}
	#endregion

	#region exchange
	public void CommitGemExchange(long uuid)
	{
		// Sent without a local bag check; the bag only changes through the accepted result in
		// OnGemExchangeRe.
		TaskGemExchange task = new TaskGemExchange(uuid);
		task.OnFinish(this.OnGemExchangeRe);
		Bean<NetworkMan>.Instance.SyncCommit(task);
	}

	private void OnGemExchangeRe(NetworkTask t)
	{
		TaskGemExchange task = t as TaskGemExchange;
		if (task != null && task.IsAccpeted)
		{
			TaskGemExchange.Result result = (TaskGemExchange.Result)task.GetResult();

			Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.result, false);
			if (this.OnGemExchangeSuccess != null)
				this.OnGemExchangeSuccess(result);
		}
	}
	#endregion
	
	#region others
	/// <summary>
	/// Same result as GetGemOfPos: 0 for an empty position.
	/// </summary>
	public long GetGemUuidFromPos(int posIdx)
	{
		long uuid = 0;
		if(this.data.gems.ContainsKey(posIdx)) uuid = this.data.gems[posIdx];
		return uuid;
	}

	// <summary>
	// 获取宝石最大等级上限
	// </summary>
	public int GetGemMaxStrengthLevel(ConfItemGem conf)
	{
		return conf.max_level;
	}

	/// <summary>
	/// 获取宝石套装激活数量
	/// </summary>
	/// <param name="uuid">宝石UUID</param>
	/// <returns></returns>
	public int GetGemSuitActivedCount(long uuid)
	{
		// Counts the equipped gems on the same hero that share this gem's suit_id, the gem itself
		// included. E.g. three equipped gems with two of suit 7, asked for one of them, gives 2.
		// Gems that are missing from the bag or not equipped give 1.
		DataItemGem gemData = this.GetDataItemGem(uuid);
		if (gemData != null)
		{
			int heroIndex = this.GetEquipedGemHeroTroopIndex(uuid);
			if (heroIndex >= 0)
			{
				int suitCount = 0;
				using (var tempGems = this.GetHeroEquipedGems(heroIndex, false))
				{
					for (int i = 0, max = tempGems.Count; i < max; ++i)
					{
						var dataGem = this.GetDataItemGem(tempGems[i]);
						if (dataGem != null && gemData.GemConf.suit_id == dataGem.GemConf.suit_id)
						{
							++suitCount;
						}
					}
				}
				return suitCount;
			}
		}
		return 1;
	}
	// 输入武将de位置（null 装备）
	public TempList<long> GetHeroEquipedGems(int troopIdx, bool includeEmpty = false)
	{
		// Walks slots 0 to hero_max_slots-1. With includeEmpty each empty slot adds 0, so list
		// index equals slot index; without it the indices shift past empty slots. A null data
		// record or map gives an empty or all-zero list.
		var temp = TempList<long>.Alloc();
		for (int i = 0; i < Config.itemgemconst.hero_max_slots; ++i)
		{
			int posIndex = this.GetPosIndex(troopIdx, i);
			long uuid = 0;
			if (this.data != null 
				&& this.data.gems != null 
				&& this.data.gems.TryGetValue(posIndex, out uuid))
			{
				temp.Add(uuid);
			}
			else if(includeEmpty) temp.Add(0);
		}
		return temp;
	}

	public TempList<long> GetHeroEquipedGemsWithEmpty(int troopIdx)
	{
		return this.GetHeroEquipedGems(troopIdx, true);
	}

	// 获取宝石遍历器：废弃，禁止使用
	public Dictionary<long, DataItem>.Enumerator GetGemEnumerator()
	{
		// Enumerates the item manager's live gem dictionary, so the bag must not change during the
		// enumeration or MoveNext throws.
		return Bean<ItemMan>.Instance.AllGems.GetEnumerator();
	}

	public TempDictionary<int, int> GetGemSuitCountDict(int heroIndex)
	{
		return this.GetGemSuitCountDict(SelfTroopDataProvider.Default, heroIndex);
	}
	public TempDictionary<int, int> GetGemSuitCountDict(TroopDataProvider provider, int heroIndex)
	{
		// Counts gems per suit_id for one hero through the provider, which lets other troops be
		// evaluated. A null provider returns an empty dictionary, and gems without config are
		// skipped. A suit_id of 0 is counted under key 0, e.g. slots with suits 5, 5 and 0 give
		// {5:2, 0:1}.
		var result = TempDictionary<int, int>.Alloc(Singleton<Int32EqualityComparer>.Instance);
		if (provider == null)
			return result;
		for (int i = 0, max = Config.itemgemconst.hero_max_slots; i < max; ++i)
		{
			var dataItemGem = provider.FindGemAt(heroIndex, i);
			if (dataItemGem == null) continue;
			int suitId = 0;
			var extraData = dataItemGem.GemConf;
			if (extraData == null) continue;
			suitId = extraData.suit_id;
			if (!result.ContainsKey(suitId))
				result[suitId] = 1;
			else
				++result[suitId];
		}
		return result;
	}

	public int GetGemSlotUnlockMainHeroLevel(int slotIndex)
	{
		// Indexes the config array directly, so slotIndex must lie within
		// gem_slot_main_hero_level.
		return Config.itemgemconst.gem_slot_main_hero_level[slotIndex];
	}

	public bool IsGemSlotUnlock(int slotIndex, int mainHeroLevel)
	{
		return this.GetGemSlotUnlockMainHeroLevel(slotIndex) <= mainHeroLevel;
	}
	
	public bool IsEquippedOnPos(int posIndex)
	{
		return this.GetGemOfPos(posIndex) > 0;
	}
	#endregion

	#region api
	public static int HeroMaxGemSlot
	{
		get
		{
			return Config.itemgemconst.hero_max_slots;
		}
	}
	
	/// <summary>
	/// True only when the troop index holds a hero, the gem package module is unlocked, and at
	/// least one slot returns a non-zero GetSlotSuggest value.
	/// </summary>
	public bool HasTroopIndexHasHeroAndCouldEquipGem(int troopIndex)
	{
		if (Bean<HeroMan>.Instance.IsTroopHeroIndexEmpty(troopIndex))
			return false;

		if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_GEM_PACKAGE))
		{
			for (int i = 0; i < ItemGemMan.HeroMaxGemSlot; ++i)
			{
				if ((int)this.GetSlotSuggest(troopIndex, i) != 0)
				{
					return true;
				}
			}
		}
		return false;
	}
	
	public int GetIdleGemCount()
	{
		// Counts gems in the bag that are not exp providers and have no equipped position.
		int count = 0;
		var it = this.GetGemEnumerator();
		while (it.MoveNext())
		{
			var dataItemGem = it.Current.Value as DataItemGem;
			if (!dataItemGem.IsExpProvider() && this.GetEquippedGemPos(dataItemGem.uuid) <= 0)
				++count;
		}
		return count;
	}
	/// <summary>
	/// 某个卡槽是否是可以强化的（解锁、有宝石、有食物）
	/// </summary>
	/// <returns>The could strengthen.</returns>
	/// <param name="troopIndex">Troop index.</param>
	/// <param name="slotIndex">Slot index.</param>
	public bool IsSlotCouldStrengthen(int troopIndex, int slotIndex)
	{
		// Unlock is judged by the main hero's level, while GetOneKeyPutOnGems uses the role level.
		int heroLevel = Bean<HeroMan>.Instance.GetMain().level;
		if (!this.IsGemSlotUnlock(slotIndex, heroLevel))
			return false;

		DataItemGem gemData = this.GetEquipedGemFromSlot(troopIndex, slotIndex);
		bool bCompletedHero = this.IsGemStrengthenAbleAndRecommandFoodEnough(gemData);
		if (bCompletedHero)
			return true;

		return false;
	}
	/// <summary>
	/// 建议类型
	/// </summary>
	/// <returns>The slot suggest.</returns>
	/// <param name="troopIndex">Troop index.</param>
	/// <param name="slotIndex">Slot index.</param>
	public ItemMan.SuggestType GetSlotSuggest(int troopIndex, int slotIndex)
	{
		// Order of checks: a locked slot gives None. Then the first idle non-exp gem found in the
		// bag decides Has (the slot is empty and the hero wears nothing of the same gem or series)
		// or Change (the gem has a higher Qualification than the slot's gem and no other worn gem
		// shares its series). Failing both, Strengthen is returned if the slot gem can level with
		// the food at hand, otherwise None.
		int heroLevel = Bean<HeroMan>.Instance.GetMain().level;
		if (!this.IsGemSlotUnlock(slotIndex, heroLevel))
			return ItemMan.SuggestType.None;

		DataItemGem gemData = this.GetEquipedGemFromSlot(troopIndex, slotIndex);
		var it = GetGemEnumerator();
		while (it.MoveNext())
		{
			var dataItemGem = it.Current.Value as DataItemGem;
			if (dataItemGem != null && !dataItemGem.IsExpProvider() && !this.IsGemEquiped(dataItemGem.uuid))
			{
				if (gemData == null)
				{
					// 没有宝石
					if (!this.IsGemEquipedSameOrSameSeriesByTroopHero(troopIndex, dataItemGem.id))
					{
						return ItemMan.SuggestType.Has;
					}
				}
				else
				{
					// Passing the current gem's uuid as excludeUuid keeps a candidate from the
					// current gem's own series from being blocked by the gem it would replace.
					if (gemData.Qualification < dataItemGem.Qualification && !this.IsGemEquipedSameOrSameSeriesByTroopHero(troopIndex, dataItemGem.id, gemData.uuid))
					{
						return ItemMan.SuggestType.Change;
					}
				}

			}
		}

		bool bCompletedHero = this.IsGemStrengthenAbleAndRecommandFoodEnough(gemData);
		if (bCompletedHero)
			return ItemMan.SuggestType.Strengthen;

		return ItemMan.SuggestType.None;
	}

	public bool IsGemStrengthenAbleAndRecommandFoodEnough(DataItemGem gem)
	{
		// Null gems and gems at MaxLevel are never worth strengthening.
		if (gem == null)
			return false;
		if (gem.Level >= gem.MaxLevel)
			return false;

		if (IsStrengthenFoodEnough(gem.CurrentLevelUpExpNeed))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// 养成物品是否够用
	/// </summary>
	/// <returns>The strengthen food enough.</returns>
	/// <param name="exp">需要的经验值.</param>
	public bool IsStrengthenFoodEnough(int exp)
	{
		// Subtracts from the needed exp the exp of every unequipped gem recommended as food: the
		// exp it has absorbed plus its config exp. E.g. need 500, a food gem with 130 absorbed and
		// conf exp 200 leaves 170. The check runs after each enumerated gem, so an empty bag
		// returns false even when exp is already 0.
		var it = this.GetGemEnumerator();

		while (it.MoveNext())
		{
			var dataItemGem = it.Current.Value as DataItemGem;
			//养成的宝石是指未装备，未上锁且满足养成建议的宝石
			if (!dataItemGem.IsEquiped() && dataItemGem.IsRecommandStrengthenFood())
			{
				exp -= ItemGemMan.GetGemTotalStrengthExp(dataItemGem);
				//加上宝石本身会返回的经验
				exp -= dataItemGem.GemConf.exp;
			}
			if (exp <= 0) return true;
		}
		return false;
	}

	public bool IsGemEquipedSameOrSameSeriesByTroopHero(int troopIndex, int gemId, long excludeUuid = -1)
	{
		// excludeUuid skips one equipped uuid; the default -1 is compared like any other value.
		using (var available = this.GetHeroEquipedGems(troopIndex, false))
		{
			return available.Exists(x =>
			{
				if (x == excludeUuid)
					return false;
				DataItemGem dataItemGem = this.GetDataItemGem(x);
				if (dataItemGem != null)
					return ItemGemMan.isSameGemOrSameSeries(dataItemGem.id, gemId);
				return false;
			});
		}
	}

	public int CountOfGemWhichEquipedAndHasQuality(int quality)
	{
		int count = 0;
		// Reads through Bean<ItemGemMan>.Instance rather than this, and counts equipped gems with
		// Quality at least quality over troop heroes 0 to hero_count_per_troop-1.
		for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
		{
			using (var list = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(i, false))
			{
				for (int j = 0, count2 = list.Count; j < count2; ++j)
				{
					var gem = Bean<ItemGemMan>.Instance.GetDataItemGem(list[j]);
					if (gem != null && gem.Quality >= quality)
					{
						++count;
					}
				}
			}
		}
		return count;
	}

	public int NumOfHeroNewIndicator()
	{
		// Returns 1 as soon as one troop hero has a gem suggestion, otherwise 0, so it works as a
		// flag rather than a count.
		var heros = Bean<HeroMan>.Instance.GetTroopCache(true);
		for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
		{
			if ((i < heros.Count) && heros[i] != null)
			{
				// 卡槽可装备
				if (this.HasTroopIndexHasHeroAndCouldEquipGem(i))
				{
					return 1;
				}
			}
		}
		return 0;
	}

	//拿到宝石的数据
	public DataItemGemRun GetAllEquipedData()
	{
		// Returns the live shared record, so changes made by callers affect this manager's state.
		return this.data;
	}

	public DataItemGem GetEquipedGemFromSlot(int troopIdx, int slotIdx)
	{
		// An empty slot gives uuid 0, and GetDataItemGem's lookup of that uuid is what the caller
		// gets back.
		int pos = this.GetPosIndex(troopIdx, slotIdx);
		long guuid = this.GetGemOfPos(pos);
		return this.GetDataItemGem(guuid);
	}
	//获得宝石供养需要的总经验
	public static int GetGemTotalStrengthExp(DataItemGem gem)
	{
		// Sums the level-up costs for levels 1 to Level-1 at the gem's Qualification, then adds
		// the exp inside the current level. E.g. Level 3 with costs 100 and 150 and level_exp 40
		// gives 290.
		int totalExp = 0;
		for (int i = 1; i < gem.Level; i++)
		{
			totalExp += GetItemStrengthExpNeedByLevel(gem.Qualification, i);
		}
		return totalExp + gem.GemExtra.level_exp;
	}

	public static int GetItemStrengthExpNeedByLevel(int qualification, int level)
	{
		// Returns 0 when the level has no row or the row has no entry for this qualification, so
		// missing config adds no exp.
		var LevelUpConf = Config.Get<ConfItemGemLevelUp>(level, true);
		if (LevelUpConf != null)
		{
			foreach (ConfItemGemLevelUpCost qualificaitonConf in LevelUpConf.qualification_levels)
			{
				if (qualification == qualificaitonConf.gem_qualification)
				{
					return qualificaitonConf.levelup_exp_cost;
				}
			}
		}
		return 0;
	}
	//背包占用超过比例时，推荐品质及以下的可合成宝石是否够合成
	public bool HasGemComposeIndicator()
	{
		// Float division: with a warning count of 0, any gems give infinity (the ratio passes) and
		// no gems give NaN (it fails). Past the threshold, unequipped composable gems at or below
		// recommend_compose_quality are counted per Quality, and the result is true once one
		// quality reaches gem_synth_count.
		if ((float)this.TotalGemCount / (float)this.ClientWarningCount > Config.itemgemconst.indicator_compose_pack_percent)
		{
			var it = GetGemEnumerator();
			using (TempDictionary<int, int> tempDict = TempDictionary<int, int>.Alloc(Singleton<Int32EqualityComparer>.Instance))
			{
				while (it.MoveNext())
				{
					var dataItemGem = it.Current.Value as DataItemGem;
					if (dataItemGem != null &&
						dataItemGem.Quality <= Config.itemgemconst.recommend_compose_quality &&
						dataItemGem.IsComposeAble() &&
						!dataItemGem.IsEquiped())//可以合成的宝石
					{
						if (tempDict.ContainsKey(dataItemGem.Quality))
						{
							if (++tempDict[dataItemGem.Quality] >= Config.itemgemconst.gem_synth_count)
								return true;
						}
						else
						{
							tempDict.Add(dataItemGem.Quality, 1);
						}
					}
				}
			}
		}

		return false;
	}

	//宝石战力指标（显示到额外战力计算界面上)
	public static float GetGrowAdviceGemQualityValue()
	{
		// Sums Quality over the equipped gems of troop heroes 0 to hero_count_per_troop-1.
		float temp = 0;
		for (int i = 0; i < Config.heroconst.hero_count_per_troop; ++i)
		{
			using (var list = Bean<ItemGemMan>.Instance.GetHeroEquipedGems(i, false))
			{
				float propertyValue = 0;
				for (int j = 0, count2 = list.Count; j < count2; ++j)
				{
					var gem = Bean<ItemGemMan>.Instance.GetDataItemGem(list[j]);
					if (gem != null)
					{
						propertyValue += gem.Quality;
					}
				}
				temp += propertyValue;
			}
		}
		return temp;
	}
	//潜能指标
	public static float GetGrowAdviceGemStrengthValue()
	{
		// Sums Level over every position in the map, not only those of the troop heroes counted
		// elsewhere; uuids missing from the bag add nothing.
		DataItemGemRun temp = Bean<ItemGemMan>.Instance.GetAllEquipedData();
		int gemAttrValueSum = 0;
		if (temp != null && temp.gems != null && temp.gems.Count > 0)
		{
			var itor = temp.gems.GetEnumerator();
			while (itor.MoveNext())
			{
				long gemUuid = itor.Current.Value;
				var gemData = Bean<ItemGemMan>.Instance.GetDataItemGem(gemUuid);
				if (gemData != null)
				{
					gemAttrValueSum += gemData.Level;
				}
			}
		}

		return gemAttrValueSum;
	}
	public bool GetRoleLevelComposeRestrict(out int nextLevel, out int qualification, out string text)
	{
		// Takes the first entry whose main_herolevel is above the role level, so the config array
		// is expected in ascending level order. When none is found, the outputs are 0, 0 and an
		// empty string and the result is false.
		for (int i = 0; i < Config.itemgemconst.gemcomposelevelrestricts.Length; i++)
		{
			if (Config.itemgemconst.gemcomposelevelrestricts[i].main_herolevel > Bean<RoleMan>.Instance.GetLevel())
			{
				qualification = Config.itemgemconst.gemcomposelevelrestricts[i].gem_qualification;
				nextLevel = Config.itemgemconst.gemcomposelevelrestricts[i].main_herolevel;
				text = Locale.L(Config.itemgemconst.gemcomposelevelrestricts[i].disp_content, nextLevel);
				return true;
			}
		}
		nextLevel = 0;
		qualification = 0;
		text = string.Empty;
		return false;
	}
	/// <summary>
	/// 背包里存在可装备的宝石
	/// </summary>
	/// <returns></returns>
	public bool IsExistAnyGemCouldEquip()
	{
		// Equipped gems also count here; only exp providers are ignored.
		var it = this.GetGemEnumerator();

		while (it.MoveNext())
		{
			var dataItemGem = it.Current.Value as DataItemGem;
			if (!dataItemGem.IsExpProvider())
				return true;
		}
		return false;
	}

	// 是否可以装备吧重规则，否则属性加成不生效
	public bool IsEquippedOnHeroByIdOrSameSeries(int heroIndex, int id)
	{
		// Checks the hero's slots for a gem that is the same as id or in the same series.
		int beginning = 0;
		int end = ItemGemMan.HeroMaxGemSlot;
		for (int i = beginning; i < end; ++i)
		{
			int posIndex = this.GetPosIndex(heroIndex, i);
			if (this.IsEquippedOnPosByIdOrSameSeries(posIndex, id))
				return true;
		}
		return false;
	}

	public DataItemGem GetEquippedOnHeroById(DataHero hero, int id)
	{
		// Returns the gem in the first slot whose gem matches id by identity or series, or null.
		int heroIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);

		int beginning = 0;
		int end = ItemGemMan.HeroMaxGemSlot;
		for (int i = beginning; i < end; ++i)
		{
			int posIndex = this.GetPosIndex(heroIndex, i);
			if (this.IsEquippedOnPosByIdOrSameSeries(posIndex, id))
			{
				return this.GetDataItemGem(this.data.gems[posIndex]);
			}
		}
		return null;
	}

	public bool IsEquippedOnHeroByIdOrSameSeries(DataHero hero, int id)
	{
		int heroIndex = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);
		return this.IsEquippedOnHeroByIdOrSameSeries(heroIndex, id);
	}

	private bool IsEquippedOnPosByIdOrSameSeries(int posIndex, int id)
	{
		// An empty position, or a uuid with no gem in the bag, does not match.
		if (this.data.gems.ContainsKey(posIndex))
		{
			var gem = this.GetDataItemGem(this.data.gems[posIndex]);
			if (gem != null && ItemGemMan.isSameGemOrSameSeries(gem.id, id))
			{
				return true;
			}
		}
		return false;
	}

	public static int GetGemRelationCount(int heroConfId, int gemConfId)
	{
		// Walks hero link groups, then relation ids, then relations of type HRT_GEM, then their
		// condition ids. Each condition that matches the gem by identity or series adds one, so a
		// gem can count more than once. Missing hero config or link groups give 0.
		ConfHero heroConfExtra = Config.Get<ConfHero>(heroConfId);
		if (heroConfExtra == null)
			return 0;

		int total = 0;
		ConfHero.HeroRelationGroup[] relationGroups = heroConfExtra.hero_link_groups;
		if (relationGroups == null)
			return 0;
		int relationGroupLength = relationGroups.Length;
		for (int groupIndex = 0; groupIndex < relationGroupLength; ++groupIndex)
		{
			ConfHero.HeroRelationGroup heroRelationGroup = relationGroups[groupIndex];
			int[] relationIds = heroRelationGroup.hero_link_ids;
			int relationIdsLength = relationIds.Length;
			for (int relationIndex = 0; relationIndex < relationIdsLength; ++relationIndex)
			{
				int relationId = relationIds[relationIndex];
				ConfHeroRelation heroRelationConf = Config.Get<ConfHeroRelation>(relationId);
				if (heroRelationConf != null && heroRelationConf.type == ConfHeroRelation.HeroRelationType.HRT_GEM)
				{
					int[] conditionIds = heroRelationConf.ids;
					int conditionIdsLength = conditionIds.Length;
					for (int conditionIndex = 0; conditionIndex < conditionIdsLength; ++conditionIndex)
					{
						int conditionId = conditionIds[conditionIndex];
						if (ItemGemMan.isSameGemOrSameSeries(conditionId, gemConfId))
						{
							++total;
						}
					}
				}
			}
		}
		return total;
	}
	// 返回宝石名称，空字符串则为没有关联关系
	public static string GetGemRelationName(int heroConfId, int gemConfId)
	{
		// Same walk as GetGemRelationCount, but returns the Name of the first relation with a
		// matching condition.
		ConfHero heroConfExtra = Config.Get<ConfHero>(heroConfId);
		if (heroConfExtra == null)
			return string.Empty;

		ConfHero.HeroRelationGroup[] relationGroups = heroConfExtra.hero_link_groups;
		if (relationGroups == null)
			return string.Empty;
		int relationGroupLength = relationGroups.Length;
		for (int groupIndex = 0; groupIndex < relationGroupLength; ++groupIndex)
		{
			ConfHero.HeroRelationGroup heroRelationGroup = relationGroups[groupIndex];
			int[] relationIds = heroRelationGroup.hero_link_ids;
			int relationIdsLength = relationIds.Length;
			for (int relationIndex = 0; relationIndex < relationIdsLength; ++relationIndex)
			{
				int relationId = relationIds[relationIndex];
				ConfHeroRelation heroRelationConf = Config.Get<ConfHeroRelation>(relationId);
				if (heroRelationConf != null && heroRelationConf.type == ConfHeroRelation.HeroRelationType.HRT_GEM)
				{
					int[] conditionIds = heroRelationConf.ids;
					int conditionIdsLength = conditionIds.Length;
					for (int conditionIndex = 0; conditionIndex < conditionIdsLength; ++conditionIndex)
					{
						int conditionId = conditionIds[conditionIndex];
						if (ItemGemMan.isSameGemOrSameSeries(conditionId, gemConfId))
						{
							return heroRelationConf.Name;
						}
					}
				}
			}
		}
		return string.Empty;
	}
	public static bool isSameGemOrSameSeries(int gemId, int otherId)
	{
		// Equal ids always match. Otherwise the series comes from gemId's config: it must be above
		// 0 and equal otherId's series. Series 3 and 3 match, while a series of 0 matches only the
		// same id.
		if (gemId == otherId)
			return true;
		ConfItemGem gemConf = Config.Get<ConfItemGem>(gemId);
		//宝石的series不为0，且和other相等
		if (gemConf != null && gemConf.gem_series_id > 0)
		{
			ConfItemGem otherConf = Config.Get<ConfItemGem>(otherId);
			if (otherConf != null)
				return otherConf.gem_series_id == gemConf.gem_series_id;
		}
		return false;
	}
	// 技能系数：兵种攻击力x倍
	public float GetPassiveSkillRationSumOfGemSuitByTroopIndex(int troopIndex, TroopDataProvider provider)
	{
		// Every suit condition whose need_suit is met adds its skill ratio, so tiers add up. E.g.
		// four gems of one suit satisfy both a 2-piece and a 4-piece condition and add both
		// ratios.
		float ratioResult = 0.0f;
		using (TempDictionary<int, int> gemSuitEquipedCount = this.GetGemSuitCountDict(provider, troopIndex))
		{
			var enumurator = gemSuitEquipedCount.GetEnumerator();
			while (enumurator.MoveNext())
			{
				var suit = enumurator.Current;
				var extraData = Config.Get<ConfItemGemSuit>(suit.Key);
				if (extraData != null)
				{
					foreach (var suitCondition in extraData.suit_conditions)
					{
						if (suitCondition.suit_skill > 0 && suitCondition.need_suit <= suit.Value)
						{
							var skillRatio = Config.Get<ConfSkillFightPowerRatio>(suitCondition.suit_skill);
							if (skillRatio != null)
								ratioResult += skillRatio.ratio;
						}
					}
				}
			}
		}

		return ratioResult;
	}

	public List<int> GetPassiveSkillIdsFromGems(TempList<DataItemGem> dataGems)
	{
		// Unlike GetGemSuitCountDict, this counts only suit_id above 0 and reads a caller-supplied
		// list instead of a provider. The list is not disposed here.
		var suitIds = new List<int>();
		using (var gemSuitCountDict = TempDictionary<int, int>.Alloc(Singleton<Int32EqualityComparer>.Instance))
		{
			for (int i = 0; i < dataGems.Count; ++i)
			{
				if (dataGems[i] != null && dataGems[i].GemConf.suit_id > 0)
				{
					if (gemSuitCountDict.ContainsKey(dataGems[i].GemConf.suit_id))
						++gemSuitCountDict[dataGems[i].GemConf.suit_id];
					else
						gemSuitCountDict.Add(dataGems[i].GemConf.suit_id, 1);
				}
			}
			var enumurator = gemSuitCountDict.GetEnumerator();
			while (enumurator.MoveNext())
			{
				var suit = enumurator.Current;
				var extraData = Config.Get<ConfItemGemSuit>(suit.Key);
				if (extraData != null)
				{
					foreach (var suitCondition in extraData.suit_conditions)
					{
						// Each met tier with a skill adds that skill's id, so the list holds one
						// id per satisfied condition.
						if (suitCondition.suit_skill > 0 && suitCondition.need_suit <= suit.Value)
						{
							var skillData = Config.Get<ConfSkill>(suitCondition.suit_skill);
							if (skillData != null)
								suitIds.Add(skillData.id);
						}
					}
				}
			}
		}

		return suitIds;
	}

	/// <summary>
	/// 含本身
	/// </summary>
	/// <returns>The could compose qualifications.</returns>
	public TempList<int> GetCouldComposeQualifications()
	{
		// Counts unequipped composable gems per Qualification, then climbs qualifications from
		// gem_compose_min_qualification-1 upward. Wherever a count reaches gem_synth_count, the
		// next qualification is listed and count/synth_count is carried up to it. With synth 4,
		// nine of quality 2 list 3 and carry 2; with two quality-3 gems already owned, that makes
		// 4, so 4 is listed too.
		var it = GetGemEnumerator();
		var result = TempList<int>.Alloc();

		using (TempDictionary<int, int> tempDict = TempDictionary<int, int>.Alloc(Singleton<Int32EqualityComparer>.Instance))
		{
			while (it.MoveNext())
			{
				var dataItemGem = it.Current.Value as DataItemGem;
				if (dataItemGem != null)
				{
					if (dataItemGem.IsComposeAble() && !dataItemGem.IsEquiped())//可以合成的宝石
					{
						if (tempDict.ContainsKey(dataItemGem.Qualification))
						{
							++tempDict[dataItemGem.Qualification];
						}
						else
						{
							tempDict.Add(dataItemGem.Qualification, 1);
						}
					}
				}
			}

			int compCount = 0;
			//有些紫色宝石可能又没有合成的了
			for (int i = Config.itemgemconst.gem_compose_min_qualification - 1; i < Config.itemgemconst.gem_compose_max_qualification; ++i)
			{
				if (tempDict.ContainsKey(i))
				{
					int totalCount = tempDict[i];
					if (totalCount >= Config.itemgemconst.gem_synth_count)
					{
						result.Add(i + 1);//紫色都能合成了，推荐合成金色
						//可能返回金色宝石可以进行合成（但是金色需要加之前没有的紫色宝石,这里只进行统计，不改变字典)
						var compGoldCount = totalCount / Config.itemgemconst.gem_synth_count;
						//如果这次能够合成，已经存在的金色就要加上下次合成的个数，这里只统计最大可能个数
						if (tempDict.ContainsKey(i + 1))
						{
							tempDict[i + 1] += compGoldCount;
						}
						else
							tempDict[i + 1] = compGoldCount;
					}
				}
			}
		}

		return result;
	}
	/// <summary>
	/// Parameters go to the server as given; nothing is changed locally until the accepted result
	/// is applied.
	/// </summary>
	public void CommitQuickCompose(List<long> gemLeft, int destQualification, List<long> usedGems)
	{
		TaskGemQuickCompose task = new TaskGemQuickCompose(gemLeft, destQualification, usedGems);
		task.OnFinish(this.OnQuickComposeRe);
		Bean<NetworkMan>.Instance.SyncCommit(task);
	}

	private void OnQuickComposeRe(NetworkTask t)
	{
		TaskGemQuickCompose task = t as TaskGemQuickCompose;
		if (task != null && task.IsAccpeted)
		{
			var result = task.GetResult() as TaskGemQuickCompose.Result;
			if (result != null)
			{
				// Tracking wraps the bag updates so GetChangedBonuses reports exactly what this
				// result changed; it is read before StopTrack.
				Bean<TrackerMan>.Instance.StartTrack();

				for (int i = 0; i < result.result.Count; ++i)
				{
					Bean<ItemMan>.Instance.OnGetGCostOrBonusResult(result.result[i], false);
				}
				var trackerResult = Bean<TrackerMan>.Instance.GetChangedBonuses();

				Bean<TrackerMan>.Instance.StopTrack();

				// 判断是否是需要的物品
				bool result_normal = false;
				int nComposedCount = 0;
				// For each equipable gem received, its count is subtracted from the expected count
				// for its qualification. result_normal becomes true when a qualification comes out
				// above expectation or was not expected at all.
				var defaultResultCount = task.GetDefaultResultCount();
				for (int i = 0, max = trackerResult.Count; i < max; ++i)
				{
					if (trackerResult[i].bonus_type == EGoodsType.GOODS_ITEM)
					{
						var confGem = Config.Get<ConfItemGem>(trackerResult[i].bonus_id);
						if (confGem != null && confGem.equipable)
						{
							if (defaultResultCount.ContainsKey(confGem.qualification))
							{
								defaultResultCount[confGem.qualification] -= trackerResult[i].bonus_count;
								if (defaultResultCount[confGem.qualification] < 0)
								{
									result_normal = true;
								}
							}
							else
							{
								result_normal = true;
							}
						}
					}
				}
				// Objective progress uses the task's own expected compose count, not the gems
				// actually received.
				nComposedCount = task.GetDefaultComposeCount();
				if (nComposedCount > 0)
					Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_GEM_COMPOSE, 0, nComposedCount);
				if(this.OnGemQuickComposeSuccess != null)
					this.OnGemQuickComposeSuccess(trackerResult, result_normal);
			}

		}
	}

	//生成一键合成数据********************************************************************************************
	public void GetGemQuickComposeData(int qualification, out List<long> usedGems, out List<long> unusedGems)
	{
		// Groups unequipped composable gems below the target qualification by Qualification, then
		// climbs from gem_compose_min_qualification-1 carrying promoted counts in propGem. With
		// synth 4, ten gems at one level give remainder 2: eight are used, two kept, and 2 are
		// carried. One gem at the next level then gives (1+2)%4 = 3, capped at the 1 owned, so it
		// stays unused.
		var it = GetGemEnumerator();
		usedGems = new List<long>();
		unusedGems = new List<long>();
		using (TempDictionary<int, List<long>> tempDict = TempDictionary<int, List<long>>.Alloc(Singleton<Int32EqualityComparer>.Instance))
		{
			while (it.MoveNext())
			{
				var dataItemGem = it.Current.Value as DataItemGem;
				if (dataItemGem != null && dataItemGem.IsComposeAble() && !dataItemGem.IsEquiped() && dataItemGem.Qualification < qualification)
				{
					if (tempDict.ContainsKey(dataItemGem.Qualification))
					{
						tempDict[dataItemGem.Qualification].Add(dataItemGem.uuid);
					}
					else
					{
						tempDict[dataItemGem.Qualification] = new List<long>{
							dataItemGem.uuid
						};
					}
				}
			}

			int propGem = 0; //存储上一级合成宝石后，进阶时可以多消耗的宝石，例如紫色22个，能合成5个金色和2个紫色，当金色合成5个红色时，就可以消耗进阶得到的金色

			for (int j = Config.itemgemconst.gem_compose_min_qualification - 1; j < qualification; j++)
			{
				List<long> gemList = null;
				if (tempDict.TryGetValue(j, out gemList))
				{
					int totalCount = (gemList.Count + propGem) % Config.itemgemconst.gem_synth_count;  //当前进阶能使用的宝石
					propGem = (gemList.Count + propGem) / Config.itemgemconst.gem_synth_count;  //下一级进阶能多使用的宝石
					int propCount = FFMathf.Min(totalCount, gemList.Count);
					usedGems.AddRange(gemList.GetRange(0, gemList.Count - propCount));
					unusedGems.AddRange(gemList.GetRange(gemList.Count - propCount, propCount));
				}
				else
				{
					// A level with no gems still divides the carry, so promoted gems that cannot
					// reach a full set are dropped.
					propGem /= Config.itemgemconst.gem_synth_count;
				}
			}
		}
	}

	// 只是进阶的url_count展示，反正会一并传递给服务器
	public Dictionary<int, int> GetDefaultGemComposeResultCount(List<long> usedUuids, int qualificationReached)
	{
		// Counts the used gems per Qualification, ignoring uuids missing from the bag. Then, from
		// 1 up to qualificationReached-1, each level keeps count%synth and passes count/synth up.
		// With synth 4, {1:9, 2:1} and a reached value of 3 give {1:1, 2:3}.
		Dictionary<int, int> result = new Dictionary<int, int>();
		if (usedUuids != null && usedUuids.Count > 0)
		{
			for (int i = 0, max = usedUuids.Count; i < max; ++i)
			{
				var gem = Bean<ItemGemMan>.Instance.GetDataItemGem(usedUuids[i]);
				if (gem != null)
				{
					if (result.ContainsKey(gem.Qualification))
					{
						result[gem.Qualification] = result[gem.Qualification] + 1;
					}
					else
					{
						result.Add(gem.Qualification, 1);
					}
				}
			}

			for (int i = 1; i < qualificationReached; ++i)
			{
				if (result.ContainsKey(i))
				{
					int createdCount = result[i] / Config.itemgemconst.gem_synth_count;
					result[i] = result[i] % Config.itemgemconst.gem_synth_count; //剩下没合成的

					if (createdCount > 0)
					{
						if (result.ContainsKey(i + 1))
						{
							result[i + 1] = result[i + 1] + createdCount;
						}
						else
						{
							result[i + 1] = createdCount;
						}
					}
				}
			}
		}
		return result;
	}

	public static bool IsExchangeAble(int qualification)
	{
		// Missing config means the qualification cannot be exchanged.
		var qualificationConf = Config.Get<ConfGemQualificationCfg>(qualification);
		return qualificationConf != null && qualificationConf.exchange_able;
	}

	public IEnumerable<long> GetOneKeyPutOnGems(DataHero hero)
	{
		// 得到所有可装备的
		long[] idx = new long[Config.itemgemconst.hero_max_slots];
		PriorityQueue<DataItemGem> gems;
		List<DataItemGem> gemsWithoutSameseries = new List<DataItemGem>();
		using (TempList<DataBagSlot> slots = Bean<ItemMan>.Instance.GetPageCells(BagType.GEM_PACK))
		{
			for (int i = 0, max = slots.Count; i < max; ++i)
			{
				DataItemGem gem = (DataItemGem)slots[i].dataItem;
				// Skips equipped gems and exp providers; every cell in GEM_PACK is cast to
				// DataItemGem.
				if (this.IsGemEquiped(gem.uuid) || gem.IsExpProvider())
					continue;

				// Keeps only the first gem of each id or series in bag cell order, so one hero
				// never gets two gems of a series from this fill.
				if(gemsWithoutSameseries.Exists(x => ItemGemMan.isSameGemOrSameSeries(gem.id, x.id)))
					continue;
				gemsWithoutSameseries.Add(gem);
			}
			// Order comes from SortMan.SortGemOneKeyPutOn for this hero; the queue is built inside
			// the using so the pooled cell list can be released afterwards.
			gems = new PriorityQueue<DataItemGem>(gemsWithoutSameseries, (l, r) => SortMan.SortGemOneKeyPutOn(hero, l, r));
		}

		// 有些位置无法装备，if那个idx也是这么过滤
		for (int i = 0; i < Config.itemgemconst.hero_max_slots; ++i)
		{
			// Slots locked at the role level are skipped and stay 0, and gems go to the unlocked
			// slots in slot order.
			if (!this.IsGemSlotUnlock(i, Bean<RoleMan>.Instance.GetLevel()))
				continue; //未解锁就不显示


			// Once the queue is empty the loop stops, leaving every later slot at 0.
			if (gems.Count > 0)
				idx[i] = gems.Dequeue().uuid;
			else
				break;
		}
		return idx;
	}

	#endregion
}}
