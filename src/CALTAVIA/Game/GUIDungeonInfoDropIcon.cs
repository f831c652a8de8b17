/*
 * List cell for one dungeon award. It shows the bonus with tips and hides zero counts. First-pass
 * drops get both the icon flag and the label. The double-award badge shows when DoubleAwardTool
 * accepts the award's double type for that bonus.
 */
using System;
using CALTAVIA.Unity;

namespace CALTAVIA.Game {
    public class GUIDungeonInfoDropIcon : UIListItem {
        public UIUnifiedIcon icon;
        public UILabel firstPassLabel;
        public UnityEngine.GameObject doubleAwardGameObject;

        public override bool IsRightItemForData(object d) {
            return d is GUIDungeon.Award;
        }

        /// <summary>
        /// Data that is not a GUIDungeon.Award leaves the cell unchanged.
        /// </summary>
        public override void OnItemDataUpdated(int i, object d) {
            var conf = d as GUIDungeon.Award;
            if (conf != null) {
                icon.Params.ShowTip = true;
                icon.Params.HasFirstPass = conf.Type == DungeonFinishAwardType.FirstPassDrop;
                icon.Params.HideZeroCount = true;
                icon.ShowEx(conf.Bonus);
                firstPassLabel.SetActiveEx(conf.Type == DungeonFinishAwardType.FirstPassDrop);

                if (DoubleAwardTool.CheckDoubleAwardGoodsType(conf.DoubleType, conf.Bonus.bonus_type, conf.Bonus.bonus_id)) {
                    doubleAwardGameObject.SetActiveEx(true);
                }
                else {
                    doubleAwardGameObject.SetActiveEx(false);
                }
            }
        }
    }
}
