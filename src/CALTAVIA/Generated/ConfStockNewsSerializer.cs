/*
 * Provides LuaWrite for a stock news record and for its nested NewsInfluence entries. Each starts
 * with its own presence flag, and the record's type enum is written as an int. Neither class reads
 * data back.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockNewsSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockNews d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.influenced_time);
            ArrayConfStockNews_NewsInfluenceSerializer.LuaWrite(o, d.newsinfluences);
            o.Write(d.non_repetitive_ratio);
            StringSerializer.LuaWrite(o, d.text);
            o.Write((int)d.type);
            o.Write(d.type_weight);
        }
    }
    public class ConfStockNews_NewsInfluenceSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockNews.NewsInfluence d)
        {
            o.Write(d != null);
            if (d == null) return;
            // Each influence entry is written as its flag followed by these two fields, in this
            // order.
            o.Write(d.influent_stock_type);
            o.Write(d.influent_value);
        }
    }
}
