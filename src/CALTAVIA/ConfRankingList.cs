/*
 * Top-level rankinglist settings: a returned list size, a total rank count, an expiry in seconds,
 * a required level, and two ConfRankingListItem arrays, one plain and one world.
 */
using System;
using UnityEngine;
using LuaInterface;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("rankinglist")]
    public class ConfRankingList
    {
        public int return_list_num;
        public int total_rank_num;
        public int expire_time_seconds;
        public int require_level;
        public ConfRankingListItem[] rankingListItems;
        public ConfRankingListItem[] worldRankingListItems;//跨服

    }
}
