/*
 * Writes a stock type as a presence flag, an int id and a name string, for LuaWrite output only.
 */
using System.IO;

namespace CALTAVIA.Generated {
    public class ConfStockTypeSerializer {
        public static void LuaWrite(BinaryWriter o, ConfStockType d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
        }
    }
}
