/*
 * Serialized stock news entry: an ID-tagged id, text, a NewsType category, integer ratio, weight
 * and time values, and optional NewsInfluence rows. Each NewsInfluence row pairs a stock type
 * number with a float influence value.
 */
using System;


namespace CALTAVIA
{
    [LuaConf(false)]
    [Serializable, System.Xml.Serialization.XmlType("stocknews")]
    public class ConfStockNews
    {
        [ID]
        public int id;
        public string text;
        public NewsType type;
        public int non_repetitive_ratio;
        public int type_weight;
        public int influenced_time;

        [Optional]
        public NewsInfluence[] newsinfluences;

        /// <summary>
        /// XmlSerializer reads and writes enum values by member name, so renaming any of these four
        /// members changes the text the data must contain.
        /// </summary>
        public enum NewsType
        {
            TodayNews,
            Normal,
            Important,
            TrivialTip,

        }
        [LuaConf(false)]
        [Serializable, System.Xml.Serialization.XmlType("newsinfluence")]
        public class NewsInfluence
        {
            public int influent_stock_type;
            public float influent_value;
        }
    }
}
