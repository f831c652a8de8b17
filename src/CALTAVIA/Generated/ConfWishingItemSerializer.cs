/*
 * Writes a ConfWishingItem for the Lua side: a presence flag, id, item_id, the two one-unit
 * exchange values, then the unlock_conditions array through its array serializer.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWishingItemSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWishingItem d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.id);
            o.Write(d.item_id);
            o.Write(d.one_unit_exchange_count);
            o.Write(d.one_unit_exchange_wishing_point);
            ArrayConfWishingItem_UnlockConditionSerializer.LuaWrite(o, d.unlock_conditions);
        }
    }
}
