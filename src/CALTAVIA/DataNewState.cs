/*
 * Keeps the "new" markers the player has not yet dismissed, as one list of uuids or ids per kind
 * of object plus timed item entries. It is stored inside the local save, so the markers survive
 * restarts. Callers set a marker when an object appears and clear it once the player has seen it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANRAREL;

namespace CALTAVIA
{
    [Serializable]
    public class DataNewState
    {
        [Serializable]
        public class ItemNewState : IComparable
        {
            public long getTime;
            public int itemId;
            /// <summary>
            /// Orders entries by getTime, so a sorted list runs oldest first. Any other kind of
            /// object compares as smaller, giving 1.
            /// </summary>
            public int CompareTo(object other)
            {
                if (other is ItemNewState) return getTime.CompareTo((other as ItemNewState).getTime);
                return 1;
            }
        }
        public List<long> gemIsNew = new List<long>();
        public List<long> heroIsNew = new List<long>();
        public List<long> activityIsNew = new List<long>();
        // Activity的变更会导致红点的刷新， ActivityData的变更只会导致Activity数据本身得到更新。
        public List<long> activityDataIsNew = new List<long>();
        /// <summary>
        /// 处理新活动图标闪烁的
        /// </summary>
        public List<long> activityShowIsNew = new List<long>();
        public List<long> petIsNew = new List<long>();
        public bool IsHeroNew(long heroUuid)
        {
            return heroIsNew.Contains(heroUuid);
        }

        public void ClearHeroNew(long heroUuid)
        {
            heroIsNew.Remove(heroUuid);
        }

        /// <summary>
        /// Adds without checking for an existing entry. Calling it twice stores the uuid twice, and
        /// ClearHeroNew then removes only one copy, so IsHeroNew stays true; gems behave the same
        /// way.
        /// </summary>
        public void SetHeroNew(long heroUuid)
        {
            heroIsNew.Add(heroUuid);
        }

        public bool IsGemNew(long gemUuid)
        {
            return gemIsNew.Contains(gemUuid);
        }

        public void ClearGemNew(long gemUuid)
        {
            gemIsNew.Remove(gemUuid);
        }
        public List<int> titleIsNew = new List<int>();

        public void SetGemNew(long gemUuid)
        {
            gemIsNew.Add(gemUuid);
        }

        public bool IsTitleNew(int titleId)
        {
            // The list can be null after loading, because binary deserialization does not run
            // field initializers. It is rebuilt here, and ClearTitleNew and SetTitleNew rely on
            // going through this call first.
            if (titleIsNew == null) titleIsNew = new List<int>();
            return titleIsNew.Contains(titleId);
        }

        public void ClearAllTitlesNew()
        {
            if (titleIsNew != null) titleIsNew.Clear();
        }

        public void ClearTitleNew(int titleId)
        {
            if (IsTitleNew(titleId)) titleIsNew.Remove(titleId);
        }

        public void SetTitleNew(int titleId)
        {
            // Unlike the hero and gem lists, a title id is stored at most once.
            if (!IsTitleNew(titleId)) titleIsNew.Add(titleId);
        }

        public List<ItemNewState> itemNewState = new List<ItemNewState>();
    }

}
