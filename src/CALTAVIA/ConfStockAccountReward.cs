/*
 * Stock account reward keyed by id: a total fund amount and the bonuses paired with it.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("stockaccountreward")]
    [LuaConf(false)]
    public class ConfStockAccountReward
    {
        [ID]
        public int id;

        public int total_fund;

        public ConfBonus[] bonuses;
    }
}
