/*
 * Writes a word-experience table for Lua: a presence flag, the id, then the list of experience
 * ranges through their array serializer.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneDrawHeroWordExpSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneDrawHeroWordExp d) {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ArrayConfFortuneDrawHeroWordExp_WordExpRangeSerializer.LuaWrite(o, d.wordExpRanges);
        }
    }
}
