/*
 * Provides LuaWrite for a news control record and for its nested StockNewsCount entries. Each
 * writes its own presence flag before its fields, and neither class offers a Read.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockNewsControllSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockNewsControll d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ArrayConfStockNewsControll_StockNewsCountSerializer.LuaWrite(o, d.stocknewscounts);
            o.Write(d.time);
            o.Write(d.weigth);
        }
    }
    public class ConfStockNewsControll_StockNewsCountSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockNewsControll.StockNewsCount d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.count);
            // news_type is an enum written as its int value after count.
            o.Write((int)d.news_type);
        }
    }
}
