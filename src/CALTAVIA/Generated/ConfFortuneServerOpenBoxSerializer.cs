/*
 * Writes a ConfFortuneServerOpenBox as a presence flag, then activity_id, the bonus array, id and
 * record_count; a null object yields only a false flag.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneServerOpenBoxSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneServerOpenBox d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.id);
        o.Write(d.record_count);
    }

    
	}
}
