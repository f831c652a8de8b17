/*
 * Writes a ConfWishingBottleLotteryItem for the Lua side: a presence flag, id, then the
 * lottery_awards array through its array serializer.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingBottleLotteryItemSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingBottleLotteryItem d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.id);
            ArrayConfWishingBottleLotteryItem_LotteryAwardSerializer.LuaWrite(o, d.lottery_awards);
        }
    }
}
