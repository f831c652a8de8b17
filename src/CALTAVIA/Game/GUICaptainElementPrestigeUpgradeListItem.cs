/*
 * One row of the prestige upgrade list. It shows a level caption and that level's attribute text,
 * both green once the player's current prestige level for the element reaches the row's level and
 * gray otherwise. Rows at multiples of prestige_grade_include_level use the grade-up caption
 * instead of the formatted level.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainElementPrestigeUpgradeListItem : UIListItem
    {
        public UILabel lvLabel;
        public UILabel attrLabel;
        public GameObject activeGo;
        public UILabel activeLabel;


        public override bool IsRightItemForData(object d)
        {
            return d is AttrDisplayData;
        }

        public override void OnItemDataUpdated(int index , object d)
        {
            base.OnItemDataUpdated(index , d);
            // Text is cleared first; colours are only reassigned when Conf is present.
            SetEmpty();
            AttrDisplayData dd = d as AttrDisplayData;
            if (dd == null) return;
            if (dd.Conf != null)
            {
                if(Config.captainconst.prestige_grade_include_level > 0 && (dd.Conf.level % Config.captainconst.prestige_grade_include_level == 0))
                {
                    lvLabel.SetTextEx( Locale.L("ui.captain.element.prestige.upgrade") );
                }
                else
                {
                    lvLabel.SetTextEx(CaptainTool.ToElementPrestigeShowLevel(dd.Conf.level));
                }
                int preL = Bean<RoleMan>.Instance.GetPrestigeLevel(dd.element);
                // Compared against the live RoleMan level rather than stored data. With current
                // level 7, row 7 is green and row 8 is gray.
                bool pass = dd.Conf.level <= preL;
                attrLabel.SetTextEx(CaptainTool.FormatElementPrestigeLevelAttrOnlyForUpgradeUI(dd.element , dd.Conf));
                activeGo.SetActiveEx(false);
                RefreshLabelColor(pass);
            }
        }
        private void RefreshLabelColor(bool actived)
        {
            if (actived)
            {
                lvLabel.SetColorEx(Color.green);
                attrLabel.SetColorEx(Color.green);
            }
            else
            {
                lvLabel.SetColorEx(Color.gray);
                attrLabel.SetColorEx(Color.gray);
            }
        }
        private void SetEmpty()
        {
            lvLabel.SetTextEx(string.Empty);
            attrLabel.SetTextEx(string.Empty);
        }
        public class AttrDisplayData
        {
            public ConfPrestigeLevelInfo Conf;
            public bool troopElementSatisfied;
            public HeroElement element = HeroElement.HERO_ELEMENT_NONE;
        }
    }
}
