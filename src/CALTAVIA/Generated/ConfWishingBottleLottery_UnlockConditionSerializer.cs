/*
 * Writes a wishing-bottle unlock condition for the Lua side: a presence flag, key, the condition
 * type as a 4-byte int, the unlock_desc string, then value.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingBottleLottery_UnlockConditionSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingBottleLottery.UnlockCondition d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.key);
            o.Write((int)d.unlock_condition_type);
            StringSerializer.LuaWrite(o, d.unlock_desc);
            o.Write(d.value);
        }
    }
}
