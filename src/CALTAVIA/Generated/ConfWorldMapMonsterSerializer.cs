/*
 * Reads and writes ConfWorldMapMonster records: a presence flag, the actions string array, id, the
 * model string and transform_index. There is no LuaWrite, so these records are handled only
 * through Read, Write and the IConfigSerializer members that forward to them.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfWorldMapMonsterSerializer : IConfigSerializer
    {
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
            Write(writer, (ConfWorldMapMonster)o);
        }

        public static ConfWorldMapMonster Read(BinaryReader o)
        {
            // A null monster takes one byte in the stream and comes back as null.
            if (!o.ReadBoolean()) { return null; }
            ConfWorldMapMonster ret = new ConfWorldMapMonster();
            ret.actions = ArrayStringSerializer.Read(o);
            ret.id = o.ReadInt32();
            ret.model = StringSerializer.Read(o);
            ret.transform_index = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfWorldMapMonster d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            ArrayStringSerializer.Write(o, d.actions);
            o.Write(d.id);
            StringSerializer.Write(o, d.model);
            o.Write(d.transform_index);
        }
    }
}
