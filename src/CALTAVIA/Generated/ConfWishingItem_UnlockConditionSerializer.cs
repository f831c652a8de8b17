
/*
 * Writes a wishing-item unlock condition for the Lua side. max_date and min_date pass through
 * TimeUtil.DateToCTime before writing, and the condition type goes out as a 4-byte int after the
 * values and before the description string.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingItem_UnlockConditionSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingItem.UnlockCondition d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(TimeUtil.DateToCTime(d.max_date));
            o.Write(d.max_value);
            o.Write(TimeUtil.DateToCTime(d.min_date));
            o.Write(d.min_value);
            o.Write((int)d.unlock_condition_type);
            StringSerializer.LuaWrite(o, d.unlock_desc);
        }
    }
}
