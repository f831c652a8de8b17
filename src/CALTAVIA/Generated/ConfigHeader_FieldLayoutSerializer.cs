/*
 * Reads and writes one ConfigHeader.FieldLayout: a presence flag, the elemOffset map through
 * Dictionary_Int32_Int32Serializer, mode as an int cast to ConfigFieldInfo.Mode, then offset and
 * size. Read and Write use the same order, and the explicit interface members forward to them.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ConfigHeader_FieldLayoutSerializer : IConfigSerializer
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
            Write(writer, (ConfigHeader.FieldLayout)o);
        }

        public static ConfigHeader.FieldLayout Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) { return null; }
            ConfigHeader.FieldLayout ret = new ConfigHeader.FieldLayout();
            ret.elemOffset = Dictionary_Int32_Int32Serializer.Read(o);
            // mode is stored as its int value, so renumbering ConfigFieldInfo.Mode changes how
            // existing headers decode. The cast makes no range check.
            ret.mode = (ConfigFieldInfo.Mode)o.ReadInt32();
            ret.offset = o.ReadInt32();
            ret.size = o.ReadInt32();
            return ret;
        }

        public static void Write(BinaryWriter o, ConfigHeader.FieldLayout d)
        {
            o.Write(d != null);
            if (d == null) { return; }
            Dictionary_Int32_Int32Serializer.Write(o, d.elemOffset);
            o.Write((int)d.mode);
            o.Write(d.offset);
            o.Write(d.size);
        }
    }
}
