/*
 * Runs the client side of faction gambling packets: it syncs the packet list from the server,
 * sends and claims packets, takes in other members' send and open notifications, and builds the
 * guild chat broadcasts and hint counts for the UI. Each Commit method submits a network task with
 * its matching Recv method as the callback, and each Recv method updates the shared
 * DataFactionGamblingRun and raises the listener events. Claiming happens in two phases.
 * SendGetPacket sets PacketGeting and commits the request, and RecvFactionGamblingPacketGet only
 * caches the reply. ExcuteGetPacket later applies the award and replays any open notifications
 * that were buffered while the claim was in flight. Award records are also kept in local settings
 * and merged back into packet histories on every full sync.
 */
namespace CALTAVIA
{
	using System;
	using System.Collections.Generic;
	using System.Text;
	using UnityEngine;


	/// <summary>
	/// Reached through Bean&lt;FactionGamblingMan&gt;. OnInit assigns data, so the packet queries
	/// and handlers that read data cannot run before it.
	/// </summary>
	public class FactionGamblingMan : Bean<FactionGamblingMan>
	{
		/// <summary>
		/// Number of free packet sends per day. RecvFactionGamblingPacketSend, CanFreeSendPacket
		/// and CanSendGambblingPacketCount all compare the role's sent-today count against it. With
		/// the value 1, a first send reports a count of 1 and no cost, while a second send reports
		/// 2, which exceeds 1, so the cost is applied.
		/// </summary>
		public const int dailyFreeSendPacketCount = 1;
		/// <summary>
		/// Locale keys that are resolved through Locale.L and then used as format strings by the
		/// residue text, the history lines and the three broadcast builders.
		/// </summary>
		const string LocalePacketResidueInfo = "ui.faction.gambling.text.packet.residue";
		const string LocaleHistoryGoods = "ui.faction.gambling.text.history.goods";
		const string LocaleHistoryCash = "ui.faction.gambling.text.history.cash";
		const string LocaleFactionSendPacketBroadcast = "ui.faction.gambling.text.send.packet.broadcast";
		const string LocaleFactionGetJackpotBroadcast = "ui.faction.gambling.text.get.jacktop.broadcast";
		const string LocaleFactionGamblingIncrementBroadcast = "ui.faction.gambling.text.gambling.increment.broadcast";
		/// <summary>
		/// Shared run data taken from DataRun in OnInit. It holds the packet list that every query,
		/// update and reset in this class reads or changes.
		/// </summary>
		DataFactionGamblingRun data;

		/// <summary>
		/// Open-history records that arrive by notification while PacketGeting is true.
		/// ExcuteGetPacket replays them in arrival order after applying the claim result, then
		/// clears the list.
		/// </summary>
		List<LANRAREL.Realm.GFactionGamblingPacketHistory> cacheHistoryList = new List<LANRAREL.Realm.GFactionGamblingPacketHistory>();
		/// <summary>
		/// Server reply to the latest successful claim. It is held from
		/// RecvFactionGamblingPacketGet until ExcuteGetPacket applies it, so GetCacheResultSector
		/// can report the winning sector before the award is applied. Logout also clears it.
		/// </summary>
		TaskFactionGamblingPacketGet.Result cacheResult = null;
		/// <summary>
		/// Gates the free-send hint count. It is set back to true on login sync, on gaining
		/// membership and on day change, and set to false by HideSendHint.
		/// </summary>
		bool needShowSendHint = true;

		/// <summary>
		/// The first flag is true when packets were added, removed or changed state. The second
		/// flag is true when open histories may have changed. A full sync and ExcuteGetPacket pass
		/// (true, true).
		/// </summary>
		public FFAction<bool, bool> OnPacketListChange;
		public FFAction<int> OnSendPacketSuccess;
		public FFAction OnGetPacketSuccess;
		public FFAction OnGetPacketFail;
		public FFAction<DataFactionGamblingPacketHistory> OnGetJackpot;
		public FFAction<List<ConfBonus>> OnGetItemAward;
		public FFAction<int> OnSendHintCountChange;

		/// <summary>
		/// Returns the task so that the login sync registered in OnInit can track this request.
		/// </summary>
		public NetworkTask CommitFactionGamblingSync()
		{
			TaskFactionGamblingSync task = new TaskFactionGamblingSync();
			return NetCommitTaskTools.CommitTask(task, RecvFactionGamblingSync);
		}

