/*
 * A list cell for ConfBonus entries: it accepts only ConfBonus data, then draws the icon with
 * colored name and count, enables its tip and sets the highlight from the bonus.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIDialogAwardItem : UIListItem
    {
        public UIUnifiedIcon icon;
        public GameObject highlight;

        #region implement of IListItemDataMatch
        public override bool IsRightItemForData(object d)
        {
            // The list uses this to pick this cell type only for ConfBonus data.
            return d is ConfBonus;
        }
        #endregion

        #region implement of IConfigurableEntity
        public override void OnItemDataUpdated(int i, object d)
        {
            base.OnItemDataUpdated(i, d);
            // as returns null for other data, so this relies on IsRightItemForData having filtered
            // non-ConfBonus entries out.
            ConfBonus conf = d as ConfBonus;
            icon.Show((conf))
                    .SetName(conf.NameWithColor)
                    .SetCount(conf.bonus_count);
            icon.Params.SetShowTip(true);
            highlight.SetActive(conf.highlight);

        }
        #endregion
    }
}
