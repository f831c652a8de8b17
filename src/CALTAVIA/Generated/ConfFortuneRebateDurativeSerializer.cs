/*
 * Writes a ConfFortuneRebateDurative as a presence flag, then activity_id, durative_day, id, the
 * nested bonus and rebate_ratio, in that fixed order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneRebateDurativeSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneRebateDurative d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        o.Write(d.durative_day);
        o.Write(d.id);
        ConfBonusSerializer.LuaWrite(o, d.rebate_bonus);
        o.Write(d.rebate_ratio);
    }

    
	}
}
