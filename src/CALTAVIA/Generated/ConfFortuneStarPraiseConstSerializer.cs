/*
 * Writes a ConfFortuneStarPraiseConst as a presence flag followed, when non-null, by its
 * praise_reward bonus array.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneStarPraiseConstSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneStarPraiseConst d) {
        o.Write(d != null);
        if (d == null)
            return;
        ArrayConfBonusSerializer.LuaWrite(o, d.praise_reward);
    }

    
	}
}
