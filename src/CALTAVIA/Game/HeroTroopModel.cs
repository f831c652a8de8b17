using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// Holds the state of the troop editing screen.
    /// </summary>
    public class HeroTroopModel
    {
        /// <summary>
        /// 编辑阵法界面选中的角色头像Index
        /// </summary>
        public int SelectedHeroIndex;

        /// <summary>
        /// 是否面板上阵中
        /// </summary>
        public bool IsInAssistPane;
        /// <summary>
        ///战力变化前的数据,用于战力更新动画的展示
        /// </summary>
        public int OldFightPowerValue;
    }
}
