using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the scene distance constants, typed as Metadata.ConfSceneDataConst.
    /// </summary>
    public class ConfSceneDataConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (Metadata.ConfSceneDataConst)o);
        }

        /// <summary>
        /// Returns null on a false flag. The wire order is high, low, then mid, not sorted by size;
        /// keep it identical to Write.
        /// </summary>
        public static Metadata.ConfSceneDataConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new Metadata.ConfSceneDataConst();
            d.high_distance = o.ReadSingle();
            d.low_distance = o.ReadSingle();
            d.mid_distance = o.ReadSingle();
            return d;
        }
        /// <summary>
        /// Writes one false byte for null, otherwise twelve bytes of singles after the flag.
        /// </summary>
        public static void Write(BinaryWriter o, Metadata.ConfSceneDataConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.high_distance);
            o.Write(d.low_distance);
            o.Write(d.mid_distance);
        }
    }
}
