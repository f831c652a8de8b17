/*
 * Serializes ConfWeddingSceneConst as a presence flag, the gifts array, summon_cd and the
 * ui_bundle string. Write and Read share one layout, and LuaWrite emits the same fields in the
 * same order for the Lua stream. The IConfigSerializer members route untyped calls through a cast
 * to the static methods.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWeddingSceneConstSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfWeddingSceneConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfWeddingGiftSerializer.LuaWrite(o, d.gifts);
            o.Write(d.summon_cd);
            StringSerializer.LuaWrite(o, d.ui_bundle);
        }

        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfWeddingSceneConst)o);
        }

        public static ConfWeddingSceneConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfWeddingSceneConst ret = new ConfWeddingSceneConst();
            ret.gifts = ArrayConfWeddingGiftSerializer.Read(o);
            // Read takes summon_cd as a 4-byte float, so the value written for it must be exactly
            // four bytes; otherwise ui_bundle is read from the wrong offset.
            ret.summon_cd = o.ReadSingle();
            ret.ui_bundle = StringSerializer.Read(o);
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWeddingSceneConst d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayConfWeddingGiftSerializer.Write(o, d.gifts);
            o.Write(d.summon_cd);
            StringSerializer.Write(o, d.ui_bundle);
        }
    }
}
