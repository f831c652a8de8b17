/*
 * Configures the money goods type for the supplement flow. Unlike the other subclasses, it reuses
 * the base class's shared money fail-message key.
 */
namespace CALTAVIA.Game
{
    public class MoneySupplementItemDumper : SupplementItemDumper
    {
        public MoneySupplementItemDumper()
            : base(EGoodsType.GOODS_MONEY)
        { }
        protected override string DialogChargeVipMessage { get { return "ui.item.use.label.dialog.charge_vip.message.money"; } }
        protected override string DialogFailMessage { get { return DialogFailMessageMoney; } }
        protected override string ConsumeItemText { get { return "ui.item.use.text.money"; } }
    }
}
