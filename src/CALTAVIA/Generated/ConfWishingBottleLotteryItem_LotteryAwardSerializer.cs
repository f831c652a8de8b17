/*
 * Writes one lottery award for the Lua side: a presence flag, the nested bonus through
 * ConfBonusSerializer, then weight.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingBottleLotteryItem_LotteryAwardSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingBottleLotteryItem.LotteryAward d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ConfBonusSerializer.LuaWrite(o, d.bonus);
            o.Write(d.weight);
        }
    }
}
