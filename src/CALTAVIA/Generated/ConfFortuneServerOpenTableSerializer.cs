/*
 * Writes a ConfFortuneServerOpenTable as a presence flag, then its fields in a fixed order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneServerOpenTableSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneServerOpenTable d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        o.Write(d.id);
        ArrayInt32Serializer.LuaWrite(o, d.records);
        // End is written before start; both are tick counts divided by 10,000,000, so they are
        // whole seconds with any fraction dropped.
        o.Write(d.relative_end_time.Ticks / 10000000);
        o.Write(d.relative_start_time.Ticks / 10000000);
        ArrayStringSerializer.LuaWrite(o, d.tab_names);
    }

    
	}
}
