/*
 * Builds the VIP gift page, which has three tabs: daily, weekly and level gifts. Each tab handler
 * marks its tab as selected and fills awardList with VipAward entries, one per VIP level. curPage
 * records the open tab so that OnRefresh can rebuild the same list later. After the daily or
 * weekly list is built, the gift-state bits from VIPMan drive the two tab hints and the
 * OnRefreshGiftHint callback that the parent window listens to.
 */
using UnityEngine;
using CALTAVIA.Unity;
using System.Collections.Generic;

namespace CALTAVIA.Game
{
    public class GUIVipGiftMain : GUIView
    {
        /// <summary>
        /// The numbers match Daily, Weekly and Level in GUIVIPMain.VIPAwardType, which also holds
        /// the Privilege value 0 that this enum leaves out.
        /// </summary>
        public enum AwardType
        {
            //0.特权  1.日礼包  2.周礼包 3.等级礼包
            Daily = 1,
            Weekly = 2,
            Level = 3
        }

        /// <summary>
        /// OnRefresh reads this to pick which list to rebuild; it starts at Daily and OnShow sets
        /// it back to Daily.
        /// </summary>
        AwardType curPage = AwardType.Daily;
        
        public Collider dailyAwardBtn;
        public GameObject dailyAwardSelect;

        public Collider weeklyAwardBtn;
        public GameObject weeklyAwardSelect;

        public Collider levelAwardBtn;
        public GameObject levelAwardSelect;


        public UIList awardList;
        /// <summary>
        /// Called with true when any bit of the VIP gift state is set; GUIVIPMain adds its handler
        /// while the window is shown.
        /// </summary>
        public FFAction<bool> OnRefreshGiftHint = null;
        public GameObject daily_hint;
        public GameObject weekly_hint;

        public void OnInit()
        {
            InitUIEvent();
        }

        void InitUIEvent()
        {
            // Clicking a tab passes scroll = true to its handler.
            dailyAwardBtn.OnClick(() => OnShowDailyAwards(true));
            weeklyAwardBtn.OnClick(() => OnShowWeeklyAwards(true));
            levelAwardBtn.OnClick(() => OnShowLevelAwards(true));
        }
        

        void OnShowDailyAwards(bool scroll)
        {
            curPage = AwardType.Daily;
            dailyAwardSelect.SetActiveEx(true);
            weeklyAwardSelect.SetActiveEx(false);
            levelAwardSelect.SetActiveEx(false);
            var dataList = new List<VipAward>();
            // Example: at VIP 3 (not max), if CanShowDailyGift is true only for level 1, the list
            // is levels 1, 3, 4. At VIP 0 the loop is skipped and the list is 0 and 1.
            int curLevel = Bean<VIPMan>.Instance.GetVIPLevel();
            for (int i = 0; i < curLevel; i++)
            {
                       if (Bean<VIPMan>.Instance.CanShowDailyGift(i))
                    dataList.Add(GetDailyGiftsData(i));

            }
                    // The player's current level is always listed, whether or not CanShowDailyGift
                    // allows it.
                    dataList.Add(GetDailyGiftsData(curLevel));
            if(!Bean<VIPMan>.Instance.IsMaxVIPLevel(curLevel))
            {
                dataList.Add(GetDailyGiftsData(curLevel+1));
            }

            awardList.SetData(new ListProvider(dataList), scroll);
            
            OnRefreshHint();
        }

        void OnShowWeeklyAwards(bool scroll)
        {   
            // This runs each time the weekly list is built, including rebuilds from OnRefresh, so
            // the flag and the stored time are updated on every rebuild.
            Bean<VIPMan>.Instance.WeeklyGift = true;
            Bean<SettingsMan>.Instance.LastVipWeeklyGiftTime = Bean<TimeMan>.Instance.Now;
            curPage = AwardType.Weekly;
            dailyAwardSelect.SetActiveEx(false);
            weeklyAwardSelect.SetActiveEx(true);
            levelAwardSelect.SetActiveEx(false);
            var dataList = new List<VipAward>();
            int curLevel = Bean<VIPMan>.Instance.GetVIPLevel();
            // Unlike the daily tab, every level from 0 up to the current one is listed with no
            // filter. Example: VIP 2, not max, gives 0, 1, 2, 3.
            for (int i = 0; i <= curLevel; i++)
            {
                    dataList.Add(GetWeeklyGiftsData(i));

            }
            if (!Bean<VIPMan>.Instance.IsMaxVIPLevel(curLevel))
            {
                dataList.Add(GetWeeklyGiftsData(curLevel + 1));
            }

            awardList.SetData(new ListProvider(dataList), scroll);

            OnRefreshHint();
        }

        void OnRefreshHint()
        {
            // Bit 0 drives the daily hint and bit 1 the weekly hint. Example: state 2 turns the
            // daily hint off, the weekly hint on, and passes true to the callback.
            byte state = Bean<VIPMan>.Instance.GetVipGiftState();
            daily_hint.SetActiveEx(((state & (1 << 0)) > 0));
            weekly_hint.SetActiveEx(((state >> 1 & 1) > 0));

            if (OnRefreshGiftHint != null)
                OnRefreshGiftHint(state != 0);
        }

        void OnShowLevelAwards(bool scroll)
        {
           
            curPage = AwardType.Level;
            dailyAwardSelect.SetActiveEx(false);
            weeklyAwardSelect.SetActiveEx(false);
            levelAwardSelect.SetActiveEx(true);
            var dataList = new List<VipAward>();;
            // Lists every level from 0 to the configured maximum, whatever the player's level.
            // This tab does not refresh the hints.
            int curLevel = Bean<VIPMan>.Instance.GetVipMaxLevel();
            for (int i = 0; i <= curLevel; i++)
            {
                dataList.Add(GetLevelGiftsData(i));
            }

            awardList.SetData(new ListProvider(dataList), scroll);
        }

        public void OnShow()
        {
            
            // Only resets the tab; the list itself is rebuilt on the next OnRefresh.
            curPage = AwardType.Daily;
        }


        public void OnHide()
        { }

        /// <summary>
        /// GUIVIPMain passes false when the refresh comes from an award event, so the list keeps
        /// its scroll position.
        /// </summary>
        public void OnRefresh(bool scroll = true)
        {
            if (curPage == AwardType.Daily)
                OnShowDailyAwards(scroll);
            else if (curPage == AwardType.Weekly)
                OnShowWeeklyAwards(scroll);
            else if (curPage == AwardType.Level)
                OnShowLevelAwards(scroll);
        }


        #region private
        private VipAward GetDailyGiftsData(int level)
        {
            var item = new VipAward();
            item.level = level;
            item.type = AwardType.Daily;

            return item;
        }

        private VipAward GetWeeklyGiftsData(int level)
        {
            var item = new VipAward();
            item.level = level;
            item.type = AwardType.Weekly;

            return item;
        }

        private VipAward GetLevelGiftsData(int level)
        {
            var item = new VipAward();
            item.level = level;
            item.type = AwardType.Level;

            return item;
        }

        /// <summary>
        /// Item data for awardList: the level and tab that one list row shows.
        /// </summary>
        public class VipAward
        {
            public int level;
            public AwardType type;
        }
        #endregion
    }
}
