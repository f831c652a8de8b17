/*
 * Serializes the fortune constants bundle, which nests five sub-configurations, each handed to its
 * own serializer. There are two layouts: LuaWrite for the Lua side, and a Read/Write pair reached
 * through IConfigSerializer. The binary pair must stay in step field by field, because Read
 * consumes the nested records in the order Write emitted them.
 */
using System.IO;
using UnityEngine;
using LitJson;
using ICSharpCode.SharpZipLib.GZip;

namespace CALTAVIA.Generated {
    public class ConfFortuneConstSerializer : IConfigSerializer {
        public static void LuaWrite(BinaryWriter o, ConfFortuneConst d) {
            o.Write(d != null);
            if (d == null) return;
            ConfDailyTargetConstSerializer.LuaWrite(o, d.dailytargetconst);
            ConfFortuneFirstNewIconSerializer.LuaWrite(o, d.firstnewconst);
            ConfFortuneLuhanFlowerConstSerializer.LuaWrite(o, d.luhanflowerconst);
            ConfOpenServerConstSerializer.LuaWrite(o, d.openserverconst);
            ConfFortuneRebateConstSerializer.LuaWrite(o, d.rebateconst);
            // This trailing boolean exists only in the Lua layout; Write and Read stop after the
            // rebate constants, so neither stream can be read with the other's reader.
            o.Write(d.show_luhan_feature_in_fortune_main);
        }
        public ConfigFieldInfo[] Fields {
            get {
                return null;
            }
        }
        object IConfigSerializer.Read(System.IO.BinaryReader reader) {
            return Read(reader);
        }
        void IConfigSerializer.Write(System.IO.BinaryWriter writer, object o) {
            Write(writer, (ConfFortuneConst)o);
        }
        public static ConfFortuneConst Read(System.IO.BinaryReader o) {
            if (!o.ReadBoolean()) return null;
            ConfFortuneConst d = new ConfFortuneConst();
            // Nested records are read in the same order Write writes them; swapping any two of
            // these lines would misalign every later read.
            d.dailytargetconst = ConfDailyTargetConstSerializer.Read(o);
            d.firstnewconst = ConfFortuneFirstNewIconSerializer.Read(o);
            d.luhanflowerconst = ConfFortuneLuhanFlowerConstSerializer.Read(o);
            d.openserverconst = ConfOpenServerConstSerializer.Read(o);
            d.rebateconst = ConfFortuneRebateConstSerializer.Read(o);
            return d;
        }
        public static void Write(System.IO.BinaryWriter o, ConfFortuneConst d) {
            o.Write(d != null);
            if (d == null) return;
            ConfDailyTargetConstSerializer.Write(o, d.dailytargetconst);
            ConfFortuneFirstNewIconSerializer.Write(o, d.firstnewconst);
            ConfFortuneLuhanFlowerConstSerializer.Write(o, d.luhanflowerconst);
            ConfOpenServerConstSerializer.Write(o, d.openserverconst);
            ConfFortuneRebateConstSerializer.Write(o, d.rebateconst);
        }
    }
}
