/*
 * Writes the stock constants for LuaWrite output only: a presence flag, an int array, day-of-week
 * values, two times converted to seconds, and further ids, intervals and ratios.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockConstSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayInt32Serializer.LuaWrite(o, d.achieve_depened_on_vip);
            o.Write(d.begin_day_of_week);
            // Ticks counts 100-nanosecond units, so dividing by 10,000,000 gives whole seconds as
            // an 8-byte long. For example, 36,000,000,000 ticks becomes 3,600, and any part of a
            // second is truncated away.
            o.Write(d.begin_time.Ticks / 10000000L);
            o.Write(d.buy_fund_shopitem_id);
            o.Write(d.end_day_of_week);
            o.Write(d.end_time.Ticks / 10000000L);
            o.Write(d.mail_id);
            o.Write(d.refresh_interval_seconds);
            o.Write(d.stock_detail_org_max_ratio);
            o.Write(d.stock_detail_org_min_ratio);
        }
    }
}
