/*
 * Writes a ConfFortuneSecondLoginAward as a presence flag, then its fields in a fixed order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneSecondLoginAwardSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneSecondLoginAward d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        StringSerializer.LuaWrite(o, d.award_desc);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.id);
        StringSerializer.LuaWrite(o, d.main_town_icon);
        // Stores whole seconds, so 25,000,000 ticks (2.5 s) is written as 2.
        o.Write(d.relative_begin_time.Ticks / 10000000);
    }

    
	}
}
