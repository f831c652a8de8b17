using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 軍師进阶配置
    /// </summary>
    [Serializable]
    [XmlType("captainupgrade")]
    public class ConfCaptainUpgrade
    {
        /// <summary>
        /// 军师进阶id, 即主将对应的 Role Id
        /// </summary>
		[ID]
        public int id;
        /// <summary>
        /// 预制体
        /// </summary>
		public string perfab;
        /// <summary>
        /// 进阶信息,一行一个 string
        /// </summary>
		[Locale]
        public string[] infos;
        /// <summary>
        /// 未激活的进阶信息,一行一个 string
        /// </summary>
        [Locale]
		public string[] ungot_infos;
        /// <summary>
        /// 对话信息
        /// </summary>
        [Locale]
		public string[] talks;
        /// <summary>
        /// 特殊对话信息,需要有对应，特殊对话条件的
        /// </summary>
        [Locale]
		public string[] special_talks;
        /// <summary>
        /// 基础声望,算新进阶开出来的格子送声望
        /// </summary>
		public int base_prestige;
        /// <summary>
        /// 军师当前进阶，可达到的进阶前提
        /// </summary>
        [RefID(dict = typeof(ConfCaptainGrade))]
		public int[] grade_infos;
    }
}
