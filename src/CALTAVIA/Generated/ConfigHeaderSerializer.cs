/*
 * Reads and writes a ConfigHeader: a presence flag, bodySize, the contents array of field layouts
 * through ArrayConfigHeader_FieldLayoutSerializer, then headerSize. There is no LuaWrite; Read and
 * Write mirror each other, and the IConfigSerializer members forward to them.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfigHeaderSerializer : IConfigSerializer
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
            Write(writer, (ConfigHeader)o);
        }

        public static ConfigHeader Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfigHeader ret = new ConfigHeader();
            ret.bodySize = o.ReadInt32();
            ret.contents = ArrayConfigHeader_FieldLayoutSerializer.Read(o);
            // headerSize comes after the variable-length contents array, so it can only be reached
            // once every layout entry has been read.
            ret.headerSize = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfigHeader d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            o.Write(d.bodySize);
            ArrayConfigHeader_FieldLayoutSerializer.Write(o, d.contents);
            o.Write(d.headerSize);
        }
    }
}
