/*
 * Shows an owned item's current star level with its attribute and passive skill descriptions.
 * Unless the item is at maximum stars, it adds a gray preview of the next star level. The
 * FixedSizeLayout on the same object gets a larger height when the preview is shown and a smaller
 * one when it is hidden.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// 装备详情 提升星级 界面
    public class GUIEquipmentInfoStarLift : UIListItem
    {
        /// 当前装备的星级
        public GUIEquipmentStars currStars;
        /// 下一阶段的星级
        public GUIEquipmentStars nextStars;
        public GameObject nextRoot;
        /// 星级属性
        public UILabel currAttribute;
        /// 当前星级的被动技能描述
        public UILabel currPassiveSkillDescirp;
        /// 下一个星级属性描述
        public UILabel nextAttribute;
        /// 下一个星级被动技能描述
        public UILabel nextPassiveSkillDescirp;

        private FixedSizeLayout fixLayout;

        /// <summary>
        /// The layout component is looked up on first use and cached afterwards.
        /// </summary>
        private FixedSizeLayout FixLayout
        {
            get
            {
                if (fixLayout == null)
                    fixLayout = GetComponent<FixedSizeLayout>();
                return fixLayout;
            }
        }
        /// 展示当前装备的属性
        /// @星级、属性，被动技能描述
        public void Refresh(DataItemEquipment data)
        {
            // Data is not null-checked; the detail panel calls this only for an owned item with at
            // least one star.
            currStars.SetLightingStarsCount(data.StarCount, false);
            currAttribute.SetTextEx(EquipmentMan.GetEquipmentStarLiftingAddtionalRatioDescrip(data.id, data.StarCount));
            currPassiveSkillDescirp.SetTextEx(EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(data.id, data.StarCount,true));

            // At maximum stars the preview root is hidden and the height drops to 180; otherwise
            // it is 340 to fit the preview.
            if (data.ReachingMaxStarCount) {
                nextRoot.SetActiveEx(false);
                FixLayout.Height = 180;
            } else {
                FixLayout.Height = 340;
                nextRoot.SetActiveEx(true);
                // The preview uses StarCount + 1 for both the stars and the descriptions, so it is
                // always exactly one level ahead.
                nextStars.SetLightingStarsCount(data.StarCount + 1, false);
                nextAttribute.SetTextEx(EquipmentMan.GetEquipmentStarLiftingAddtionalRatioDescrip(data.id, data.StarCount + 1));
                nextPassiveSkillDescirp.SetTextEx(EquipmentMan.GetEquipmentStarLiftingPassiveSkillDescrip(data.id, data.StarCount + 1, true));
                nextAttribute.SetColorEx(Color.gray);
                nextPassiveSkillDescirp.SetColorEx(Color.gray);
            }
        }
    }
}
