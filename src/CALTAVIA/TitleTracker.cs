/*
 * Records which titles a player has obtained at two points in time and reports the ones gained in
 * between as bonus entries. StartTrack snapshots the obtained title ids, StopTrack takes a second
 * snapshot, and RefreshChanged compares the two. ChangedTitleBonusList turns each newly gained
 * title into a one-count bonus. Titles lost between the two snapshots are not reported.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CALTAVIA
{
	public class TitleTracker
	{
		private bool tracking;
		/// <summary>
		/// Obtained title ids at start; StopTrack leaves this untouched, so repeated stops compare
		/// against the same baseline.
		/// </summary>
		private List<int> oldTitleIds = new List<int>();
		private List<int> newTitleIds = new List<int>();
		/// <summary>
		/// Ids in newTitleIds but not oldTitleIds, e.g. old {3,5} and new {3,5,8} give {8}.
		/// </summary>
		private List<int> changedTitleIds = new List<int>();

		/// <summary>
		/// Construction starts a tracking window immediately.
		/// </summary>
		public TitleTracker()
		{
			StartTrack();
		}

		public void StartTrack()
		{
			tracking = true;
			oldTitleIds.Clear();
			var allTitleList = Singleton<DataRun>.Instance.titles.AllTitleList;
			foreach (var item in allTitleList)
			{
				if (item.ObtainStatus == TitleStatus.TITLE_OBTAINED)
					oldTitleIds.Add(item.TitleId);
			}
		}

		public void StopTrack()
		{
			tracking = false;
			newTitleIds.Clear();
			changedTitleIds.Clear();
			var allTitleList = Singleton<DataRun>.Instance.titles.AllTitleList;
			foreach (var item in allTitleList)
			{
				if (item.ObtainStatus == TitleStatus.TITLE_OBTAINED)
					newTitleIds.Add(item.TitleId);
			}
			RefreshChanged();
		}

		public void Dispose()
		{
			StopTrack();
		}

		private void RefreshChanged()
		{
			foreach (var id in newTitleIds)
			{
				if (!oldTitleIds.Contains(id))
				{
					changedTitleIds.Add(id);
				}
			}
		}

		/// <summary>
		/// Returns the live list, which the next StopTrack clears and refills.
		/// </summary>
		public List<int> ChangedTitleIds()
		{
			return changedTitleIds;
		}

        /// <summary>
        /// Being an iterator, this runs nothing until enumerated; the pending StopTrack happens on
        /// first MoveNext, not at the call.
        /// </summary>
        public IEnumerable<ConfBonus> ChangedTitleBonusList()
        {
            if (tracking)
                StopTrack();
            for (int index = 0; index < this.ChangedTitleIds().Count; ++index)
            {
                int titleid = this.ChangedTitleIds()[index];
                yield return this.CreateBonusItem(EGoodsType.GOODS_TITLE, titleid, 0, 1);
            }
        }

        private ConfBonus CreateBonusItem(EGoodsType bonusType, int id, int oldValue, int newValue)
        {
            ConfBonus confBonus = new ConfBonus();
            confBonus.bonus_type = bonusType;
            confBonus.bonus_id = id;
            // With 0 and 1 passed in, every title bonus has count 1.
            confBonus.bonus_count = newValue - oldValue;
            return confBonus;
        }
	}
}