		public void RecvFactionGamblingSync(NetworkTask t)
		{
			// A null result stops the handler with local state untouched, so the previous list
			// stays in place.
			TaskFactionGamblingSync.Result result = NetCommitTaskTools.Recv<TaskFactionGamblingSync, TaskFactionGamblingSync.Result>(t);
			if (result == null)
			{
				return;
			}
			// CurrentPacket is cleared because the rebuilt list no longer holds the packet object
			// it referred to.
			CurrentPacket = null;
	    	data.Clear();
	    	data.Reset(result.todayFactionPacketCount, result.packets, Bean<RoleMan>.Instance.RoleId, Bean<TimeMan>.Instance.Now);
	    	List<DataFactionGamblingPacket> packets = data.GamblingPackets;
	    	if (packets != null && packets.Count > 0)
	    	{
		    	DataSaveFactionGambling saveData = Bean<SettingsMan>.Instance.dataSaveLocal.gamblingData;
		    	if (saveData != null && saveData.gamblingSaver != null && saveData.gamblingSaver.Count > 0)
		    	{
			    	// Index-driven loop because records can be removed during iteration. After a
			    	// RemoveAt, both counters are decremented so the next record, now shifted into
			    	// the same slot, is checked next. Example: with 3 saved records where record
			    	// 0's packet is gone, the index becomes -1 and then 0, the max becomes 2, and
			    	// the old record 1 is examined next.
			    	int saveCurrentCount = 0;
			    	int saveMaxCount = saveData.gamblingSaver.Count;
			    	DataFactionGamblingPacket roleAwardHistroyData = null;
			    	while (saveCurrentCount < saveMaxCount)
			    	{
				    	roleAwardHistroyData = packets.Find(x => x.id == saveData.gamblingSaver[saveCurrentCount].packetId);
					    if (roleAwardHistroyData != null)
					    {
						    // A saved record counts as already present when an open history with
						    // the same gotTime exists. This stops repeated syncs from inserting
						    // the same record twice.
						    DataFactionGamblingPacketHistory currentAwardHistroyData = roleAwardHistroyData.packetOpenHistories.Find(x => x.gotTime == saveData.gamblingSaver[saveCurrentCount].gotTime);
						    if (currentAwardHistroyData == null)
						    {
							    DataFactionGamblingPacketHistory history = new DataFactionGamblingPacketHistory();
							    history.FromSave(saveData.gamblingSaver[saveCurrentCount]);
							    // The restored record goes at the front of the packet's history
							    // list.
							    roleAwardHistroyData.packetOpenHistories.Insert(0, history);
						    }
					    }
					    else
					    {
						    // Saved records whose packet is no longer in the server list are
						    // deleted from the local save.
						    saveData.gamblingSaver.RemoveAt(saveCurrentCount);
						    saveCurrentCount--;
						    saveMaxCount--;
					    }
			    		saveCurrentCount++;
			    	}
		    	}
		    }
		    else
		    {
		    	// With no packets at all, every saved award record is obsolete, so the whole local
		    	// gambling save is cleared.
		    	if (Bean<SettingsMan>.Instance.dataSaveLocal.gamblingData != null)
		    	{
		    		Bean<SettingsMan>.Instance.dataSaveLocal.gamblingData.Clear();
		    	}
		    }
	    	if (OnPacketListChange != null)
	    	{
	    		OnPacketListChange(true, true);
	    	}
		}

		public void CommitFactionGamblingPacketSend(int quality)
		{
			TaskFactionGamblingPacketSend task = new TaskFactionGamblingPacketSend(quality);
			NetCommitTaskTools.CommitTask(task, RecvFactionGamblingPacketSend);
		}

		public void RecvFactionGamblingPacketSend(NetworkTask t)
		{
			TaskFactionGamblingPacketSend.Result result = NetCommitTaskTools.Recv<TaskFactionGamblingPacketSend, TaskFactionGamblingPacketSend.Result>(t);
			if (result == null)
			{
				return;
			}
			// Only sends beyond the daily free count carry a cost. That cost is synced into
			// inventory here before the role counters are overwritten with the server's values.
			if (result.todayMyPacketCount > dailyFreeSendPacketCount)
			{
				Bean<ItemMan>.Instance.SynGCostOrBonusResultData(result.cost);
			}
    		Bean<RoleMan>.Instance.FactionGamblingTodaySendPacketCount = result.todayMyPacketCount;
    		Bean<RoleMan>.Instance.FactionGamblingDiamondTodaySentCount = result.todayDiamondSentCount;
    		// The packet is inserted for the sender here, and the send notification handler skips
    		// the local role's packets so the same packet is not inserted twice. A null return
    		// skips the chat broadcast.
    		DataFactionGamblingPacket uiPacket = data.InsertNewPacket(result.packet, Bean<RoleMan>.Instance.RoleId, Bean<TimeMan>.Instance.Now);
	    	if (OnSendPacketSuccess != null)
	    	{
	    		OnSendPacketSuccess(result.quality);
	    	}
	    	if (OnPacketListChange != null)
	    	{
	    		OnPacketListChange(true, false);
	    	}

	    	if (uiPacket != null)
	    	{
		    	SendPacketBroadcast(uiPacket);
		    }
		}

		public void CommitFactionGamblingPacketGet(long packetID)
		{
			TaskFactionGamblingPacketGet task = new TaskFactionGamblingPacketGet(packetID);
			NetCommitTaskTools.CommitTask(task, RecvFactionGamblingPacketGet);
		}

		public void RecvFactionGamblingPacketGet(NetworkTask t)
		{
			TaskFactionGamblingPacketGet.Result result = NetCommitTaskTools.Recv<TaskFactionGamblingPacketGet, TaskFactionGamblingPacketGet.Result>(t);
			// On failure the in-flight flag is cleared and listeners are told. Any history
			// notifications buffered during the attempt stay in cacheHistoryList until
			// ExcuteGetPacket next runs.
			if (result == null)
			{
	    		PacketGeting = false;

		    	if (OnGetPacketFail != null)
		    	{
		    		OnGetPacketFail();
		    	}
		    	return;
			}

			// Task progress for claiming counts one claim, keyed by the result sector, as soon as
			// the reply succeeds.
			Bean<TaskMan>.Instance.RefreshOrUpdateTaskFinishValue(ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_FACTION_GAMBLING_GET_NUM, result.sectorID, 1);
			// On success the reply is only cached. The opened flag, the award, the local save and
			// the buffered histories wait for ExcuteGetPacket.
			cacheResult = result;

	    	if (OnGetPacketSuccess != null)
	    	{
	    		OnGetPacketSuccess();
	    	}
		}

