/*
 * List item that shows one ConfBonus reward in the cleanout result list. It marks the reward as
 * doubled when the running cleanout's dungeon has a double-award type covering that bonus.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// 掃蕩獎勵奖励列表icon
    /// </summary>
    public class GUICleanoutAwardIcon : UIListItem
    {
        public UIUnifiedIcon icon;
        public GameObject doubleAwardGo;
        public Color normalColor;
        public Color doubleColor;
        public override bool IsRightItemForData(object d)
        {
            // Only ConfBonus data is rendered by this item.
            return d is ConfBonus;
        }

        public override void OnItemDataUpdated( int i, object d)
        {
            ConfBonus cb = d as ConfBonus;
            if (cb != null)
            {
                icon.Params.ShowTip = true;
                icon.ShowEx(cb);
                if (CleanoutController.Current != null)
                {
                    ConfDungeon dungeon = Config.Get<ConfDungeon>(CleanoutController.Current.DungeonId, false);
                    if (dungeon != null)
                    {
                        ConfFortuneDoubleAward.DoubleAwardType doleType = DoubleAwardTool.GetDoubleType(dungeon.playType,dungeon.id);
                        bool isDouble = DoubleAwardTool.CheckDoubleAwardGoodsType(doleType, cb.bonus_type, cb.bonus_id);
                        // A doubled reward gets the marker and doubleColor on its count label,
                        // then returns early so the normal styling below is skipped.
                        if (isDouble)
                        {
                            doubleAwardGo.SetActiveEx(true);
                            icon.SetTextColor(UIUnifiedIcon.LabelUsage.Count,doubleColor, UIUnifiedIcon.Kth._1);
                            return;
                        }

                    }

                }
                // Reached when there is no current cleanout, its dungeon config is missing, or the
                // bonus is not doubled.
                doubleAwardGo.SetActiveEx(false);
                icon.SetTextColor(UIUnifiedIcon.LabelUsage.Count, normalColor, UIUnifiedIcon.Kth._1);
            }
            else
            {
                // Non-bonus data empties the icon.
                icon.Clear();
            }

        }


    }
}
