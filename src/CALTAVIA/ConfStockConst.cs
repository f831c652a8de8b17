/*
 * Serialized stock constants: begin and end day-of-week values with SerializableTimeSpan times, a
 * refresh interval in seconds, and a fund shop item id whose RefID names ConfShopHideItems. It
 * also holds min and max float ratios, an int array and a mail id.
 */
using System;


namespace CALTAVIA
{
    [LuaConf(false)]
    [Serializable, System.Xml.Serialization.XmlType("stockconst")]
    public class ConfStockConst
    {
        public int begin_day_of_week;
        public SerializableTimeSpan begin_time;

        public int end_day_of_week;
        public SerializableTimeSpan end_time;

        public int refresh_interval_seconds;
        [RefID(dict = typeof(ConfShopHideItems))]
        public int buy_fund_shopitem_id;

        public float stock_detail_org_min_ratio;
        public float stock_detail_org_max_ratio;
        //可购买基金开启成就所需的vip等级
        public int[] achieve_depened_on_vip;
        public int mail_id;
    }
}
