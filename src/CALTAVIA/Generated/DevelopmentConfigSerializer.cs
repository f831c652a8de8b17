/*
 * Serializes development configuration as a presence flag, a 32-bit host config index and an array
 * of host player info entries. The array's encoding is delegated to the array serializer.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class DevelopmentConfigSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields
        {
            get { return null; }
        }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return DevelopmentConfigSerializer.Read(reader);
        }
        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            DevelopmentConfigSerializer.Write(writer, (Metadata.DevelopmentConfig)o);
        }
        public static Metadata.DevelopmentConfig Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            Metadata.DevelopmentConfig m = new Metadata.DevelopmentConfig();
            // The index is read before the array, so the reader is positioned at the array's own
            // data when ArrayHostPlayerInfoConfigSerializer takes over.
            m.hostConfigIndex = o.ReadInt32();
            m.hostPlayerInfos = ArrayHostPlayerInfoConfigSerializer.Read(o);
            return m;
        }
        public static void Write(BinaryWriter o, Metadata.DevelopmentConfig d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.hostConfigIndex);
            // This writer does not check the array for null; it passes it straight to the array
            // serializer.
            ArrayHostPlayerInfoConfigSerializer.Write(o, d.hostPlayerInfos);
        }
    }
}