		/// <summary>
		/// Handles packets sent by other faction members. A packet from the local role is ignored
		/// because RecvFactionGamblingPacketSend already inserted it.
		/// </summary>
		public void RecvFactionGamblingPacketSendNotify(LANRAREL.Realm.FactionGamblingPacketSendNotify p)
		{
			if (Bean<RoleMan>.Instance.RoleId != p.packet.roleId)
			{
			    data.InsertNewPacket(p.packet, Bean<RoleMan>.Instance.RoleId, Bean<TimeMan>.Instance.Now);

			    if (OnPacketListChange != null)
			    {
			    	OnPacketListChange(true, false);
			    }
			}
		}

		/// <summary>
		/// While a claim is in flight, records are buffered instead of applied. This keeps the list
		/// unchanged until ExcuteGetPacket has applied the claim result, after which the buffered
		/// records are replayed.
		/// </summary>
		public void RecvFactionGamblingPacketGetNotify(LANRAREL.Realm.FactionGamblingPacketGetNotify p)
		{
			if (PacketGeting)
			{
				cacheHistoryList.Add(p.record);
			}
			else
			{
			    data.UpdatePacketHistory(p.record, Bean<TimeMan>.Instance.Now);

			    if (OnPacketListChange != null)
			    {
			    	OnPacketListChange(false, true);
			    }
			}
		}

		/// <summary>
		/// Wraps the formatted text, the content type and the raw arguments into a guild-channel
		/// chat item and sends it as public chat.
		/// </summary>
		public void CommitBroadcast(string text, BaseChatItemData.ChatContentType type, List<string> args)
		{
			BaseChatItemData chatData = BaseChatItemData.Create(ChatChannel.GUILD, text, type, args);
            Bean<ChatMan>.Instance.SendPublicChat(chatData);
		}

		void RecvBroadcast(NetworkTask t)
		{
		}

		/// <summary>
		/// data is assigned first because the handlers registered below read it. The hooks cover
		/// logout, faction role data, gaining membership, the day-change reset, both background
		/// notification tasks and the sync run at role login.
		/// </summary>
		public override void OnInit()
		{
			data = Singleton<DataRun>.Instance.factionGamblingData;

			Bean<UserMan>.Instance.OnUserLogout += RecvRoleLogout;
			Bean<LocalUserFactionMan>.Instance.FetchedRoleData += OnFetchedRoleData;
			Bean<LocalUserFactionMan>.Instance.GainedMembership += OnGainedMembership;
			Bean<TimeMan>.Instance.AddAcrossDayRefreshAction(ResetGambling, false);
	        Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionGamblingPacketSendNotify>.CreateInstance());
	        BGTaskFactionGamblingPacketSendNotify bgTask = BackgroundSingletonTask<BGTaskFactionGamblingPacketSendNotify>.Instance;
	        bgTask.OnFactionGamblingPacketSendNotifyRecv += 
	        RecvFactionGamblingPacketSendNotify;

	        Bean<NetworkMan>.Instance.AddBackgroundTask(BackgroundSingletonTask<BGTaskFactionGamblingPacketGetNotify>.CreateInstance());
	        BGTaskFactionGamblingPacketGetNotify bgTask1 = BackgroundSingletonTask<BGTaskFactionGamblingPacketGetNotify>.Instance;
	        bgTask1.OnFactionGamblingPacketGetNotifyRecv += 
	        RecvFactionGamblingPacketGetNotify;

			Bean<UserMan>.Instance.RegisterRoleLoginSync(FactionGamblingSync);

			CurrentPacket = null;
			PacketGeting = false;
	    }

		/// <summary>
		/// Drops all per-role state on logout so the next role starts without packets, buffered
		/// histories, a cached claim or a claim in flight.
		/// </summary>
		void RecvRoleLogout()
		{
			this.data.Clear();
			cacheHistoryList.Clear();
			cacheResult = null;
			CurrentPacket = null;
			PacketGeting = false;
		}

	    /// <summary>
	    /// Copies the server's daily send counters and the diamond window end time into RoleMan.
	    /// Null event arguments are ignored.
	    /// </summary>
	    void OnFetchedRoleData(object sender, FactionRoleEventArgs e)
	    {
		    if (e == null)
		    {
		    	return;
		    }
		    Bean<RoleMan>.Instance.FactionGamblingTodaySendPacketCount = e.Gambling.NumPacketsSentToday;
		    Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime = e.Gambling.DiamondPacketsEndTime;
		    Bean<RoleMan>.Instance.FactionGamblingDiamondTodaySentCount = e.Gambling.DiamondPacketsTodaySentCount;
	    }

	    /// <summary>
	    /// Joining a faction resets the send hint and pulls the faction's packet list.
	    /// </summary>
	    void OnGainedMembership()
	    {
	    	//reset hint
	    	needShowSendHint = true;
	        CommitFactionGamblingSync();
	    }

	    /// <summary>
	    /// Runs at role login. It returns null, so no request is made, when the role has no
	    /// faction.
	    /// </summary>
	    private NetworkTask FactionGamblingSync()
	    {
			if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
			{
				return null;
			}
	    	//reset hint
			needShowSendHint = true;
			return CommitFactionGamblingSync();
	    }

