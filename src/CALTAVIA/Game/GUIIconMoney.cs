/*
 * Displays a currency icon with an amount, which is either a reward amount or a cost, and can let
 * a click open a tip about that currency. Both paths set the sprite from the goods type and write
 * the amount text. Then UpdateTipCreater stores or clears the tip creator that OnClick reads, so
 * the tip always matches the last data set.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIIconMoney : GUIView
    {
        public UISprite moneyType = null;
        public UILabel moneyValue = null;

        private TipCmdCreator cacehdTipCreater = null;
        /// <summary>
        /// Virtual so a subclass can change how amounts are written; the amount is passed as the
        /// only format argument.
        /// </summary>
        public virtual string ShowValueFormat
        {
            get
            {
                return Locale.L("ui_tria_dungeon_get_num_style");
            }
        }

        public void SetVisible(bool value)
        {
            gameObject.SetActiveEx(value);
        }

        public void SetDataAward(DataAward data, bool showTip = false)
        {
            if (data == null)
            {

                LogMan.Crash("GUIIconMoney.SetData called but data is null!");
                return;
            }
            SetDataAward(data.type, data.num, showTip);
        }

        public void SetDataAward(EGoodsType type, int num, bool showTip = false)
        {
            SetData(CommonTools.GetConcurrencyIcon(type), num);
            UpdateTipCreater(type, num, showTip);
        }

        public void SetDataCost(ConfCost cost, bool showTip = false)
        {
            // Unlike the award path, the text depends on whether the player can pay. Enough uses
            // ShowValueFormat; otherwise the not-enough string is shown with the cost count.
            moneyType.SetSpriteEx(CommonTools.GetConcurrencyIcon(cost.cost_type));

            var itemMan = Bean<ItemMan>.Instance;
            bool costIsEnough = itemMan.CheckCostEnough(cost);
            if (costIsEnough)
                moneyValue.SetTextEx(string.Format(ShowValueFormat, cost.cost_count));
            else
                moneyValue.SetTextEx(Locale.L("ui.faction.found.label.cash_not_enough", cost.cost_count));

            UpdateTipCreater(cost.cost_type, cost.cost_count, showTip);
        }

        #region Private Method
        protected void UpdateTipCreater(EGoodsType type, int count, bool showTip)
        {
            // With showTip false the creator is cleared, so a later click on this icon shows
            // nothing.
            if (showTip)
            {
                cacehdTipCreater = UITipTool.CreateCommonTip(type, count, true);
            }
            else
            {
                cacehdTipCreater = null;
            }
        }
        protected void OnClick()
        {
            if (null != cacehdTipCreater)
            {
                // The creator builds the tip command, anchored at this widget's rectangle inside
                // the UI root, and the command is then shown.
                UIMan.Instance.NavigateShow(cacehdTipCreater(null, UIUtils.WidgetRectInUIRoot(CacheGameObject)));
            }
        }

        /// <summary>
        /// Shared by the award path; the cost path writes its own text because that text depends on
        /// affordability.
        /// </summary>
        protected void SetData(string spriteName, int value)
        {
            moneyType.SetSpriteEx(spriteName);
            moneyValue.SetTextEx(string.Format(ShowValueFormat, value));
        }
        #endregion Private Method
    }
}
