/*
 * Writes one festival tab for Lua: a presence flag, id, the name string, then the type enum as a
 * 32-bit integer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneFestival_TabSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneFestival.Tab d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            o.Write((int)d.type);
        }
    }
}
