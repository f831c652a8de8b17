/*
 * Holds one dictionary, created empty, that maps an int key to lists of GVipAward entries.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class DataVIPRun
    {
        /// <summary>
        /// vip彩蛋数据，key为vip等级，value为边框item数据
        /// </summary>
        public Dictionary<int, List<LANRAREL.Realm.GVipAward>> vip_bonuses = new Dictionary<int, List<LANRAREL.Realm.GVipAward>>();
    }
}
