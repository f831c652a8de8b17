/*
 * Serialized stock news control row: an ID-tagged id, a time, a weigth value and StockNewsCount
 * entries. Each entry gives a count for one ConfStockNews.NewsType.
 */
using System;


namespace CALTAVIA
{
    [LuaConf(false)]
    [Serializable, System.Xml.Serialization.XmlType("stocknewscontroll")]
    public class ConfStockNewsControll
    {
        [ID]
        public int id;
        public int time;
        public int weigth;
        public StockNewsCount[] stocknewscounts;

        [LuaConf(false)]
        [Serializable, System.Xml.Serialization.XmlType("stocknewscount")]
        public class StockNewsCount
        {
            public ConfStockNews.NewsType news_type;
            public int count;
        }
    }
}
