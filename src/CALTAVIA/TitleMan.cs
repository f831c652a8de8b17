/*
 * Manages the player's titles on the client. Config loads build a tab-to-title-ids index and a
 * quality-to-background-sprite table. Put-on, put-off and hide requests, award notifications and
 * cost or bonus results all refresh the shared DataTitleRun cache, post a fight-power attribute
 * message and broadcast change events. A per-second tick expires timed titles, but only while
 * running is set. A "new" flag per title is kept in local settings and saved; it drives red dots
 * and tab hints.
 */
using System;
using System.Collections.Generic;
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TitleMan : Bean<TitleMan>
	{
		public FFAction OnTitleDataChanged;
		public FFAction<long,bool> OnCityPlayerTitleChanged;
		public FFAction OnTitlePutOn;
		private TitleTracker titleTracker = new TitleTracker();

		/// <summary>
		/// Tab last viewed in the title UI. SetBackTitleUITabId clears the new flags of this tab's
		/// titles before switching away from it.
		/// </summary>
		public int BackTitleUITabId = 1;
		/// <summary>
		/// Tabs that still show a hint. RefreshUIShowHintList fills it, and viewing a tab removes
		/// its entry.
		/// </summary>
		public List<int> TabHintIdList = new List<int>();
		private Dictionary<int,string> titleBgSpritesDic = new Dictionary<int, string>();
		private Dictionary<int,List<int>> tabRelatedTitleIds = new Dictionary<int, List<int>>();
		public List<ConfTitleTab> uiShowTabs = new List<ConfTitleTab>();
		private DataTitleRun cachedData;
		/// <summary>
		/// Gate for OnSecondTick. RecvDebugCommandSuccess sets it and logout clears it.
		/// </summary>
		private bool running = false;

		public override void OnInit ()
		{
			base.OnInit ();

			Bean<NetworkMan>.Instance.AddBackgroundTask (BackgroundSingletonTask<BGTaskTitleAwardNofity>.CreateInstance ());
			BGTaskTitleAwardNofity titleBgTask = BackgroundSingletonTask<BGTaskTitleAwardNofity>.Instance;
			titleBgTask.OnTitleNotify += OnTitleNotify;

			this.cachedData = Singleton<DataRun>.Instance.titles;
			Config.OnConfigLoadOrReload += this.OnConfigLoadOrReload;

			var userMan = Bean<UserMan>.Instance;
			userMan.OnUserLogout += this.RecvRoleLogout;
			userMan.OnDebugCommandSuccess += this.RecvDebugCommandSuccess;

			var timeMan = Bean<TimeMan>.Instance;
			timeMan.SecondTickEvent += this.OnSecondTick;
		}

		public void BroadcastCityPlayerTitleChanaged(long uuid)
		{
			if (OnCityPlayerTitleChanged != null) {
				// The flag is always true for changes raised here.
				OnCityPlayerTitleChanged (uuid, true);
			}
		}
		public void BroadcastSelfTitleChanged()
		{
			if (OnTitleDataChanged != null)
				OnTitleDataChanged ();
		}

		private void OnConfigLoad()
		{
			uiShowTabs.Clear ();
			tabRelatedTitleIds.Clear ();
			// Tab rows are copied as-is. Title ids are then grouped by tab_id, creating each tab's
			// list on its first title.
			uiShowTabs.AddRange (Config.ReadFullDict<ConfTitleTab> ().Values);
			var itr = Config.ReadFullDict<ConfTitle> ().Values.GetEnumerator ();
			while (itr.MoveNext ()) {
				if (!tabRelatedTitleIds.ContainsKey (itr.Current.tab_id))
					tabRelatedTitleIds.Add (itr.Current.tab_id, new List<int>());
				tabRelatedTitleIds[itr.Current.tab_id].Add(itr.Current.id);
			}

			titleBgSpritesDic.Clear ();
			int count = Config.titleconst.title_bg_sprites != null ? Config.titleconst.title_bg_sprites.Length : 0;
			for (int i = 0; i < count; ++i) {
				// Sprite keys are 1-based: a title_bg_sprites array of length 3 fills qualities 1,
				// 2 and 3, and a null array leaves the table empty.
				titleBgSpritesDic.Add (i + 1, Config.titleconst.title_bg_sprites [i]);
			}
		}

		// mini ConfigReloader
		private void OnConfigLoadOrReload(bool isFirstLoad)
		{
			// First load and reload are handled the same way, since OnConfigLoad clears everything
			// before rebuilding.
			this.OnConfigLoad ();
		}

		private void RecvRoleLogout()
		{
			this.running = false;
			this.cachedData.Clear ();
		}
		private void RecvDebugCommandSuccess(NetRoleData income)
		{
			this.running = true;
			this.BroadcastSelfTitleChanged ();
		}

		public int EquipedTitleId
		{
			get {
				// 0 means no title is equipped.
				return cachedData.EquipedTitleData != null ? cachedData.EquipedTitleData.TitleId : 0;
			}
		}

		public DataTitle EquipedTitle
		{
			get {
				return cachedData.EquipedTitleData;
			}
		}

		public int ShowedTitleId
		{
			get {
				return cachedData.ShowedTitleID;
			}
		}

		public int TitleCount
		{
			get {
				return cachedData.UnlockedTitleCount;
			}
		}

		/// <summary>
		/// Get icon show number
		/// </summary>
		/// <returns>The of new indicator.</returns>
		public int NumOfNewIndicator()
		{
			return cachedData.NumOfNewIndicator ();
		}

		/// <summary>
		/// 根据页签获取提示
		/// </summary>
		/// <returns>The of title tab new indicator.</returns>
		/// <param name="tabId">Tab identifier.</param>
		public int NumOfTitleTabNewIndicator(int tabId)
		{
			return cachedData.NumOfTitleTabNewIndicator (tabId);
		}

		private void OnSecondTick()
		{
			if (!this.running) {
				return;
			}
			var itr = cachedData.AllTitleList.GetEnumerator ();
			while (itr.MoveNext ()) {
				// Permanent titles never expire.
				if (itr.Current.Permanent) {
					continue;
				}
				// An obtained title whose ExpireTime is earlier than TimeMan.Now has expired.
				if (itr.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED && itr.Current.ExpireTime < Bean<TimeMan>.Instance.Now) {
					bool hasChangedInfo = false;
					// If the expired title was equipped or shown, that slot is cleared and both
					// change events fire. Otherwise the cache only marks the title as expired. In
					// either case, fight power is re-posted for each expired title.
					if (cachedData.EquipedTitleData != null && cachedData.EquipedTitleData.TitleId == itr.Current.TitleId) {
						hasChangedInfo = true;
						cachedData.ManualClearEquipedTitle ();
					}
					if (cachedData.ShowedTitleID > 0 && cachedData.ShowedTitleID == itr.Current.TitleId) {
						hasChangedInfo = true;
						cachedData.ManualClearShowedTitle ();
					}

					if (hasChangedInfo) {
						BroadcastSelfTitleChanged ();
						BroadcastCityPlayerTitleChanaged (Bean<RoleMan>.Instance.RoleId);
					} else {
						cachedData.ManualRefreshExpiredTitle (itr.Current.TitleId);
					}

					Bean<FightPowerMan>.Instance.PostAttributeMessage (TitleAttributeMessage.New ());
				}
			}
		}
		public string GetQualityRelatedBgSprite(int quailty)
		{
			if (titleBgSpritesDic.ContainsKey (quailty))
				return titleBgSpritesDic [quailty];
			else
				return null;
		}
		public string GetTitleRelatedBgSprite(int titleid)
		{
			ConfTitle conf = Config.Get<ConfTitle> (titleid);
			if (conf != null)
				return GetQualityRelatedBgSprite (conf.quality);
			else
				return null;

		}

		/// <summary>
		/// Determines whether this instance has title in bag the specified titleId.
		/// </summary>
		/// <returns><c>true</c> if this instance has title in bag the specified titleId; otherwise, <c>false</c>.</returns>
		/// <param name="titleId">Title identifier.</param>
		public bool HasTitleInBag(int titleId)
		{
			DataTitle tb = cachedData.GetDataTitle(titleId);
			return tb != null && tb.ObtainStatus == TitleStatus.TITLE_OBTAINED;
		}

		public TempList<DataTitle> GetTitlePack(int tabId, out int firstHintIndex)
		{
			firstHintIndex = -1;
			TempList<DataTitle> list = TempList<DataTitle>.Alloc();
			var itr = cachedData.AllTitleList.GetEnumerator ();
			while (itr.MoveNext ()) {
				// Titles with ui_show off appear only once they are obtained.
				if(!itr.Current.TitleConf.ui_show )
				{
					if(!HasTitleInBag(itr.Current.TitleId) )
						continue;
				}
				// A tabId below 1 returns every tab.
				if (tabId < 1 || itr.Current.TabId == tabId)
					list.Add (itr.Current);
			}
			list.Sort (TitleTool.SortForTitleList);

			// firstHintIndex is the position in the sorted list of the first title flagged new.
			// For example, with [A, B, C] and only B new it is 1. It stays -1 when none is new or
			// no local settings exist.
			if (SettingsMan.Instance.dataSaveLocal != null) {
				var itrT = list.GetEnumerator ();
				int k = 0;
				while (itrT.MoveNext ()) {
					if (SettingsMan.Instance.dataSaveLocal.newState.IsTitleNew (itrT.Current.TitleId)) {
						firstHintIndex = k;
						break;
					}
					k++;
				}
			}

			return list;
		}

		public void OnGCostOrBonusResult(List<GTitle> titles)
		{
			// Tracking wraps only the cache refresh and attribute post, so ChangedTitleIds reports
			// just the titles this result changed. Each one is then flagged new and saved.
			titleTracker.StartTrack ();
			this.cachedData.RefreshSomeTitlesForGCostOrBonusResult (titles);
			Bean<FightPowerMan>.Instance.PostAttributeMessage (TitleAttributeMessage.New ());
			titleTracker.StopTrack ();
			if (SettingsMan.Instance.dataSaveLocal != null) {
				var refreshedTitleIds = titleTracker.ChangedTitleIds ();
				string log = "titleTracker.ChangedTitleIds : ";
				foreach (var id in refreshedTitleIds) {
					log += string.Format ("{0} ", id.ToString ());
					SettingsMan.Instance.dataSaveLocal.newState.SetTitleNew (id);
					SettingsMan.Instance.SaveAll ();
				}
				LogMan.Log (log);
			}
		}
		public void OnTitleForAwardNotify(GTitle title)
		{
			titleTracker.StartTrack ();
			this.cachedData.RefreshTitleForAwardNotify (title);
			Bean<FightPowerMan>.Instance.PostAttributeMessage (TitleAttributeMessage.New ());
			titleTracker.StopTrack ();
			if (SettingsMan.Instance.dataSaveLocal != null) {
				string log = "titleTracker.ChangedTitleIds : ";
				// Only the notified title is flagged new. The tracker's own list is not read here.
				log += string.Format ("{0} ", title.titleId.ToString ());
				SettingsMan.Instance.dataSaveLocal.newState.SetTitleNew (title.titleId);
				SettingsMan.Instance.SaveAll ();
				LogMan.Log (log);
			}
		}

		/// <summary>
		/// 小红点消失条件之一：已经查看过对应页签
		/// </summary>
		/// <param name="tabId">Tab identifier.</param>
		public void TabHintDisappearIfNeed(int tabId)
		{
			// RefreshUIShowHintList adds each tab once, so a single Remove clears the hint.
			if (TabHintIdList.Contains (tabId))
				TabHintIdList.Remove (tabId);
		}

		public void SetBackTitleUITabId(int tabId)
		{
			// A BackTitleUITabId of 0 or less means no previous tab whose titles need clearing.
			if (BackTitleUITabId > 0) 
			{
				ClearTabRelatedTitlesNewState (BackTitleUITabId);
			}
			BackTitleUITabId = tabId;
			TabHintDisappearIfNeed (tabId);
		}


		public bool TabNeedShowHint(int tabId)
		{
			return this.TabHintIdList.Contains (tabId);
		}

		public void RefreshUIShowHintList()
		{
			TabHintIdList.Clear ();
			if (SettingsMan.Instance.dataSaveLocal != null) {
				// Rebuilds the hint list from the titles flagged new: each known title adds its
				// tab once, and ids with no config are skipped.
				var itr = SettingsMan.Instance.dataSaveLocal.newState.titleIsNew.GetEnumerator ();

				while (itr.MoveNext ()) {
					ConfTitle conf = Config.Get<ConfTitle> (itr.Current);
					if (conf != null) {
						if (!TabHintIdList.Contains (conf.tab_id))
							TabHintIdList.Add (conf.tab_id);
					}
				}
			}
		}

		public void ClearAllTitlesNewState()
		{
			if (SettingsMan.Instance.dataSaveLocal != null) {
				SettingsMan.Instance.dataSaveLocal.newState.ClearAllTitlesNew ();
				SettingsMan.Instance.SaveAll ();
			}
		}
		/// <summary>
		/// Clears the title new state if neeed.
		/// </summary>
		/// <param name="titleId">Title identifier.</param>
		public void ClearTitleNewStateIfNeed(int titleId)
		{
			if (SettingsMan.Instance.dataSaveLocal != null) {
				SettingsMan.Instance.dataSaveLocal.newState.ClearTitleNew (titleId);
				SettingsMan.Instance.SaveAll ();
			}
		}

		public void ClearTabRelatedTitlesNewState(int tabId)
		{
			if (SettingsMan.Instance.dataSaveLocal != null) {
				if (tabRelatedTitleIds.ContainsKey (tabId)) {
					var itr = tabRelatedTitleIds [tabId].GetEnumerator ();
					while (itr.MoveNext ()) {
						SettingsMan.Instance.dataSaveLocal.newState.ClearTitleNew (itr.Current);
					}
					SettingsMan.Instance.SaveAll ();
				}
			}
		}

		public void PutOnTitle(int titleId)
		{
			// The new flag is cleared before the request is sent, so it is cleared even if the
			// request is declined or rejected.
			ClearTitleNewStateIfNeed (titleId);
			// When TitleTool reports that equipping would give low fight power, the request is
			// sent only after the player confirms; declining sends nothing.
			if (TitleTool.WillTitleEquipGetLowFightPower (titleId)) {
				Singleton<VirtualUIMan>.Instance.ShowYesNoMessage (Locale.L ("ui.title.put.on.fightpower.tip.title"),
					Locale.L ("ui.title.put.on.fightpower.tip.message"),
					Locale.L ("ui.title.put.on.fightpower.tip.yes"),
					Locale.L ("ui.title.put.on.fightpower.tip.no"),
					(bool confirm) => {
						if (confirm) {
							var task = new TaskTitlePutOn(titleId);
							task.OnFinish (OnPutOnTitleRe);
							Bean<NetworkMan>.Instance.SyncCommit (task);
						}
				});
			} else {
				var task = new TaskTitlePutOn(titleId);
				task.OnFinish (OnPutOnTitleRe);
				Bean<NetworkMan>.Instance.SyncCommit (task);
			}



		}
		private void OnPutOnTitleRe(NetworkTask t)
		{
			TaskTitlePutOn task = t as TaskTitlePutOn;
			if (task != null && task.IsAccpeted) {
				TaskTitlePutOn.Result r = ((TaskTitlePutOn.Result)task.GetResult ());
				// The whole title list from the reply replaces the cache, and the shown title is
				// reset from the reply as well.
				this.cachedData.SetAllServerTitles (r.titles, false);
				this.cachedData.ResetTitleGlobalVisible (r.titleInShow);
				Bean<FightPowerMan>.Instance.PostAttributeMessage (TitleAttributeMessage.New ());
				this.BroadcastSelfTitleChanged ();
				this.BroadcastCityPlayerTitleChanaged (Bean<RoleMan>.Instance.RoleId);

				// Only put-on raises OnTitlePutOn; the put-off reply below raises only the shared
				// change events.
				if (OnTitlePutOn != null)
					OnTitlePutOn ();
			}
		}
		public void PutOffTitle(int titleId)
		{
			ClearTitleNewStateIfNeed (titleId);
			TaskTitlePutOff task = new TaskTitlePutOff(titleId);
			task.OnFinish (OnPutOffTitleRe);
			Bean<NetworkMan>.Instance.SyncCommit (task);
		}
		private void OnPutOffTitleRe(NetworkTask t)
		{
			TaskTitlePutOff task = t as TaskTitlePutOff;
			if (task != null && task.IsAccpeted) {
				TaskTitlePutOff.Result r = ((TaskTitlePutOff.Result)task.GetResult ());
				this.cachedData.SetAllServerTitles (r.titles, false);
				this.cachedData.ResetTitleGlobalVisible (r.titleInShow);
				Bean<FightPowerMan>.Instance.PostAttributeMessage (TitleAttributeMessage.New ());
				this.BroadcastSelfTitleChanged ();
				this.BroadcastCityPlayerTitleChanaged (Bean<RoleMan>.Instance.RoleId);
			}
		}

		public void CommitGlobalTitleVisible(int titleId)
		{
			var task = new TaskTitleHide (titleId);
			task.OnFinish ((NetworkTask t) => {
				OnHideTitleRe(t);	
			});
			Bean<NetworkMan>.Instance.SyncCommit (task);
		}

		private void OnHideTitleRe(NetworkTask t)
		{
			TaskTitleHide task = t as TaskTitleHide;
			if (task != null && task.IsAccpeted) {
				// The shown title is taken from the reply's showTitleId, not from the id that was
				// requested.
				this.cachedData.ResetTitleGlobalVisible (((TaskTitleHide.Result)task.GetResult ()).showTitleId);
				this.BroadcastSelfTitleChanged ();
				this.BroadcastCityPlayerTitleChanaged (Bean<RoleMan>.Instance.RoleId);
			}
		}

		private void OnTitleNotify(LANRAREL.Realm.GTitle newTitle)
		{
			if (newTitle != null) {
				// Award handling and the chat bonus message run inside the TrackerMan span, which
				// is closed and broadcast afterwards.
				Bean<TrackerMan>.Instance.StartTrack ();
				OnTitleForAwardNotify (newTitle);
				ItemMan.AddBonusToChatPublic (EGoodsType.GOODS_TITLE, 1, newTitle.titleId);

				Bean<TrackerMan>.Instance.StopTrack ();
				Bean<TrackerMan>.Instance.BroadCastTrackerStopShowEvent (TrackingType.TRACKING_NONE);
			}
		}
	}
}
