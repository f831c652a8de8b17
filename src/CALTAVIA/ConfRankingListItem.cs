/*
 * Serialized ranking entry with a localized description and RankingType values. These values match
 * the type field that ConfRankingListSubItem uses as its ID.
 */
using System;
using UnityEngine;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("rankingitem")]
    public class ConfRankingListItem
    {
        [Locale]
        public string desc;
        [RefID(dict = typeof(ConfRankingListSubItem))]
        public RankingType[] subItems;
    }
}
