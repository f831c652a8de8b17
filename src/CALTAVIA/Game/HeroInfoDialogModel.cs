using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Settings used to open the hero info dialog with a chosen tab and content mode.
    /// </summary>
    public class HeroInfoDialogModel
    {
        /// <summary>
        /// 指定标签索引
        /// </summary>
        public int TabIndex;

        /// <summary>
        /// 英雄数据
        /// </summary>
        public DataHero Hero;

        /// <summary>
        /// 显示内容的枚举， 由于要处理掉原来选择预览的情况。
        /// </summary>
        public GUIHeroInfoDialog.ContentMode ContentMode;
    }
}
