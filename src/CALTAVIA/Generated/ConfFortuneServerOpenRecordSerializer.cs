/*
 * Writes a ConfFortuneServerOpenRecord as a presence flag followed by its fields in a fixed order.
 * Strings, the cost, the path_find value, the bonus array and recordCondition go to their own
 * LuaWrite helpers.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneServerOpenRecordSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneServerOpenRecord d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.buy_limit);
        ConfCostSerializer.LuaWrite(o, d.cost);
        o.Write(d.cost_without_discount);
        StringSerializer.LuaWrite(o, d.customize_description);
        StringSerializer.LuaWrite(o, d.desc);
        o.Write(d.id);
        ConfPathFindSerializer.LuaWrite(o, d.path_find);
        ObjectiveConditionSerializer.LuaWrite(o, d.recordCondition);
        o.Write(d.server_backup_when_complete);
        o.Write(d.tab_index);
        // The enum goes out as its underlying int value.
        o.Write((int)d.tab_type);
    }

    
	}
}
