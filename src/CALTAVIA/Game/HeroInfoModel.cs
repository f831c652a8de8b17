using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Settings used to open the hero info screen. Hero holds a hero uuid, not hero data.
    /// </summary>
    public class HeroInfoModel
    {
        /// <summary>
        /// 英雄Uuid
        /// </summary>
        public long Hero ;

        /// <summary>
        /// 界面默认打开的标签
        /// </summary>
        public int SelectedTabIndex;

        /// <summary>
        /// 技能索引
        /// </summary>
        public int SkillIndex;

        /// <summary>
        /// 界面隐藏时是否强制回收3D
        /// </summary>
        public bool ForceUnloadModelWhenHide;

        /// <summary>
        /// 详情界面标识
        /// </summary>
        public GUIHeroDetailInfoPane.SubInfoFlag Flag;

        /// <summary>
        /// 是否通过进化进入弹出此界面
        /// </summary>
        public bool ShowByEvolve = false;
    }
}
