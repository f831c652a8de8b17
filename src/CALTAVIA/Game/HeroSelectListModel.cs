/*
 * Holds the index of the cell selected in the hero selection list.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public class HeroSelectListModel
    {
        /// <summary>
        /// 角色列表单元格选中的index
        /// </summary>
        public int SelectedHeroIndex;
    }
}
