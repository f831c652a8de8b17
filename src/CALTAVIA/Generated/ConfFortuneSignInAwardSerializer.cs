/*
 * Writes a ConfFortuneSignInAward as a presence flag and its fields in a fixed order, ending with
 * round. Strings, the bonus array and the modelparas array go to their LuaWrite helpers.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneSignInAwardSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneSignInAward d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        StringSerializer.LuaWrite(o, d.hero_description);
        o.Write(d.id);
        StringSerializer.LuaWrite(o, d.inspiration_word);
        ArrayConfFortuneSignInHeroModelParamSerializer.LuaWrite(o, d.modelparas);
        o.Write(d.round);
    }

    
	}
}
