/*
 * A list entry for one outfit in the outfit switch panel. The entry holding the main hero's uuid
 * stands for the default look: it counts as equipped when EquippedId is 0 and is never darkened.
 * Every other entry is equipped when EquippedId equals its id, and it is darkened until owned. A
 * refresh only moves the highlight, while a data update also redraws the icon. A click sends one
 * equip request, 0 for the default, unless the entry is already equipped or is not owned.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    // 每一个时装界面UIListView项的逻辑类，请注意：所有预设绑定的对象，必须均为非空否则会报错提示
    public class GUIHeroSwitchFashionListViewItem : UILayoutViewItem
    {
        #region Cached
        public UnityEngine.GameObject HighLight;

        public UIUnifiedIcon HeroIcon;
        #endregion
        // 每一个UIListView项都具有绑定数据的实例
        private DataHeroFashion Data_;

        // UIListView项目数据过滤器 - 根据data对象的类型匹配对应的UIListView项目（不能有两个item对于相同类型的数据）
        public override bool IsRightItemForData(object d, int level)
        {
            DataHeroFashion fashionData = d as DataHeroFashion;
            return fashionData != null;
        }

        // 刷新UIListView项目的高亮状态
        protected override void OnItemRefresh(int i, object d)
        {
            DataHeroFashion fashionData = d as DataHeroFashion;
            if (null == fashionData)
            {
                return;
            }

            Data_ = fashionData;

            DataHero mainHeroData = Bean<HeroMan>.Instance.GetMain();
            int equippedId = Bean<HeroFashionMan>.Instance.EquippedId;

            // The default entry is recognised by the main hero's uuid, not by id. Its equipped
            // state is EquippedId 0.
            if (fashionData.uuid == mainHeroData.uuid)
            {
                HighLight.SetActiveEx(equippedId == 0);
            }
            else
            {
                HighLight.SetActiveEx(equippedId == fashionData.id);
            }
        }

        // 为UIListView项目填充预设组件展示数据（必须有交互功能 - 血条动画，外框颜色指示信息，等）
        protected override void OnItemDataUpdated(int i, object d)
        {
            DataHeroFashion fashionData = d as DataHeroFashion;
            if (null == fashionData)
            {
                return;
            }

            Data_ = fashionData;

            DataHero mainHeroData = Bean<HeroMan>.Instance.GetMain();
            int equippedId = Bean<HeroFashionMan>.Instance.EquippedId;

            if (fashionData.uuid == mainHeroData.uuid)
            {
                // Show Hero
                // 任务需求-主角艾莉巧的默认时装时，图标会随着账号性别改变
                HeroIcon.Show(HeroMan.MainHeroOriginalIconData);
                HeroIcon.SetDarkenEx(false);

                HighLight.SetActiveEx(equippedId == 0);
            }
            else
            {
                // Show Hero Fashion
                HeroIcon.ShowEx(fashionData.Hero);
                // Darkened while not owned. OnItemClick refuses to equip such entries.
                HeroIcon.SetDarkenEx(!fashionData.HasOwned);

                HighLight.SetActiveEx(equippedId == fashionData.id);
            }
        }

        // 对应每一个UIListView项目的点击交互行为
        protected override void OnItemClick()
        {
            // Uses the entry stored by the last refresh or data update.
            DataHeroFashion fashionData = Data_;
            int equippedId = Bean<HeroFashionMan>.Instance.EquippedId;

            // 用于检测点击当前项是否在装备状态。如果是则直接返回不做操作
            if (equippedId == fashionData.id)
            {
                return;
            }

            // 点击一次发送一次装备请求
            DataHero mainHeroData = Bean<HeroMan>.Instance.GetMain();
            if (mainHeroData.uuid == fashionData.uuid)
            {
                // 0 selects the default look, which matches the EquippedId 0 checks above.
                Bean<HeroFashionMan>.Instance.CommitEquip(0);
            }
            else
            {
                if (fashionData.HasOwned)
                {
                    Bean<HeroFashionMan>.Instance.CommitEquip(fashionData.id);
                }
                else
                {
                    // An unowned outfit gets an error message naming it, and no request is sent.
                    var message = Locale.L("ui.dungeon.troop.adjust.fashion.not.owned", fashionData.Name);
                    UIUtils.ShowSystemErrorMessage(message);
                }
            }
        }
    }
}