	    /// <summary>
	    /// Re-evaluates only packets that are still CanGet, skipping the packet being claimed so
	    /// its state cannot change mid-claim. haveNewState becomes true when any packet leaves
	    /// CanGet after RefreshState. Listeners are notified even when nothing changed.
	    /// </summary>
	    public void UpdatePacketList(bool resort = false)
	    {
	    	bool haveNewState = false;
	    	long curTime = Bean<TimeMan>.Instance.Now;
	    	var datas = data.GamblingPackets;
	    	for (int i = data.GamblingPackets.Count - 1; i >= 0; i--)
	    	{
	    		var packet = datas[i];
	    		if (packet.packetState != FactionGamblingPacketState.CanGet || (packet == CurrentPacket && PacketGeting))
	    		{
	    			continue;
	    		}
	    		packet.RefreshState(curTime);
	    		if (packet.packetState != FactionGamblingPacketState.CanGet)
	    		{
	    			haveNewState = true;
	    		}
	    	}
	    	if (resort) data.SortData();
	    	if (OnPacketListChange != null)
	    	{
	    		OnPacketListChange(haveNewState, false);
	    	}
	    }

	    /// <summary>
	    /// Day-change reset: zeroes both daily send counters, purges expired packets, then re-syncs
	    /// and restores the send hint.
	    /// </summary>
	    void ResetGambling(int uid)
	    {
    		Bean<RoleMan>.Instance.FactionGamblingTodaySendPacketCount = 0;
    		Bean<RoleMan>.Instance.FactionGamblingDiamondTodaySentCount = 0;
	    	ResetPacketList();
	    	ResetSendHit();
	    }

	    /// <summary>
	    /// Removes packets whose deadTime has passed, walking backward so that RemoveAt does not
	    /// shift entries not yet visited. An expired packet that is being claimed is kept until the
	    /// claim finishes. If it is not being claimed, CurrentPacket is cleared before the packet
	    /// is dropped. Listeners are only notified when something was removed.
	    /// </summary>
	    void ResetPacketList()
	    {
	    	bool havePacketRemove = false;
	    	long curTime = Bean<TimeMan>.Instance.Now;
	    	var datas = data.GamblingPackets;
	    	for (int i = data.GamblingPackets.Count - 1; i >= 0; i--)
	    	{
	    		var packet = datas[i];
	    		if (curTime >= packet.deadTime)
	    		{
	    			if (packet == CurrentPacket)
	    			{
	    				if (PacketGeting)
	    				{
	    					continue;
	    				}
	    				else
	    				{
	    					CurrentPacket = null;
	    				}
	    			}
	    			datas.RemoveAt(i);
	    			havePacketRemove = true;
	    		}
	    	}
	    	if (havePacketRemove && OnPacketListChange != null)
	    	{
	    		OnPacketListChange(true, false);
	    	}
	    }

	    void ResetSendHit()
	    {
			// Without a faction there is nothing to sync, so the hint stays as it is.
			if (Bean<LocalUserFactionMan>.Instance.MyFaction == null)
			{
				return;
			}
			//重新同步
			CommitFactionGamblingSync();

			needShowSendHint = true;

	    	if (OnSendHintCountChange != null)
	    	{
	    		// Pushes the recomputed free-send hint count, which is 1 or 0 here because
	    		// needShowSendHint was just set.
	    		OnSendHintCountChange(CanSendGambblingPacketCount());
	    	}
	    }

	    public DataFactionGamblingRun Data
	    {
	    	get{return data;}
	    }

	    /// <summary>
	    /// The packet the UI has selected. SendGetPacket, PacketIsTimeout and PacketIsGot
	    /// dereference it, so it must be set before they are called.
	    /// </summary>
	    public DataFactionGamblingPacket CurrentPacket
	    {
	    	set;
	    	get;
	    }

	    /// <summary>
	    /// True from SendGetPacket until a failed reply or ExcuteGetPacket. While it is true, open
	    /// notifications are buffered and the current packet is skipped by UpdatePacketList and
	    /// ResetPacketList.
	    /// </summary>
	    public bool PacketGeting
	    {
	    	set;
	    	get;
	    }

	    public ConfFactionGamblingAwardWeighting GetAwardWeightingConf(int sectorID)
	    {
	    	ConfFactionGamblingAwardWeighting conf = Config.Get<ConfFactionGamblingAwardWeighting>(sectorID, true);
	    	return conf;
	    }

	    /// <summary>
	    /// Returns an empty string when the id matches no packet or the packet has no quality
	    /// config.
	    /// </summary>
	    public string GetPacketQualityNameByID(int packetID)
	    {
	    	string qualityName = string.Empty;
	    	DataFactionGamblingPacket packet = data.GetPacketByID(packetID);
	    	if (packet != null)
	    	{
	    		qualityName = GetPacketQualityName(packet);
	    	}
	    	return qualityName;
	    }

	    public string GetPacketQualityName(DataFactionGamblingPacket packet)
	    {
	    	string qualityName = string.Empty;
	    	ConfFactionGamblingAwardQuality conf = packet.GamblingAwardQualityConf;
	    	if (conf != null)
	    	{
	    		qualityName = Locale.L(conf.quality_name);
	    	}
	    	return qualityName;
	    }

