/*
 * Reads and writes ConfHeroPotentialConst.LuckLib entries, each a presence flag plus id and weight
 * as Int32 values. With no nested fields, LuaWrite produces the same bytes as Write: 9 per entry
 * (1 + 2 × 4), or one zero byte for null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialConst_LuckLibSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialConst.LuckLib d)
        {
			o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.weight);
        }


        public ConfigFieldInfo[] Fields
        {
            get
            {
                return null;
            }
        }

        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfHeroPotentialConst.LuckLib)o);
        }

        public static ConfHeroPotentialConst.LuckLib Read(BinaryReader o)
        {
            // A false flag returns null at once, so a null entry occupies exactly one byte in the
            // stream.
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialConst.LuckLib t = new ConfHeroPotentialConst.LuckLib();
            t.id = o.ReadInt32();
            t.weight = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialConst.LuckLib d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            o.Write(d.weight);
        }
    }
}
