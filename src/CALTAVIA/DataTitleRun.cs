/*
 * Keeps one DataTitle per configured title id, built by InitTitles from the full title config, and
 * folds server title records into those entries. SetAllServerTitles resets every title and then
 * applies a full list. The other refresh methods apply a partial list or a single award without
 * resetting anything. The equipped title is the entry whose server record is flagged as used, and
 * ShowedTitleID holds the globally shown title. Counts of unlocked titles, and of obtained titles
 * still marked new in local settings, are derived from the same dictionary.
 */
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataTitleRun
    {
        /// <summary>
        /// Keyed by title id. Server updates for ids missing here are ignored, so InitTitles must
        /// fill the dictionary before server data is applied.
        /// </summary>
        private Dictionary<int, DataTitle> allTitles = new Dictionary<int, DataTitle>();
        public DataTitle EquipedTitleData;//当前称号及过期时间
        public int ShowedTitleID = 0;
        public IEnumerable<DataTitle> AllTitleList { get { return allTitles.Values; } }

        public void InitTitles()
        {
            // Existing entries are discarded, so all obtained state is lost. The object
            // EquipedTitleData points to also stops being in the dictionary.
            allTitles.Clear();
            using (var iter = Config.ReadFullDict<ConfTitle>().Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    allTitles[iter.Current.id] = new DataTitle(iter.Current.id);
                }
            }
        }

        public void ResetTitles()
        {
            // Only ObtainStatus is reset. uuid, Permanent and ExpireTime stay until RefreshContent
            // overwrites them.
            using (var iter = allTitles.Values.GetEnumerator())
            {
                while (iter.MoveNext())
                {
                    iter.Current.Reset();
                }
            }
        }

        public void ResetTitleGlobalVisible(int visibleTitleId)
        {
            ShowedTitleID = visibleTitleId;
        }

        public void ManualClearEquipedTitle()//清除已经使用的称号
        {
            if (null != EquipedTitleData)
            {
                // This indexes without a key check, so EquipedTitleData's id must be in allTitles.
                // The title's expiry is re-checked before it is unequipped.
                allTitles[EquipedTitleData.TitleId].UpdateStatus(Bean<TimeMan>.Instance.Now);
                EquipedTitleData = null;
            }
        }

        public void ManualClearShowedTitle()//清除全局展示的称号
        {
            // An id of 0 or below means no title is shown.
            if (ShowedTitleID > 0)
            {
                // Ids missing from allTitles are skipped.
                if (allTitles.ContainsKey(ShowedTitleID))
                    allTitles[ShowedTitleID].UpdateStatus(Bean<TimeMan>.Instance.Now);
                // The id is cleared even when it has no entry in allTitles.
                ShowedTitleID = 0;
            }
        }

        public void ManualRefreshExpiredTitle(int titleId)
        {
            if (allTitles.ContainsKey(titleId))
                allTitles[titleId].UpdateStatus(Bean<TimeMan>.Instance.Now);
        }

        public void SetAllServerTitles(List<GTitle> titles, bool trySetRedPoint = false)
        {
            // Every title drops to unobtained first, so titles absent from the server list end up
            // unobtained.
            ResetTitles();
            if (null != titles)
            {
                var nowTime = Bean<TimeMan>.Instance.Now;
                // The equipped title is cleared only when a list arrives. A null list still resets
                // all statuses but keeps the previous equipped title.
                EquipedTitleData = null;
                int titleCount = titles.Count;
                for (int titleIndex = 0; titleIndex < titleCount; titleIndex++)
                {
                    var curTitle = titles[titleIndex];
                    UpdateTitleContent(curTitle, nowTime);
                    // If several records are flagged as used, the last one in list order becomes
                    // the equipped title.
                    if (null != curTitle && curTitle.isUsed && allTitles.ContainsKey(curTitle.titleId))
                    {
                        EquipedTitleData = allTitles[curTitle.titleId];
                    }
                }
            }
        }

        public void RefreshSomeTitlesForGCostOrBonusResult(List<GTitle> titles)
        {
            // Unlike SetAllServerTitles, nothing is reset here. Titles not in the list keep their
            // state, and the equipped title changes only when a listed record is flagged as used.
            if (null != titles)
            {
                var nowTime = Bean<TimeMan>.Instance.Now;
                int titleCount = titles.Count;
                for (int titleIndex = 0; titleIndex < titleCount; titleIndex++)
                {
                    var curTitle = titles[titleIndex];
                    UpdateTitleContent(curTitle, nowTime);
                    if (null != curTitle && curTitle.isUsed && allTitles.ContainsKey(curTitle.titleId))
                    {
                        EquipedTitleData = allTitles[curTitle.titleId];
                    }
                }
            }
        }

        public void RefreshTitleForAwardNotify(GTitle title)
        {
            if (null != title)
            {
                var nowTime = Bean<TimeMan>.Instance.Now;

                UpdateTitleContent(title, nowTime);
                if (null != title && title.isUsed && allTitles.ContainsKey(title.titleId))
                {
                    EquipedTitleData = allTitles[title.titleId];
                }
            }
        }

        public DataTitle GetDataTitle(int titleId)
        {
            if (allTitles.ContainsKey(titleId))
                return allTitles[titleId];
            else
                return null;
        }

        public void UpdateTitleContent(GTitle title, long nowTime)
        {
            if (null != title && allTitles.ContainsKey(title.titleId))
            {
                // title.id becomes the DataTitle's uuid, and titleEndTime becomes its ExpireTime.
                allTitles[title.titleId].RefreshContent(title.id, title.isPermanent, title.titleEndTime, nowTime);
            }
        }

        public int UnlockedTitleCount
        {
            get
            {
                // Obtained and expired titles are both counted, because only unobtained ones are
                // excluded.
                var ret = 0;
                using (var iter = allTitles.Values.GetEnumerator())
                {
                    while (iter.MoveNext())
                    {
                        if (TitleStatus.TITLE_UNOBTAINED != iter.Current.ObtainStatus)
                            ret++;
                    }
                }
                return ret;
            }
        }

        public void SetData(DataTitleRun income)
        {
            // The dictionary is shared with income, so Clear or InitTitles on either instance
            // changes both.
            allTitles = income.allTitles;
            EquipedTitleData = income.EquipedTitleData;
            ShowedTitleID = income.ShowedTitleID;
        }

        public void Clear()
        {
            // EquipedTitleData and ShowedTitleID are left as they are.
            allTitles.Clear();
        }

        public int NumOfNewIndicator()
        {
            int ret = 0;
            // Returns 0 when no local save data is loaded.
            if (null != Bean<SettingsMan>.Instance.dataSaveLocal)
            {
                using (var iter = allTitles.Values.GetEnumerator())
                {
                    while (iter.MoveNext())
                    {
                        // Expired titles are not counted, even when they are still flagged as new.
                        if (iter.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED && Bean<SettingsMan>.Instance.dataSaveLocal.newState.IsTitleNew(iter.Current.TitleId))
                        {
                            ret += 1;
                        }
                    }
                }
            }
            return ret;
        }

        public int NumOfTitleTabNewIndicator(int tabId)
        {
            int ret = 0;
            if (null != Bean<SettingsMan>.Instance.dataSaveLocal)
            {
                using (var iter = allTitles.Values.GetEnumerator())
                {
                    while (iter.MoveNext())
                    {
                        // A tabId below 1 counts all tabs. Example: tabId 3 counts only new
                        // obtained titles whose config tab_id is 3. Titles without a config have
                        // TabId 0, so they count only when tabId is below 1.
                        if ((tabId < 1 || tabId == iter.Current.TabId) && iter.Current.ObtainStatus == TitleStatus.TITLE_OBTAINED && Bean<SettingsMan>.Instance.dataSaveLocal.newState.IsTitleNew(iter.Current.TitleId))
                        {
                            ret += 1;
                        }
                    }
                }
            }
            return ret;
        }

    }
}