	    public string GetPacketQualityName(int qualityId)
	    {
	    	ConfFactionGamblingAwardQuality conf = Config.Get<ConfFactionGamblingAwardQuality>(qualityId, true);
	    	if (conf != null)
	    	{
	    		return Locale.L(conf.quality_name);
	    	}
	    	return string.Empty;
	    }

	    public ConfFactionGamblingAwardQuality GetAwardQualityByPacketID(long packetID)
	    {
	    	DataFactionGamblingPacket packet = data.GetPacketByID(packetID);
	    	if (packet != null)
	    	{
	    		return packet.GamblingAwardQualityConf;
	    	}
	    	return null;
	    }

	    /// <summary>
	    /// App store builds always use quality entry 1. Other builds take the first entry, in
	    /// dictionary enumeration order, whose inclusive VIP range contains the player's level.
	    /// Example: with ranges 0–3 and 4–8, VIP level 4 selects the second entry, and a level
	    /// outside every range yields null.
	    /// </summary>
	    public ConfFactionGamblingAwardQuality GetAwardQualityConf()
	    {
		    ConfFactionGamblingAwardQuality conf = null;
		    if (Bean<ServerMan>.Instance.IsAppStore())
		    {
		    	conf = Config.Get<ConfFactionGamblingAwardQuality>(1, true);  
		    }
		    else
		    {
			    int vipLevel = Bean<VIPMan>.Instance.GetVIPLevel();
			    foreach (ConfFactionGamblingAwardQuality confTmp in Config.ReadFullDict<ConfFactionGamblingAwardQuality>().Values)
			    {
			    	conf = confTmp;
			       	if (vipLevel >= conf.vip_limit_min && vipLevel <= conf.vip_limit_max)
			    	{
			    		break;
			    	}
			    	conf = null;
			    }     	
		    }
		    return conf;
	    }

	    /// <summary>
	    /// Returns 0 when no quality entry matches the current VIP level.
	    /// </summary>
	    public int GetCurrentAwardQuality()
	    {
	    	ConfFactionGamblingAwardQuality conf = GetAwardQualityConf();
	    	if (conf != null)
	    	{
	    		return conf.quality;
	    	}
	    	return 0;
	    }

	    public ConfFactionGamblingAwardQuality GetAwardQualityConfBy(int quality)
	    {
	    	return Config.Get<ConfFactionGamblingAwardQuality>(quality, false);
	    }

	    public int GetSectorCount()
	    {
	    	return Config.ReadFullDict<ConfFactionGamblingAwardWeighting>().Count;
	    }

	    /// <summary>
	    /// Returns every sector weighting, sorted by ascending sector_id. The list comes from
	    /// TempList.Alloc, so the caller owns it; elsewhere in this file such lists are released by
	    /// a using block.
	    /// </summary>
	    public TempList<ConfFactionGamblingAwardWeighting> GetAwardWeightingList()
	    {
	    	TempList<ConfFactionGamblingAwardWeighting> configLst = TempList<ConfFactionGamblingAwardWeighting>.Alloc();
	    	foreach (ConfFactionGamblingAwardWeighting confTmp in Config.ReadFullDict<ConfFactionGamblingAwardWeighting>().Values)
	    	{
	    		configLst.Add(confTmp);
	    	}
	    	configLst.Sort(delegate(ConfFactionGamblingAwardWeighting l, ConfFactionGamblingAwardWeighting r) {
	    		return l.sector_id.CompareTo(r.sector_id);
	    	});
	    	return configLst;
	    }

		public string GetPacketResidueString(int residue)
		{
			return string.Format(Locale.L(LocalePacketResidueInfo), residue);
		}

	    /// <summary>
	    /// qualityID is used as a 1-based index into award_gambling_bonus, so quality 2 reads
	    /// element [1]. Returns null when the packet or the sector config is missing, or when the
	    /// array is shorter than qualityID.
	    /// </summary>
	    public ConfFactionGamblingBonus GetGamblingBonusBySectorID(long packetID, int sectorID)
	    {
	    	ConfFactionGamblingBonus conf = null;
	    	DataFactionGamblingPacket packet = data.GetPacketByID(packetID);
	    	ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(sectorID);
	    	if (packet != null && weightingConf != null)
	    	{
	    		int qualityID = packet.qualityID;
	    		if (weightingConf.award_gambling_bonus.Length >= qualityID)
	    		{
	    			conf = weightingConf.award_gambling_bonus[qualityID - 1];
	    		}
	    	}
	    	return conf;
	    }

	    /// <summary>
	    /// Same 1-based lookup as GetGamblingBonusBySectorID, but reading the item bonus array
	    /// award_bonus.
	    /// </summary>
	    public ConfBonus GetBonusBySectorID(long packetID, int sectorID)
	    {
	    	ConfBonus conf = null;
	    	DataFactionGamblingPacket packet = data.GetPacketByID(packetID);
	    	ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(sectorID);
	    	if (packet != null && weightingConf != null)
	    	{
	    		int qualityID = packet.qualityID;
	    		if (weightingConf.award_bonus.Length >= qualityID)
	    		{
	    			conf = weightingConf.award_bonus[qualityID - 1];
	    		}
	    	}
	    	return conf;
	    }

