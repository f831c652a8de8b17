/*
 * Serialized ranking sub-item keyed by its RankingType. It holds a localized description, show and
 * rank counts, optional localized inner and outer field name arrays, an optional tip text and a
 * cross-server flag.
 */
using System;
using UnityEngine;
using LuaInterface;

namespace CALTAVIA
{
    [Serializable]
    [System.Xml.Serialization.XmlType("rankingsubitem")]
    public class ConfRankingListSubItem
    {
        [ID]
        public RankingType type;
        [Locale]
        public string desc;
        public int showCount;
        public int rankCount;
        [Locale, Optional]
        public string[] innerFieldNames;
        [Locale, Optional]
        public string[] outerFieldNames;
        [Optional]
        public string tipDesc;
        public bool isCrossServer;
    }
}
