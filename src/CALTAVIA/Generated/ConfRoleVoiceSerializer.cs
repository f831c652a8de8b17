using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleVoice: an id and an array of voice bags.
    /// </summary>
    public class ConfRoleVoiceSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleVoice)o);
        }

        /// <summary>
        /// Returns null on a false flag. The id comes first, then the bag array, each element of
        /// which carries its own presence flag.
        /// </summary>
        public static ConfRoleVoice Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleVoice();
            d.id = o.ReadInt32();
            d.voice_bags = ArrayConfRoleVoiceBagSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes only false for null. Otherwise it writes the id, then the bags.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleVoice d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ArrayConfRoleVoiceBagSerializer.Write(o, d.voice_bags);
        }
    }
}
