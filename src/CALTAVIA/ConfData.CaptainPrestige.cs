using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 军师声望
    /// </summary>
    [Serializable]
    [XmlType("prestige")]
    public class ConfPrestige
    {
        /// <summary>
        /// 军师声望ID
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 所需声望
        /// </summary>
        public int point;
        /// <summary>
        /// 升级所需消耗
        /// </summary>
        public ConfCost[] upgrade_costs;
        /// <summary>
        /// 属性列表
        /// </summary>
        public ConfCommonAttrSetPack[] attr_sets;
    }
}
