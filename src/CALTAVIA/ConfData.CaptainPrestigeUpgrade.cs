using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 每级声望信息
    /// </summary>
    [Serializable]
    [XmlType("prestigelevelinfo")]
    public class ConfPrestigeLevelInfo
    {
        /// <summary>
        /// 等级
        /// </summary>
        public int level;
        /// <summary>
        /// 声望点
        /// </summary>
        public int point;
        /// <summary>
        /// Name
        /// </summary>
        [Locale]
        public string name;
        /// <summary>
        /// 描述
        /// </summary>
        [Locale]
        public string desc;
        /// <summary>
        /// 升级及激活所需消耗
        /// </summary>
        public ConfCost[] costs;
        /// <summary>
        /// 属性
        /// </summary>
        public ConfCommonAttrSetPack[] attr_sets;
        /// <summary>
        /// 激活时获得的被动技能列表
        /// </summary>
        [RefID(dict = typeof(ConfSkill)), Optional]
        public int[] passive_skill_ids;
    }

    /// <summary>
    /// 军师声望升级（列表）
    /// </summary>
    [Serializable]
    [XmlType("prestigeupgrade")]
    public class ConfPrestigeUpgrade
    {
        /// <summary>
        /// 与warrior_level相同
        /// </summary>
        [ID]
        public int id;
        /// <summary>
        /// 各级信息
        /// </summary>
        public ConfPrestigeLevelInfo[] level_infos;
    }
}
