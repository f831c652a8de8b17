/*
 * Writes a ConfFortuneShare as a presence flag, then activity_id, the bonus, the dialogInfo
 * string, id, and the shareBg and topInfo strings, in that order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneShareSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneShare d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ConfBonusSerializer.LuaWrite(o, d.bonus);
        StringSerializer.LuaWrite(o, d.dialogInfo);
        o.Write(d.id);
        StringSerializer.LuaWrite(o, d.shareBg);
        StringSerializer.LuaWrite(o, d.topInfo);
    }

    
	}
}
