/*
 * Writes the wishing-bottle constants via LuaWrite. A presence flag comes first, then max_slot,
 * the bottle item id, the lottery value and the point requirement, each written directly by
 * BinaryWriter in that order.
 */
using UnityEngine;
using System.IO;

namespace CALTAVIA.Generated{
    public class ConfHomeLandWishingBottleConstSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHomeLandWishingBottleConst d)
        {
            o.Write(d != null);
            // When the record is null, only the flag is written and the four values are skipped.
            if (d == null)
                return;

            o.Write(d.max_slot);
            o.Write(d.wishing_bottle_item_id);
            o.Write(d.wishing_lottery_db);
            o.Write(d.wishing_point_need);
        }
    }
}
