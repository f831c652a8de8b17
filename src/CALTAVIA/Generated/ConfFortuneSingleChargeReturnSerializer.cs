/*
 * Writes a ConfFortuneSingleChargeReturn as a presence flag, then activity_id, the bonus array,
 * chargeCommodityId, id and maxCount, in that order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneSingleChargeReturnSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneSingleChargeReturn d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.chargeCommodityId);
        o.Write(d.id);
        o.Write(d.maxCount);
    }

    
	}
}
