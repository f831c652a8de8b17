using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    /// <summary>
    /// 模块开启动画配置
    /// </summary>
    [Serializable]
    [XmlType("moduleopenanim")]
    public class ConfModuleOpenAnim
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        [ID]
        public OpenAnimModule module;
        /// <summary>
        /// 模块图标图片路径
        /// </summary>
        [Sprite]
        public string moduleIconPath;
        /// <summary>
        /// 模块名称文字描述
        /// </summary>
        [Locale]
        public string moduleName;
        /// <summary>
        /// 呼吸时间（第一次动画播放）
        /// </summary>
        [Min(0)]
        public float idelDuration;
        /// <summary>
        /// 动画播放时间
        /// </summary>
        [Min(0)]
        public float animDuration;
    }
}
