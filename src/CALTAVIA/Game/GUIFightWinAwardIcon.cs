/*
 * Renders one entry of the fight-win award list. It decides whether a list slot fits a given
 * award, then fills that slot's icon, welfare badge and first-pass or kill-drop marker. The list
 * calls IsRightItemForData to match hero-material awards only to slots whose type is Hero, and all
 * other awards only to non-Hero slots. OnItemDataUpdated then builds a ConfBonus from the
 * GUIFightWin.AwardData and hands it to the unified icon.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightWinAwardIcon : CALTAVIA.Unity.UIListItem
    {
        public WinAwardType type;
        public UIUnifiedIcon itemIcon;
        public UISprite first_pass_mark;
        public UILocaleLabel first_pass_label;

        public GameObject goWelfare;
        public UILabel lbWelfareNum;
        public UILabel lbWelfareMultiples;

        public Color lbWelfareColor = new Color(1, 0.6f, 0, 1);

        /// <summary>
        /// Returns false for anything that is not a GUIFightWin.AwardData. An award with no item or
        /// no item config counts as non-hero, so it fits any slot whose type is not Hero.
        /// </summary>
        public override bool IsRightItemForData(object d)
        {
            var data = d as GUIFightWin.AwardData;
            if (data == null)
                return false;

            bool dataIsHero = false;
            if (data.item != null && data.item.Conf != null)
            {
                dataIsHero = data.item != null && data.item.Conf.type == ConfItem.Type.ITEM_TYPE_HERO_MATERIAL;
            }

            if (dataIsHero && type != WinAwardType.Hero)
                return false;

            if (type == WinAwardType.Hero && !dataIsHero)
                return false;

            return true;
        }

        public override void OnItemDataUpdated(int i, object d)
        {
            var data = d as GUIFightWin.AwardData;

            if (data == null)
            {
                itemIcon.SetActiveEx(false);
                return;
            }

            // bonus_id stays 0 when the award has no item, for example a plain currency award
            // whose count is data.value.
            ConfBonus confBonus = new ConfBonus()
            {
                bonus_type = data.type,
                bonus_id = 0,
                bonus_count = data.value,
            };

            if (data.item != null)
            {
                confBonus.bonus_id = data.item.id;
            }
            int num = confBonus.bonus_count;
            // The badge is hidden first so that a recycled slot does not keep an earlier award's
            // badge. It shows only for multiples of 1.5 or more: 1.2 keeps it hidden, while 2.0
            // shows it and tints lbWelfareNum with lbWelfareColor.
            goWelfare.SetActiveEx(false);
            if (data.multiple >= 1.5f)
            {
                goWelfare.SetActiveEx(true);
                lbWelfareNum.SetColorEx(lbWelfareColor);
            }
            confBonus.bonus_count = num;

            itemIcon.Params.SetShowTip(true);
            itemIcon.Params.SetHasInfoDialog(false);
            itemIcon.ShowEx(confBonus);

            DungeonFinishAwardType award_type = data.dungeon_award_type;

            // The mark is shown for both first-pass and kill drops. first_pass_label is only
            // reassigned in those two cases, so for other award types it keeps its previous key.
            first_pass_mark.SetActiveEx(award_type == DungeonFinishAwardType.FirstPassDrop || award_type == DungeonFinishAwardType.KillDrop);
            if (award_type == DungeonFinishAwardType.FirstPassDrop)
            {
                first_pass_label.locale = "ui.fight.win.first.pass.reward";
            }
            else if (award_type == DungeonFinishAwardType.KillDrop)
            {
                first_pass_label.locale = "ui.fight.win.kill.reward";
            }
        }
    }
}
