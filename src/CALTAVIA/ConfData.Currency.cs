using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 货币
    /// </summary>
    [Serializable]
    [XmlType("currency")]
    public class ConfCurrency
    {
        /// <summary>
        /// 类型id
        /// </summary>
        public int id;

        /// <summary>
        /// 货币分类
        /// </summary>
        public EGoodsType type;

        /// <summary>
        /// 名称
        /// </summary>
        [Locale]
        public string name;

        /// <summary>
        /// 描述1-查看详细信息中第一行的文字
        /// </summary>
        [Locale]
        public string desc1;

        /// <summary>
        /// 描述2
        /// </summary>
        [Locale, Optional]
        public string desc2;

        /// <summary>
        /// 描述3
        /// </summary>
        [Locale, Optional]
        public string desc3;

        /// <summary>
        /// 描述4
        /// </summary>
        [Locale, Optional]
        public string desc4;

        /// <summary>
        /// 物品品质（1～7）
        /// </summary>
        public int quality;

        /// <summary>
        /// 图标路径，统一使用配置icon
        /// </summary>
        [Sprite]
        public string icon_path;

        /// <summary>
        /// 掉落物图标路径：包括地表，查看探索情况，掉落特效，公会 等
        /// </summary>
        [Sprite]
        public string icon_drop_path;

        /// <summary>
        /// 物品外框图路径
        /// </summary>
        [Sprite]
        public string icon_frame_path;

        /// <summary>
        /// 获取途径id
        /// </summary>
        public int[] obtain_way_ids;

        /// <summary>
        /// 表情Id
        /// </summary>
        [RefID(dict = typeof(ConfCommonEmoticon))]
        public int chat_emotion_id;

        /// <summary>
        /// Localized on each read from the name key.
        /// </summary>
        public string Name { get { return Locale.L(this.name); } }
    }
}