	    /// <summary>
	    /// Builds one line per displayable history, in list order. Item sectors use the goods
	    /// template with the item count, the coloured item name and the quality's cash increment.
	    /// Other sectors use the cash template with the award percent, the cash received and the
	    /// cash remaining. gotTime is divided by 1000 before it is passed to the time formatter.
	    /// </summary>
	    public string FormatPacketHistory(DataFactionGamblingPacket packet)
	    {
	    	string text = "";
	    	int qulityID = packet.qualityID;
    		int start = 0;
    		int end = packet.packetOpenHistories.Count;
    		while (start < end)
    		{
    			DataFactionGamblingPacketHistory history = packet.packetOpenHistories[start];
    			if (history != null && IsHistoryShouldDisplay(history))
    			{
    				ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(history.sectorID);
    				if (weightingConf != null)
    				{
    					if (weightingConf.award_type == FactionGamblingAwardType.Bonus)
    					{
    						//time, player name, item count, item name, cash increment
    						int cashIncrement = 0;
    						ConfFactionGamblingAwardQuality quality = packet.GamblingAwardQualityConf;
    						if (quality != null)
    						{
    							cashIncrement = quality.gambling_cash_increment;
    						}
    						ConfBonus bonusConf = weightingConf.award_bonus[qulityID - 1];
    	    				text += string.Format(Locale.L(LocaleHistoryGoods), Bean<TimeMan>.Instance.FormatDateTimeDetailByHM(history.gotTime / 1000), history.awardRoleName, bonusConf.bonus_count, bonusConf.NameWithColor, cashIncrement) + "\n";
                    	}
    					else
    					{
    						ConfFactionGamblingBonus gamblingBonus = weightingConf.award_gambling_bonus[qulityID - 1];
    	    				text += string.Format(Locale.L(LocaleHistoryCash), Bean<TimeMan>.Instance.FormatDateTimeDetailByHM(history.gotTime / 1000), history.awardRoleName, gamblingBonus.awardPercent, history.cashGet, history.cashRemained) + "\n";
                    	}
    				}
    			}
    			start++;
    		}
	    	return text;
	    }

	    /// <summary>
	    /// The local role's own records always show, matched by role name. Other players' records
	    /// show only when their sector config sets send_record_to_other, and a missing config hides
	    /// them.
	    /// </summary>
	    bool IsHistoryShouldDisplay(DataFactionGamblingPacketHistory history)
	    {
	    	if (history.awardRoleName == Bean<RoleMan>.Instance.GetRole().name)
	    	{
		    	return true;
		    }
		    else
		    {
		    	ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(history.sectorID);
		    	if (weightingConf != null)
		    	{
			    	return weightingConf.send_record_to_other;
			    }
			    else
			    {
			    	return false;
			    }
		    }
	    }

	    /// <summary>
	    /// Once the deadline has passed, the remaining time is clamped to a zero display instead of
	    /// a negative span.
	    /// </summary>
	    public string CalculateResidueTime(long deadTime)
	    {
	    	long curTime = Bean<TimeMan>.Instance.Now;
	    	if (curTime < deadTime)
	    	{
		    	return TimeUtil.FormatTimeSpanDetailByHMS(deadTime - curTime);
	    	}
	    	else
	    	{
	    		return "00:00:00";
	    	}
	    }

	    /// <summary>
	    /// With the free count of 1, a count of 0 gives "1/1" and true, while a count of 1 gives
	    /// "0/1" and false.
	    /// </summary>
	    public bool CanFreeSendPacket(out string countInfo)
	    {
    		int currentAlreadyCount = Bean<RoleMan>.Instance.FactionGamblingTodaySendPacketCount;
    		bool isAble = currentAlreadyCount < dailyFreeSendPacketCount;
    		if (isAble)
    		{
    			countInfo = string.Format("{0}/{1}", dailyFreeSendPacketCount - currentAlreadyCount, dailyFreeSendPacketCount);
    		}
    		else
    		{
    			countInfo = string.Format("0/{0}", dailyFreeSendPacketCount);
    		}
    		return isAble;
	    }

	    /// <summary>
	    /// The diamond packet allows one send per day, and only while the current time is before
	    /// the role's diamond end time. Example: 0 sent and the window open gives "1/1" and true,
	    /// while either condition failing gives "0/1".
	    /// </summary>
	    public bool CanFreeSendDiamondPacket(out string countInfo)
	    {
    		int currentAlreadyCount = Bean<RoleMan>.Instance.FactionGamblingDiamondTodaySentCount;
    		long endTime = Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime;
    		bool isAble = currentAlreadyCount < 1 && Bean<TimeMan>.Instance.Now < endTime;
    		if (isAble) 
    		{
    			countInfo = string.Format("{0}/{1}", 1 - currentAlreadyCount, 1);
    		}
    		else
    		{
    			countInfo = string.Format("0/{0}", 1);
    		}
    		return isAble;
	    }

	    public bool DiamondPacketValidate()
	    {
    		long endTime = Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime;
    		return Bean<TimeMan>.Instance.Now < endTime;
	    }

	    public bool PacketIsTimeout()
	    {
	    	return CurrentPacket.packetState == FactionGamblingPacketState.TimeOut;
	    }

	    public bool PacketIsGot()
	    {
	    	return CurrentPacket.opened;
	    }

	    /// <summary>
	    /// The flag is set before the request is committed, so notifications that arrive before the
	    /// reply are already buffered.
	    /// </summary>
	    public void SendGetPacket()
	    {
	    	PacketGeting = true;
	    	CommitFactionGamblingPacketGet(CurrentPacket.id);
	    }

