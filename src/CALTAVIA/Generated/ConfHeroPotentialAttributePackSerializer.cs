/*
 * Writes and reads ConfHeroPotentialAttributePack records: a presence flag followed by attrset_id,
 * max_value and min_value as Int32 values. LuaWrite has no nested fields, so its bytes are
 * identical to Write's: 13 per record (1 + 3 × 4), or a single zero byte for null.
 */
using System.IO;

namespace CALTAVIA.Generated
{
    public class ConfHeroPotentialAttributePackSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfHeroPotentialAttributePack d)
        {
			o.Write(d != null);
            if (d == null) return;
            o.Write(d.attrset_id);
            o.Write(d.max_value);
            o.Write(d.min_value);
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
            Write(writer, (ConfHeroPotentialAttributePack)o);
        }

        public static ConfHeroPotentialAttributePack Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            ConfHeroPotentialAttributePack t = new ConfHeroPotentialAttributePack();
            t.attrset_id = o.ReadInt32();
            // max_value comes before min_value on the wire. The stream holds no names, so
            // reversing the order in only one method would swap the bounds silently.
            t.max_value = o.ReadInt32();
            t.min_value = o.ReadInt32();

            return t;
        }

        public static void Write(BinaryWriter o, ConfHeroPotentialAttributePack d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.attrset_id);
            o.Write(d.max_value);
            o.Write(d.min_value);
        }
    }
}
