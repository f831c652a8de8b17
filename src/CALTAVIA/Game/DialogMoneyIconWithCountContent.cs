/*
 * Describes a currency icon with a count for a dialog. The three constructors reduce their input
 * to a goods type and a count and hand both to InitFields. InitFields resolves the icon sprite
 * once and stores the values read by the properties.
 */
namespace CALTAVIA.Game
{
    public class DialogMoneyIconWithCountContent : DialogContent<GUIDialogIconWithCount>, IIconWithCountContent
    {
        private IIconContent iconContent;
        private int count;
        private bool hideNonpositiveCount;

        public DialogMoneyIconWithCountContent(EGoodsType type, int count, bool hideZero = false)
        {
            this.InitFields(type, count, hideZero);
        }

        public DialogMoneyIconWithCountContent(ConfCost cost, bool hideZero = false)
        {
            // A null cost falls back to GOODS_CASH with count 0; the bonus constructor does the
            // same for a null bonus.
            EGoodsType type = EGoodsType.GOODS_CASH;
            int count = 0;
            if (cost != null)
            {
                type = cost.cost_type;
                count = cost.cost_count;
            }
            this.InitFields(type, count, hideZero);
        }

        public DialogMoneyIconWithCountContent(ConfBonus bonus, bool hideZero = false)
        {
            EGoodsType type = EGoodsType.GOODS_CASH;
            int count = 0;
            if (bonus != null)
            {
                type = bonus.bonus_type;
                count = bonus.bonus_count;
            }
            this.InitFields(type, count, hideZero);
        }

        public IIconContent IconContent { get { return this.iconContent; } }
        public int Count { get { return this.count; } }
        public bool HideNonpositiveCount { get { return this.hideNonpositiveCount; } }

        private void InitFields(EGoodsType type, int count, bool hideZero)
        {
            // The icon is built once from the type; only its sprite name is kept, wrapped in a
            // DialogIconContent.
            this.iconContent = new DialogIconContent(CommonTools.GetConcurrencyIcon(type));
            this.count = count;
            this.hideNonpositiveCount = hideZero;
        }
    }
}
