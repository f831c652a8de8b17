/*
 * Writes a ConfFortuneSpiritTake as a presence flag and its fields in a fixed order, ending with
 * three string arrays.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneSpiritTakeSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneSpiritTake d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ConfBonusSerializer.LuaWrite(o, d.extra_award);
        o.Write(d.extra_probability);
        o.Write(d.id);
        o.Write(d.spirit);
        // Both times are stored as whole seconds, so 36,000,000,000 ticks (one hour) becomes 3600.
        o.Write(d.time_begin.Ticks / 10000000);
        o.Write(d.time_end.Ticks / 10000000);
        ArrayStringSerializer.LuaWrite(o, d.words_taken);
        ArrayStringSerializer.LuaWrite(o, d.words_time_unreached);
        ArrayStringSerializer.LuaWrite(o, d.words_untaken);
    }

    
	}
}
