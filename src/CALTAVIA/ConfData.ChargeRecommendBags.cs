using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 用于配置随机首页中随机显示的推荐礼包
    /// </summary>
    [Serializable]
    [XmlType("chargerecommendbags")]
    public class ConfChargeRecommendGiftBag
    {
        /// <summary>
        /// 推荐礼包ID列表
        /// </summary>
        [RefID(dict = typeof(ConfChargeGiftBag))]
        public int[] bagIDs;
    }
}
