/*
 * Writes a festival happy record for Lua after a presence flag, combining scalars with bonus,
 * cost, string, path-find and objective-condition values that go through their own serializers.
 */
using System.IO;
using UnityEngine;
using LitJson;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalHappyRecordSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalHappyRecord d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.buy_limit);
            ConfCostSerializer.LuaWrite(o, d.cost);
            o.Write(d.cost_without_discount);
            StringSerializer.LuaWrite(o, d.customize_description);
            StringSerializer.LuaWrite(o, d.desc);
            o.Write(d.happy_point);
            o.Write(d.id);
            ConfPathFindSerializer.LuaWrite(o, d.path_find);
            ObjectiveConditionSerializer.LuaWrite(o, d.recordCondition);
            o.Write(d.server_backup_when_complete);
            o.Write(d.tab_index);
            // The tab type enum is written last as a 32-bit integer, so a reader must take four
            // bytes here and cast them back.
            o.Write((int)d.tab_type);
        }
    }
}
