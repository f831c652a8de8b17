/*
 * Writes a festival task description for Lua after a presence flag: bonuses, des, icon, id, name,
 * path-find and record-condition values, the refresh_type enum as a 32-bit integer, and the server
 * backup flag.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalTaskInfoSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestivalTaskInfo d) {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            StringSerializer.LuaWrite(o, d.des);
            StringSerializer.LuaWrite(o, d.icon);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            ConfPathFindSerializer.LuaWrite(o, d.path_find);
            ObjectiveConditionSerializer.LuaWrite(o, d.record_condition);
            o.Write((int)d.refresh_type);
            o.Write(d.server_backup_when_complete);
        }
    }
}
