using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 时间段
    /// </summary>
    [Serializable]
    [XmlType("timeperiod")]
    public class ConfTimePeriod
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime begin_time;
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime end_time;
    }
}
