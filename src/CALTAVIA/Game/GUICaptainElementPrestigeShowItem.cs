/*
 * Renders one list row: an attribute-set description, coloured by whether its level has been
 * passed and whether the set has a count. Every update clears the row first, so a recycled row
 * never keeps text from its previous data.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUICaptainElementPrestigeShowItem : UIListItem
    {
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
            // Clear before filling: when the data is null or has no Conf, the method returns early
            // and the row must stay blank.
            SetEmpty();
            AttrDisplayData dd = d as AttrDisplayData;
            if (dd == null) return;
            if (dd.Conf != null)
            {
                attrLabel.SetTextEx(dd.Conf.AttrSetDesc);
                // Green only when the level is passed and attrset_count is nonzero; a passed set
                // with count zero and any unpassed set are both gray. activeGo is hidden on every
                // path.
                if (dd.passTheLevel)
                {
                    activeGo.SetActiveEx(false);
                    if(dd.Conf.attrset_count == 0)
                    {
                        attrLabel.SetColorEx(Color.gray);
                    }
                    else
                    {
                        attrLabel.SetColorEx(Color.green);
                    }
                    
                }
                else
                {
                    activeGo.SetActiveEx(false);
                    attrLabel.SetColorEx(Color.gray);
                }
            }
        }
        private void SetEmpty()
        {
            attrLabel.SetTextEx(string.Empty);
            activeGo.SetActiveEx(false);
        }
        public class AttrDisplayData
        {
            public ConfCommonAttrSetPack Conf;
            public bool passTheLevel;
            public bool troopElementSatisfied;
            public HeroElement element = HeroElement.HERO_ELEMENT_NONE;
        }
    }
}
