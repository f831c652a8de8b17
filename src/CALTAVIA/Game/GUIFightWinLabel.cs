/*
 * Formats one line of the fight-win summary. It shows either an icon plus a number for experience
 * or coins, or a text line without an icon for damage, faction routine points or a free
 * description. Each setter first switches the UITransformStatus to "withIcon" or "withOutIcon" and
 * then fills num. The experience and coin paths go through SetNum, which checks the most recent
 * dungeon against the double-award rules and, when doubling applies, splits the total into a base
 * part and a bonus part.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightWinLabel : MonoBehaviour
    {
        public CALTAVIA.Unity.FixedSizeLayout layout;
        public UISprite iconExp;
        public UISprite iconCoin;
        public UISprite iconTowerPoint;
        public UISprite iconFactionRoutine;
        public UISprite iconDamage;
        public UILabel num;
        public UILabel addNum;
        public GameObject goWelfare;
        public UILabel welfare;

        public CALTAVIA.Unity.UITransformStatus status;

        public void SetExp(int exp)
        {
            status.SetStatus("withIcon", true);

            iconExp.SetActiveEx(true);
            SetNum(exp, EGoodsType.GOODS_EXP, "{0}");
            
        }

        public void SetCoin(int coin)
        {
            status.SetStatus("withIcon", true);

            iconCoin.SetActiveEx(true);
            SetNum(coin, EGoodsType.GOODS_MONEY, "{0}");
        }

        /// <summary>
        /// When percent is positive, the damage-percent format receives both values. A percent of
        /// zero or below falls back to the damage-only format.
        /// </summary>
        public void SetDamage(long damage, int percent = 0)
        {
            status.SetStatus("withOutIcon", true);

            if(percent>0)
                num.SetTextEx(string.Format(Locale.L("ui.fight.win.damage.percent"), damage, percent));
            else
                num.SetTextEx(string.Format(Locale.L("ui.fight.win.damage"), damage));
        }

        public void SetFactionRoutinePoint(int point)
        {
            status.SetStatus("withOutIcon", true);

            num.SetTextEx(string.Format(Locale.L("ui.fight.win.faction.routine.point"), point));
        }

        public void SetDescribe(string desc, UIWidget.Pivot pivot)
        {
            status.SetStatus("withOutIcon", true);

            // The pivot is set on num before the text, so the description is laid out with the
            // alignment the caller asked for.
            num.pivot = pivot;
            num.SetTextEx(desc);
        }

        /// <summary>
        /// Halves num when the previous dungeon's double-award type covers this goods type. For
        /// example, 101 gives addFormat 50 and welfare 51, shown as "50" and "+51". With no
        /// previous dungeon or no doubling, the full amount is shown and addNum is set to "+0" but
        /// is not activated here.
        /// </summary>
        private void SetNum(int num, EGoodsType type, string format)
        {
            int addFormat = num;
            int welfare = 0;

            DataDungeon dungeon = Singleton<DataRun>.Instance.dungeons.preDungeon;

            if (dungeon != null)
            {
                ConfFortuneDoubleAward.DoubleAwardType doubleType = DoubleAwardTool.GetDoubleType(dungeon.playType, dungeon.id);

                if (DoubleAwardTool.CheckDoubleAwardGoodsType(doubleType, type))
                {
                    addFormat = num / 2;
                    welfare = num - addFormat;
                    goWelfare.SetActiveEx(true);
                }
            }

            this.num.SetTextEx(string.Format(format, addFormat));
            addNum.SetTextEx(string.Format("+{0}", welfare));

            if (welfare > 0)
            {
                addNum.SetActiveEx(true);
            }
        }
    }
}
