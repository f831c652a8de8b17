/*
 * Coordinates six change trackers (awards, items, heroes, eidolons, level-up, titles) over one
 * tracking session and turns their results into lists for display. StartTrack creates or restarts
 * each tracker, and StopTrack ends them, guarded by the shared tracking flag so only the first
 * stop after a start takes effect. Every GetChanged method calls StopTrack first, so reading
 * results closes the session. Display code subscribes through the FFAction fields, which the
 * broadcast methods invoke when set. A level-up found at broadcast time is handed on to RoleMan.
 */
using LANRAREL.Realm;
using LitJson;
using UnityEngine;
using System.Linq;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class TrackerMan : Bean<TrackerMan>
	{
		public override void OnInit()
		{
			// Trackers stay null until StartTrack or StartLevelUpTrack creates them.
			tracking = false;
		}

		/// <summary>
		/// Listeners run before the level-up check, and IsLevelUp ends the session as a side
		/// effect.
		/// </summary>
		public void BroadCastTrackerStopShowEvent(TrackingType finishType=TrackingType.TRACKING_NONE, bool vibrate=false)
		{
			if (OnTrackerStopAndShow != null)
				OnTrackerStopAndShow(finishType, vibrate);

		    if (IsLevelUp())
		    {
		        // Has no effect here because IsLevelUp already stopped tracking; the flag makes
		        // the second call return early.
		        StopTrack();
		        var roleMan = Bean<RoleMan>.Instance;
		        var levelUpInfo = new RoleLevelUpInfo();
		        levelUpInfo.oldLevel = levelUpTracker.OldLevel;
		        levelUpInfo.newLevel = levelUpTracker.NewLevel;
		        levelUpInfo.oldSpirit = levelUpTracker.OldSpirit;
		        levelUpInfo.newSpirit = levelUpTracker.NewSpirit;
		        levelUpInfo.oldStamina = levelUpTracker.OldStamina;
		        levelUpInfo.newStamina = levelUpTracker.NewStamina;
		        roleMan.RoleLevelUp(levelUpInfo);
            }   
		}

		public void ShowTrackingTipInfo(TrackingType finishType=TrackingType.TRACKING_NONE)
		{
			if (OnTrackingTipInfoShow != null)
				OnTrackingTipInfoShow(finishType);
		}

		public void ShowFarmAwards(List<FarmAwardsData> awards)
		{
			if (OnTrackingFarmAwards != null)
				OnTrackingFarmAwards(awards);
		}

        /// <summary>
        /// Calling this again while tracking is allowed and replaces every tracker's start
        /// snapshot.
        /// </summary>
        public void StartTrack()
        {
            // Set before the trackers start so StopTrack will act on the next call.
            tracking = true;

            if (null == awardsTracker)
                awardsTracker = new AwardsTracker();
            else
                awardsTracker.StartTrack();

            if (null == itemsTracker)
                itemsTracker = new ItemsTracker();
            else
                itemsTracker.StartTrack();

			if (null == heroesTracker)
				heroesTracker = new HeroesTracker();
			else
				heroesTracker.StartTrack();

			if (null == eidolonsTracker)
				eidolonsTracker = new EidolonsTracker();
			else 
				eidolonsTracker.StartTrack();

			if (null == levelUpTracker)
				levelUpTracker = new LevelUpTracker();
			else
				levelUpTracker.StartTrack();

			if (null == titleTracker)
				titleTracker = new TitleTracker();
			else
				titleTracker.StartTrack();
        }

        /// <summary>
        /// Without the guard, each getter's StopTrack would retake the end snapshots and shift the
        /// results.
        /// </summary>
        public void StopTrack()
        {
            if (!tracking)
                return;
            tracking = false;

            if (null != awardsTracker)
                awardsTracker.StopTrack();

			if (null != itemsTracker)
				itemsTracker.StopTrack();

			if (null != heroesTracker)
				heroesTracker.StopTrack();

			if (null != eidolonsTracker)
				eidolonsTracker.StopTrack();

			if (null != levelUpTracker)
				levelUpTracker.StopTrack();

			if (null != titleTracker)
				titleTracker.StopTrack();
        }

	    public void SynSpecificalBonusChanged(int type, int count)
	    {
            // Bonus changes reported outside a session are dropped.
            if (!tracking)
                return;
            if (null != awardsTracker)
                awardsTracker.SynSpecificalBonusChanged(type, count);
        }

		/// <summary>
		/// Does not set tracking, so a level-up tracker started here is only stopped by
		/// StopLevelUpTrack or by a later full session.
		/// </summary>
		public void StartLevelUpTrack()
		{
			if (null == levelUpTracker)
				levelUpTracker = new LevelUpTracker();
			else
				levelUpTracker.StartTrack();
		}

		public void StopLevelUpTrack()
		{
			if (null != levelUpTracker)
				levelUpTracker.StopTrack();
		}

		public void AddHeroToFragment(GHero hero)
		{
			if (null != heroesTracker)
				heroesTracker.AddFragmentHero(hero);
		}


		public void AddFashionHero(GHeroFashion fashion)
		{
			if (null != heroesTracker)
				heroesTracker.AddFashionHero(fashion);
		}

		public bool IsLevelUp()
		{
			// Stopping first makes HasChanged reflect the end state, but it also ends the whole
			// session.
			StopTrack();
			if (null != levelUpTracker)
				return levelUpTracker.HasChanged;
			return false;
		}

		#region interface for Tracking's calling
		/*-----------------------------------------------------------------------------------------*/
		// call StopTrack at the call start
		//航行结算会调用这个方法 
		public struct TrackerItem
		{
			/// <summary>
			/// For TRACKER_INFO value holds the TrackingType as an int, for TRACKER_HERO the hero
			/// config id, and for TRACKER_ALL it keeps the default 0.
			/// </summary>
			public TrackerShowType trackerType;
			public int value;   // 根据trackerType的不同而有不同的含义
		}

		/// <summary>
		/// Order is fixed: an info entry, then one entry per changed hero, then TRACKER_ALL last.
		/// With a non-NONE finish type and two changed heroes the result is INFO, HERO, HERO, ALL;
		/// with TRACKING_NONE it is ALL alone.
		/// </summary>
		public List<TrackerItem> GetChangedTrackerItems(TrackingType trackingFinishType)
		{
			StopTrack();
			List<TrackerItem> items = new List<TrackerItem>();

			if (trackingFinishType != TrackingType.TRACKING_NONE)
			{
				items.Add(new TrackerItem
				{
					trackerType = TrackerShowType.TRACKER_INFO,
					value = (int)trackingFinishType
				});
			}

			if (trackingFinishType != TrackingType.TRACKING_NONE)
			{
				if (heroesTracker != null)
				{
					foreach (var heroUUId in heroesTracker.ChangedHeroIds())
					{
						var heroInfo = Bean<HeroMan>.Instance.GetHeroFromUUID(heroUUId);
						// Heroes whose config id has no ConfHero entry are skipped.
						ConfHero changedHero = Config.Get<ConfHero>(heroInfo.cfgId, true);
						if (changedHero != null)
						{
							items.Add(new TrackerItem
							{
								trackerType = TrackerShowType.TRACKER_HERO,     //HERO
								value = heroInfo.cfgId
							});
						}
					}
				}
			}

			items.Add(new TrackerItem
			{
				trackerType = TrackerShowType.TRACKER_ALL                       // 最后对具体的消耗，奖励，成就等展示
			});

			return items;
		}


        /// <summary>
        /// Awards come first, then titles, then items merged in by id. If awards hold id 1001 with
        /// count 5 and an item 1001 changed by 3, the result has one 1001 entry of count 8 keeping
        /// its award type. The tracker fields are used without null checks, so StartTrack must have
        /// run.
        /// </summary>
        public List<ConfBonus> GetChangedBonuses()
        {
            StopTrack();
            List<ConfBonus> items = new List<ConfBonus>();
            items.AddRange(awardsTracker.ChangedAwardList());
            items.AddRange(titleTracker.ChangedTitleBonusList());


            List<KeyValuePair<DataItem, int>> changedItemIds = itemsTracker.ChangedItemIds().ToList();
            for (int index = 0; index < changedItemIds.Count; ++index)
            {
                // Matching is by bonus_id alone, so an item can merge into an award or title entry
                // with the same id. A match adds the item's own count to the existing entry.
                int forIndex = items.FindIndex(item => item.bonus_id == changedItemIds[index].Key.id);
                if (-1 != forIndex)
                {
                    // ConfBonus is a class, so this updates the object held in the list.
                    items[forIndex].bonus_count += changedItemIds[index].Value;
                }
                else
                {
                    items.Add(new ConfBonus
                    {
                        bonus_id = changedItemIds[index].Key.id,
                        bonus_count = changedItemIds[index].Value,
                        bonus_type = EGoodsType.GOODS_ITEM,
                    });
                }
            }

            return items;
        }

        /// <summary>
        /// Items are merged only among themselves here; titles and awards are appended afterwards
        /// without merging, so the same id can appear twice.
        /// </summary>
        public List<ConfBonus> GetChangedBonusesForTask()
        {
            StopTrack();
            List<ConfBonus> items = new List<ConfBonus>();
            List<KeyValuePair<DataItem, int>> changedItemIds = itemsTracker.ChangedItemIds().ToList();
            for (int index = 0; index < changedItemIds.Count; ++index)
            {
                int forIndex = items.FindIndex(item => item.bonus_id == changedItemIds[index].Key.id);
                if (-1 != forIndex)
                {
                    items[forIndex].bonus_count += changedItemIds[index].Value;
                }
                else
                {
                    items.Add(new ConfBonus
                    {
                        bonus_id = changedItemIds[index].Key.id,
                        bonus_count = changedItemIds[index].Value,
                        bonus_type = EGoodsType.GOODS_ITEM,
                    });
                }
            }

            items.AddRange(titleTracker.ChangedTitleBonusList());

            items.AddRange(awardsTracker.ChangedAwardList());

            return items;
        }
        //航行结算英雄碎片经验的显示
        public List<long> GetChangedHeros()
		{
			// The ids are copied before ClearChanges so the returned list is separate from the
			// tracker's records.
			StopTrack();
			List<long> items = new List<long>();

			items.AddRange(heroesTracker.ChangedHeroIds());

			heroesTracker.ClearChanges();  // 清除记录的heroes

			return items;
		}

		/// <summary>
		/// Unlike the GetChanged methods, this and GetChangedHeroFashions do not call StopTrack and
		/// read the hero tracker as it stands.
		/// </summary>
		public TempList<int> GetFragmentHeros()
		{
			return heroesTracker.GetHadHerosChangeToFragments();
		}

		public List<int> GetChangedHeroFashions()
		{
			return heroesTracker.GetChangedHeroFashions();
		}
		//航行结算神祇数据
		public List<long> GetChangedEidolons()
		{
			StopTrack();
			List<long> items = new List<long>();

			items.AddRange(eidolonsTracker.ChangedEidolonIds());

			eidolonsTracker.ClearChanges();  // 清除记录的eidolon

			return items;
		}
		/*-----------------------------------------------------------------------------------------*/
		#endregion


		// my encapsulation
		AwardsTracker awardsTracker = null;  // 经验奖励 等级奖励 排行榜奖励 航行结算奖励
        LevelUpTracker levelUpTracker = null; //冒险升级奖励 体力 灵魂石
		ItemsTracker itemsTracker = null; // 道具，消耗品的奖励
		HeroesTracker heroesTracker = null; // 英雄碎片及英雄
		EidolonsTracker eidolonsTracker = null; // 神祇
		TitleTracker titleTracker = null; // 头衔
		private bool tracking;

		// delegation  Tracking委托
        public FFAction<TrackingType, bool> OnTrackerStopAndShow = null;
		public FFAction<TrackingType> OnTrackingTipInfoShow = null;
		public FFAction<List<FarmAwardsData>> OnTrackingFarmAwards = null;
	}
}
