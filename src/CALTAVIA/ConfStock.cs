/*
 * Stock entry keyed by id: optional open conditions, a name, stock type ids, rise and fall ratio
 * bounds, peak and valley values with their percentages, and an original price.
 */
using System;
using System.Xml.Serialization;
using CALTAVIA;
namespace CALTAVIA
{
    [Serializable]
    [XmlType("stock")]
    [LuaConf(false)]
    public class ConfStock
    {
        [ID]
        public int id;

        [Optional]
        public ConfAccess.ConfCondition open_conditions;

        public string name;


        public int[] stock_types;

        public float max_rise_ratio;

        public float min_fall_ratio;

        public float rise_peak_value;

        public float fall_off_percent;

        public float fall_valley_value;

        public float rise_up_percent;

        public int original_price;

    }
}
