/*
 * Writes a double-award record for Lua: a presence flag, activity id, description string, the list
 * of double-info entries, id and path-find record, each nested value through its own serializer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDoubleAwardSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDoubleAward d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.activity_id);
            StringSerializer.LuaWrite(o, d.description);
            ArrayConfFortuneDoubleAward_FortuneDoubleInfoSerializer.LuaWrite(o, d.fortune_double_list);
            o.Write(d.id);
            ConfPathFindSerializer.LuaWrite(o, d.path_find);
        }
    }
}
