using System;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    /// <summary>
    /// A row of cost icons (owned against required) with the action button that pays them. On a
    /// click the precondition callback runs first (it shows its own message when it fails);
    /// then, with PerformCheckOnClick, the costs are checked (prompting when short); then the
    /// action runs. Icons beyond the costs are hidden.
    /// </summary>
    public class GUICosts : GUIView
    {
        [SerializeField]
        private UIUnifiedIcon[] costIcons;

        [SerializeField]
        private UIButton button;

        [SerializeField]
        private UILabel buttonLabel;

        private ConfCost[] costs;
        private Action onAction;
        private Func<bool> preconditions;

        public bool PerformCheckOnClick { get; set; }

        private void Start()
        {
            if (button != null)
                UIEventListener.Get(button.gameObject).onClick += _OnClick;
        }

        public void SetCallbackPreconditions(Func<bool> preconditions)
        {
            this.preconditions = preconditions;
        }

        public void SetCosts(ConfCost[] costs, string buttonText, Action onAction)
        {
            this.costs = costs;
            this.onAction = onAction;
            if (buttonLabel != null)
                buttonLabel.text = buttonText ?? string.Empty;
            if (button != null)
                button.gameObject.SetActiveEx(true);
            if (costIcons == null)
                return;
            for (int i = 0; i < costIcons.Length; i++)
            {
                UIUnifiedIcon icon = costIcons[i];
                if (icon == null)
                    continue;
                ConfCost cost = costs != null && i < costs.Length ? costs[i] : null;
                icon.gameObject.SetActiveEx(cost != null);
                if (cost != null)
                {
                    icon.ShowEx(cost);
                    icon.SetText(UIUnifiedIcon.LabelUsage.Count, _CountText(cost), UIUnifiedIcon.Kth._1);
                }
            }
        }

        /// <summary>
        /// Hides the icons and the button and forgets the action.
        /// </summary>
        public void Clear()
        {
            costs = null;
            onAction = null;
            if (costIcons != null)
            {
                for (int i = 0; i < costIcons.Length; i++)
                {
                    if (costIcons[i] != null)
                        costIcons[i].gameObject.SetActiveEx(false);
                }
            }
            if (button != null)
                button.gameObject.SetActiveEx(false);
        }

        private void _OnClick(GameObject go)
        {
            if (onAction == null)
                return;
            if (preconditions != null && !preconditions())
                return;
            if (PerformCheckOnClick && costs != null && !CostOrConditionCheckTool.CheckCostAndCondition(costs))
                return;
            onAction();
        }

        private static string _CountText(ConfCost cost)
        {
            long owned = Bean<ItemMan>.Instance.GetItemCostOwnedCount(cost);
            return owned < cost.cost_count
                ? Locale.L("ui.common.mail.reclaim.cost.insufficient", owned, cost.cost_count)
                : Locale.L("ui.common.mail.reclaim.cost.enough", owned, cost.cost_count);
        }
    }
}