	    /// <summary>
	    /// Returns 0 when no claim reply is cached.
	    /// </summary>
	    public int GetCacheResultSector()
	    {
	    	if (cacheResult != null)
	    	{
	    		return cacheResult.sectorID;
	    	}
	    	return 0;
	    }

	    /// <summary>
	    /// Applies the cached claim. It marks the packet opened, then either grants the item award
	    /// and, for item sectors, fires OnGetItemAward with the configured bonus, or adds the cash
	    /// increment and fires OnGetJackpot. Either way it echoes to chat when the sector config
	    /// asks and saves a history record locally, which a later sync merges back. The buffered
	    /// notifications are replayed afterward.
	    /// </summary>
	    public void ExcuteGetPacket()
	    {
    		PacketGeting = false;
	    	if (cacheResult != null)
	    	{
		    	DataFactionGamblingPacket packet = data.GetPacketByID(cacheResult.packetHistory.packetId);
		    	if (packet != null)
		    	{
			    	packet.opened = true;
			    	var awardType = (FactionGamblingAwardType)cacheResult.awardType;
			    	if (awardType == FactionGamblingAwardType.Bonus)
			    	{
				    	Bean<ItemMan>.Instance.SynGCostOrBonusResultData(cacheResult.itemAward);
			    		ConfBonus itemConf = GetBonusBySectorID(packet.id, cacheResult.sectorID);
			    		if (itemConf != null && OnGetItemAward != null)
			    		{
			    			List<ConfBonus> tmpLst = new List<ConfBonus>();
			    			tmpLst.Add(itemConf);
			    			OnGetItemAward(tmpLst);
			    		}
                        DataFactionGamblingPacketHistory saveHistory = new DataFactionGamblingPacketHistory();
                        saveHistory.FromNet(cacheResult.packetHistory, packet.roleName);
                        ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(cacheResult.sectorID);
                        if (weightingConf != null && weightingConf.echo_in_chat)
                        {
                        	GamblingIncrementBroadcast(saveHistory);
                        }
                        Bean<SettingsMan>.Instance.dataSaveLocal.GamblingSave.AddNewRecord(saveHistory);
			    	}
			    	else
			    	{
			    		Bean<RoleMan>.Instance.AddMoney(MoneyType.CASH, cacheResult.cashIncrement);
			    		DataFactionGamblingPacketHistory saveHistory = new DataFactionGamblingPacketHistory();
			    		saveHistory.FromNet(cacheResult.packetHistory, packet.roleName);
				    	if (OnGetJackpot != null) OnGetJackpot(saveHistory);
                        ConfFactionGamblingAwardWeighting weightingConf = GetAwardWeightingConf(cacheResult.sectorID);
                        if (weightingConf != null && weightingConf.echo_in_chat)
                        {
                        	GetJacktopBroadcast(saveHistory);
                        }
                        Bean<SettingsMan>.Instance.dataSaveLocal.GamblingSave.AddNewRecord(saveHistory);
			    	}
			    }
			    // The cached reply is dropped even when its packet is no longer in the list, so it
			    // cannot be applied twice.
			    cacheResult = null;
		    }

	    	// Buffered records are applied only after the claim result, so the claimed packet's
	    	// own state is set first.
	    	for (int start = 0, end = cacheHistoryList.Count; start < end; start++)
	    	{
			    data.UpdatePacketHistory(cacheHistoryList[start], Bean<TimeMan>.Instance.Now);
	    	}
	    	cacheHistoryList.Clear();
	    	if (OnPacketListChange != null)
	    	{
	    		OnPacketListChange(true, true);
	    	}
	    }

	    /// <summary>
	    /// Encodes the packet id and broadcast kind as hyperlink parameters. The same parameters go
	    /// both into the localized text and into the raw argument list that travels with the typed
	    /// chat content. The pooled StringBuilder is returned once the text is built.
	    /// </summary>
	    void SendPacketBroadcast(DataFactionGamblingPacket packet)
	    {
	    	string param = string.Empty;
	    	using(TempList<System.Object> paramLst = TempList<System.Object>.Alloc())
	    	{
	    		paramLst.Add(packet.id);
	    		paramLst.Add(FactionGamblingBroadcast.SendPacket);
	    		param = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.FactionGambling, paramLst);
	    	}

