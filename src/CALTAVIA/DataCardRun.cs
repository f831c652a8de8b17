/*
 * Holds the card exchange history, the player's own shelf and the shelves of friends. A shelf is a
 * fixed-length list of shelve_card_count slots, each holding a card pack id or 0 when empty.
 * Incoming dictionaries map a slot index to a pack id, and SetListData rewrites every slot,
 * zeroing the ones not in the dictionary. ToDataHistoryInfo rebuilds the history from server
 * records, reusing existing entries, and marks which entries begin a new day.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using LANRAREL.Realm;

namespace CALTAVIA
{
    public class DataCardRun
    {
        /// <summary>
        /// 卡牌交换记录
        /// </summary>
        public List<DataHistoryInfo> HistoryInfos
        { get { return historyInfos; } }
        private readonly List<DataHistoryInfo> historyInfos = new List<DataHistoryInfo>();

        /// <summary>
        /// 陈列数据 卡包id 未陈列则为0
        /// </summary>
        private List<int> cardShelvedData = null;
        /// <summary>
        /// Created on first access with every slot 0, sized from shelve_card_count as it stands at
        /// that moment.
        /// </summary>
        public List<int> CardShelvedData
        {
            get
            {
                if (cardShelvedData == null)
                {
                    cardShelvedData = new List<int>(Config.cardconst.shelve_card_count);
                    for (int i = 0; i < Config.cardconst.shelve_card_count; i++)
                    {
                        cardShelvedData.Add(0);
                    }
                }
                return cardShelvedData;
            }
        }

        /// <summary>
        /// 交换记录数据转换
        /// </summary>
        /// <param name="recordInfos"></param>
        public void ToDataHistoryInfo(List<GCardHistoryInfo> recordInfos)
        {
            // Trims the list down to the incoming count first, so each remaining entry is then
            // overwritten in place and only extra records are appended; an empty input leaves the
            // history empty.
            if (historyInfos.Count > recordInfos.Count)
            {
                historyInfos.RemoveRange(recordInfos.Count, historyInfos.Count - recordInfos.Count);
            }
            if(recordInfos.Count > 0)
            {
                // Sorts the caller's list in place, newest first, because the comparison result is
                // negated.
                recordInfos.Sort((a, b) =>
                {
                    return -a.time.CompareTo(b.time);
                });

                for (int i = 0; i < recordInfos.Count; i++)
                {
                    GCardHistoryInfo temp = recordInfos[i];
                    if(i < historyInfos.Count)
                    {
                        DataHistoryInfo dataInfo = historyInfos[i];
                        // Integer division by 1000 truncates; for example, 12345 is stored as 12.
                        dataInfo.time = temp.time / 1000;
                        dataInfo.roleName = temp.roleName;
                        dataInfo.serverId = temp.serverId;
                        dataInfo.lostCardId = temp.lostCardId;
                        dataInfo.receivedCardId = temp.receivedCardId;
                    }
                    else
                    {
                        DataHistoryInfo info = new DataHistoryInfo()
                        {
                            time = temp.time / 1000,
                            roleName = temp.roleName,
                            serverId = temp.serverId,
                            lostCardId = temp.lostCardId,
                            receivedCardId = temp.receivedCardId
                        };
                        historyInfos.Add(info);
                    }
                }

                // The first (newest) entry always shows its time. Each later entry shows it only
                // when its day start differs from the previous entry's, so the time appears once
                // per day group.
                for (int i = 0; i < historyInfos.Count; i++)
                {
                    if (i == 0)
                    {
                        historyInfos[i].showTime = true;
                    }
                    else
                    {
                        historyInfos[i].showTime = !(Bean<TimeMan>.Instance.BeginningOfDay(historyInfos[i - 1].time) == Bean<TimeMan>.Instance.BeginningOfDay(historyInfos[i].time));
                    }
                }
            }
        }

        /// <summary>
        /// Drops all stored friend shelves before storing the new ones, so friends missing from the
        /// list lose their data. The key is built from each record's role id and server id.
        /// </summary>
        public void SetFriendsCardData(List<GCardInfo> list)
        {
            friendCardData.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                SetFriendCardData(NetDataUtil.ToPlayerId(list[i].roleId, list[i].serverId), list[i].infoMap);
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes by the caller alter the stored shelf; an
        /// unknown player gives null.
        /// </summary>
        public List<int> GetFriendCardData (PlayerId playerId)
        {
            if(friendCardData.ContainsKey(playerId))
            {
                return friendCardData[playerId];
            }
            return null;
        }

        private readonly Dictionary<PlayerId, List<int>> friendCardData = new Dictionary<PlayerId, List<int>>();

        /// <summary>
        /// 玩家展示数据
        /// </summary>
        /// <param name="data"></param>
        public void SetFriendCardData(PlayerId playerId, Dictionary<int, int> data)
        {
            // 有数据更新 无数据添加
            if (friendCardData.ContainsKey(playerId))
            {
                // Existing lists are updated in place. New lists are sized from shelve_card_count,
                // just like the player's own shelf.
                List<int> list = friendCardData[playerId];
                SetListData(list, data);
            }
            else
            {
                List<int> list = new List<int>();
                for (int i = 0; i < Config.cardconst.shelve_card_count; i++)
                {
                    list.Add(0);
                }
                SetListData(list, data);
                friendCardData[playerId] = list;
            }
        }

        public void SetShelvedData(Dictionary<int, int> data)
        {
            SetListData(CardShelvedData, data);
        }

        /// <summary>
        /// Empties a single slot; positions outside the shelf are ignored.
        /// </summary>
        public void SetShelvedData(int positon)
        {
            if (positon >= 0 && positon < CardShelvedData.Count)
            {
                CardShelvedData[positon] = 0;
            }
        }

        /// <summary>
        /// The list length never changes: keys outside the slot range are ignored, and null data
        /// zeroes every slot. For example, three slots with data {1: 505} become [0, 505, 0].
        /// </summary>
        private void SetListData(List<int> list, Dictionary<int, int> data)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if ((data != null) && data.ContainsKey(i))
                {
                    list[i] = data[i];
                }
                else
                {
                    list[i] = 0;
                }
            }
        }
    }

    /// <summary>
    /// The IRemoteName members are implemented explicitly, so the name and server id are reached
    /// through the interface only as Name and ServerId.
    /// </summary>
    public class DataHistoryInfo : IRemoteName
    {
        public long time;
        public string roleName;
        public int serverId;
        public int lostCardId;
        public int receivedCardId;
        /// <summary>
        /// 是否展示时间
        /// </summary>
        public bool showTime;

        string IRemoteName.Name
        {
            get
            {
                return roleName;
            }
        }

        int IRemoteName.ServerId
        {
            get
            {
                return serverId;
            }
        }
    }
}
