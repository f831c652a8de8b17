using UnityEngine;

namespace CALTAVIA.Game
{
    public class HeroTroopDetailInfoModel
    {
        /// <summary>
        /// 预览的头像位置
        /// </summary>
        public int HeroIndex;

        /// <summary>
        /// 预览的角色的数据
        /// </summary>
        public DataHero DataHero;

        /// <summary>
        /// 细节界面是否显示出来
        /// </summary>
        public bool IsShowDetail;

        /// <summary>
        /// Supplies the troop data for the detail preview.
        /// </summary>
        public TroopDataProvider TroopDataProvider;
    }
}