	    	var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
	    	sb.Length = 0;
	    	sb.AppendFormat(Locale.L(LocaleFactionSendPacketBroadcast), packet.roleName, GetPacketQualityName(packet), param);
	    	var ret = sb.ToString();
	    	CommitBroadcast(ret, BaseChatItemData.ChatContentType.FactionGamblingPackSent5, new List<string>(){packet.roleName, packet.qualityID.ToString(), param});
	    	ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
	    }

	    void GetJacktopBroadcast(DataFactionGamblingPacketHistory packetHistory)
	    {
	    	string param = string.Empty;
	    	using(TempList<System.Object> paramLst = TempList<System.Object>.Alloc())
	    	{
	    		paramLst.Add(packetHistory.packetID);
	    		paramLst.Add(FactionGamblingBroadcast.GetJackpot);
	    		param = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.FactionGambling, paramLst);
	    	}

	    	int cashIncrementPercent = 0;
	    	// The award percent defaults to 0 when the packet or its sector bonus config cannot be
	    	// found.
	    	ConfFactionGamblingBonus conf = GetGamblingBonusBySectorID(packetHistory.packetID, packetHistory.sectorID);
	    	if (conf != null)
	    	{
	    		cashIncrementPercent = conf.awardPercent;
	    	}

	    	var sb = ObjectPool<System.Text.StringBuilder>.Alloc();
	    	sb.Length = 0;
	    	sb.AppendFormat(Locale.L(LocaleFactionGetJackpotBroadcast), packetHistory.awardRoleName, cashIncrementPercent, packetHistory.cashGet, param);
	    	var ret = sb.ToString();
	    	CommitBroadcast(ret, BaseChatItemData.ChatContentType.FactionGamblingJacktop6, new List<string>(){packetHistory.awardRoleName, cashIncrementPercent.ToString(), packetHistory.cashGet.ToString(), param});
	    	ObjectPool<System.Text.StringBuilder>.Dealloc(sb);
	    }

    	void GamblingIncrementBroadcast(DataFactionGamblingPacketHistory packetHistory)
    	{
	    	string param = string.Empty;
	    	using(TempList<System.Object> paramLst = TempList<System.Object>.Alloc())
	    	{
	    		paramLst.Add(packetHistory.packetID);
	    		paramLst.Add(FactionGamblingBroadcast.GamblingIncrement);
	    		param = VirtualUIMan.StringFormatChatHyperlinkParameters(ELabelHyperlinkType.FactionGambling, paramLst);
	    	}

	    	string qualityName = string.Empty;
	    	int cashIncrement = 0;
	    	// The quality name and cash increment default to empty and 0 when the packet is no
	    	// longer in the list.
	    	ConfFactionGamblingAwardQuality conf = GetAwardQualityByPacketID(packetHistory.packetID);
	    	if (conf != null)
	    	{
	    		qualityName = Locale.L(conf.quality_name);
	    		cashIncrement = conf.gambling_cash_increment;
	    	}

	    	var sb = ObjectPool<StringBuilder>.Alloc();
	    	sb.Length = 0;
	    	sb.AppendFormat(Locale.L(LocaleFactionGamblingIncrementBroadcast), packetHistory.awardRoleName, packetHistory.sourceRoleName, qualityName, cashIncrement, packetHistory.cashRemained, param);
	    	var ret = sb.ToString();
	    	CommitBroadcast(ret, BaseChatItemData.ChatContentType.FactionGamblingIncreasement7, new List<string>(){packetHistory.awardRoleName, packetHistory.sourceRoleName, conf.quality.ToString(), cashIncrement.ToString(), packetHistory.cashRemained.ToString(), param});
	    	ObjectPool<StringBuilder>.Dealloc(sb);
    	}

	    /// <summary>
	    /// The total shown on the gambling hint badge, summing claimable packets, the free send and
	    /// the diamond send.
	    /// </summary>
	    public int FactionGamblingHintCount()
	    {
	    	return CanGetGamblingPacketCount() + CanSendGambblingPacketCount() + CanSendGamblingDiamondPacketCount();
	    }

	    public int CanGetGamblingPacketCount()
	    {
	    	// Packet states are refreshed first so expired packets are not counted. As a side
	    	// effect, this also raises OnPacketListChange.
	    	UpdatePacketList(); 
	    	return data.CanGetGamblingPacketCount(Bean<RoleMan>.Instance.RoleId);
	    }

	    public int CanSendGambblingPacketCount()
	    {
	    	//1天只能发一次
    		int currentAlreadyCount = Bean<RoleMan>.Instance.FactionGamblingTodaySendPacketCount;
	    	// Returns zero when the hint was hidden, when no quality entry fits the player's VIP
	    	// level, or when the free send is already used.
	    	if (needShowSendHint && GetAwardQualityConf() != null && currentAlreadyCount < dailyFreeSendPacketCount)
	    	{
	    		return dailyFreeSendPacketCount - currentAlreadyCount;
	    	}
	    	return 0;
	    }

	    public int CanSendGamblingDiamondPacketCount()
	    {
	    	// While the diamond window is open, this is 1 minus the diamond sends made today.
	    	if (DiamondPacketValidate())
	    	{
	    		return 1 - Bean<RoleMan>.Instance.FactionGamblingDiamondTodaySentCount;
	    	}
	    	return 0;
	    }

	    /// <summary>
	    /// Suppresses the free-send hint until the next sync or day change, and pushes a count of 0
	    /// to listeners immediately.
	    /// </summary>
	    public void HideSendHint()
	    {
	    	needShowSendHint = false;
	    	if (OnSendHintCountChange != null)
	    	{
	    		OnSendHintCountChange(0);
	    	}
	    }

	    /// <summary>
	    /// The diamond packet's quality comes from the fixed diamond gambling constants, not from
	    /// the VIP lookup.
	    /// </summary>
	    public ConfFactionGamblingAwardQuality GetDiamondAwardQualityConf()
	    {
	    	ConfFactionGamblingAwardQuality conf = Config.Get<ConfFactionGamblingAwardQuality>(Config.factiondiamondgamblingconst.qualityId, true);
	    	return conf;
	    }

	    /// <summary>
	    /// The result becomes negative once the current time passes the diamond end time.
	    /// </summary>
	    public long GetDiamondPacketSecondsLeft()
	    {
	    	return Bean<RoleMan>.Instance.FactionGamblingDiamondEndTime - Bean<TimeMan>.Instance.Now;
	    }
	}
}
