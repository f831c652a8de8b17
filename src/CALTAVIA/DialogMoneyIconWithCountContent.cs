/*
 * Turns a bonus, a cost, or a goods type with an amount into an icon plus a count string for a
 * GUIDialogIconWithCount. Each constructor wraps the source's Icon in a DialogIconContent and
 * formats the amount with ToString. When hideNonpositiveCount is set, an amount of zero or less
 * becomes an empty string instead.
 */
namespace CALTAVIA
{
    namespace Game
    {
        public class DialogMoneyIconWithCountContent
            : DialogContent<GUIDialogIconWithCount>
        {
            public DialogIconContent IconContent { get; private set; }
            public string Count { get; private set; }
            public bool HideNonpositiveCount { get; private set; }

            public DialogMoneyIconWithCountContent(ConfBonus bonus, bool hideNonpositiveCount = false)
            {
                IconContent = new DialogIconContent(bonus.Icon);
                // Example: Value 0 with hiding on gives Count "", Value 0 with hiding off gives
                // "0", and Value -5 with hiding off gives "-5".
                Count = bonus.Value <= 0 && hideNonpositiveCount ? "" : bonus.Value.ToString();
                HideNonpositiveCount = hideNonpositiveCount;
            }
            public DialogMoneyIconWithCountContent(ConfCost cost, bool hideNonpositiveCount = false)
            {
                IconContent = new DialogIconContent(cost.Icon);
                Count = cost.Count <= 0 && hideNonpositiveCount ? "" : cost.Count.ToString();
                HideNonpositiveCount = hideNonpositiveCount;
            }
            public DialogMoneyIconWithCountContent(EGoodsType goodsType, int count, bool hideNonpositiveCount = false)
            {
                // This cost is built only for its Icon; the count below is formatted from the
                // argument.
                ConfCost cost = ConfCost.NewCost(goodsType, count);
                IconContent = new DialogIconContent(cost.Icon);
                Count = count <= 0 && hideNonpositiveCount ? "" : count.ToString();
                HideNonpositiveCount = hideNonpositiveCount;
            }
        }
    }
}
