/*
 * Writes a festival record for Lua: a presence flag, activity id, bonus array, id and index, then
 * the tab list through its array serializer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestivalSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestival d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
            o.Write(d.id);
            o.Write(d.index);
            ArrayConfFortuneFestival_TabSerializer.LuaWrite(o, d.tabs);
        }
    }
}
