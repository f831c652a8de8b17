/*
 * Ties the chat-energy goods type to its supplement-recommendation config and supplies the
 * chat-energy text keys used by the base class's use-or-buy flow.
 */
namespace CALTAVIA.Game
{
    public class ChatEnerySupplementItemDumper : SupplementItemDumper
    {
        public ChatEnerySupplementItemDumper()
            : base(EGoodsType.GOODS_CHAT_ENERGY)
        { }
        protected override string DialogChargeVipMessage { get { return "ui.item.use.label.dialog.charge_vip.message.chat_energy"; } }
        protected override string DialogFailMessage { get { return "ui.item.use.label.dialog.fail.message.chat_energy"; } }
        protected override string ConsumeItemText { get { return "ui.item.use.text.chat_energy"; } }
    }
}
