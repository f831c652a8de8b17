/*
 * Writes a ConfWishingBottleLottery for the Lua side: a presence flag, id, then the nested
 * unlock_condition, which carries its own presence flag.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingBottleLotterySerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingBottleLottery d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.id);
            ConfWishingBottleLottery_UnlockConditionSerializer.LuaWrite(o, d.unlock_condition);
        }
    }
}
