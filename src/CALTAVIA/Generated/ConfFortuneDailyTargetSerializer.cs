/*
 * Writes a daily-target record for Lua after one presence flag, interleaving scalar fields with
 * string, path-find and objective-condition values that each go through their own serializer; a
 * null record writes only false.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDailyTargetSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDailyTarget d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            StringSerializer.LuaWrite(o, d.customize_description);
            o.Write(d.id);
            o.Write(d.open_level);
            ConfPathFindSerializer.LuaWrite(o, d.path_find);
            o.Write(d.server_backup_when_complete);
            ObjectiveConditionSerializer.LuaWrite(o, d.target_condition);
        }
    }
}
