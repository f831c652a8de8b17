/*
 * A furnace list item for a hero entry. It shows the icon with the hero's level as the count and a
 * grade-coloured name, and sets its toggle from the entry's checked flag.
 */
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFurnaceHeroItem:UIListItem
    {
        public UILabel    level;
        public UILabel    heroName;
        public UIToggle   toggle;
        public UIUnifiedIcon  heroicon;
        /// <summary>
        /// The list picks this item for FurnaceMan.Data whose payload is a DataHero.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            return (d as FurnaceMan.Data).data is DataHero ;
        }
        public override void OnItemDataUpdated(int index, object d)
        {
            base.OnItemDataUpdated(index, d);
            var data = d as FurnaceMan.Data;
            if(data == null)
                return;
            var hero = data.data as DataHero;
            // The mode is set before Show so that the count slot is formatted as a level.
            heroicon.Params.SetCountDisplayMode(UIUnifiedIcon.CountDisplayMode.Level);
            heroicon.Show(hero).SetName(hero.NameColoredWithGrade, UIUnifiedIcon.Kth._1)
                .SetCount(hero.level, UIUnifiedIcon.Kth._1);
            // The toggle only mirrors the stored checked flag.
            toggle.value = data.isChecked;
        }
    }
}
