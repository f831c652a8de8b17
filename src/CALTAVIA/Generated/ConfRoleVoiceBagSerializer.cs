using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for a voice bag: strings and string arrays in a fixed order.
    /// </summary>
    public class ConfRoleVoiceBagSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleVoiceBag)o);
        }

        /// <summary>
        /// Returns null on a false flag. The order is string, array, string, string, array.
        /// Swapping a string with an array line breaks decoding, because the two use different
        /// serializers.
        /// </summary>
        public static ConfRoleVoiceBag Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleVoiceBag();
            d.desc = StringSerializer.Read(o);
            d.events = ArrayStringSerializer.Read(o);
            d.name = StringSerializer.Read(o);
            d.panel_bg = StringSerializer.Read(o);
            d.panel_dec = ArrayStringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Mirror of Read. A null bag writes just its false flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleVoiceBag d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.desc);
            ArrayStringSerializer.Write(o, d.events);
            StringSerializer.Write(o, d.name);
            StringSerializer.Write(o, d.panel_bg);
            ArrayStringSerializer.Write(o, d.panel_dec);
        }
    }
}
