/*
 * Writes a stock definition for LuaWrite output: a presence flag, price and ratio fields, the name
 * string, the open conditions through their own serializer, and then the stock type id array. No
 * Read exists here.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStock d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.fall_off_percent);
            o.Write(d.fall_valley_value);
            o.Write(d.id);
            o.Write(d.max_rise_ratio);
            o.Write(d.min_fall_ratio);
            StringSerializer.LuaWrite(o, d.name);
            ConfAccess_ConfConditionSerializer.LuaWrite(o, d.open_conditions);
            o.Write(d.original_price);
            o.Write(d.rise_peak_value);
            o.Write(d.rise_up_percent);
            ArrayInt32Serializer.LuaWrite(o, d.stock_types);
        }
    }
}
