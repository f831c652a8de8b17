using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the level experience table row.
    /// </summary>
    public class ConfRoleLevelExpSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleLevelExp)o);
        }

        /// <summary>
        /// Returns null on a false flag. exp is an Int64 of eight bytes, while the other six fields
        /// are four-byte ints. That gives 32 bytes after the flag, and the order must match Write.
        /// </summary>
        public static ConfRoleLevelExp Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleLevelExp();
            // ReadInt64 pairs with Write(long). Changing exp's type on either side alone would
            // shift every later field by four bytes.
            d.exp = o.ReadInt64();
            d.heropoint_max = o.ReadInt32();
            d.level = o.ReadInt32();
            d.spirit_growth = o.ReadInt32();
            d.spirit_max = o.ReadInt32();
            d.stamina_growth = o.ReadInt32();
            d.stamina_max = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes only a false flag for null. d.exp must stay a long to produce eight bytes.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleLevelExp d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.exp);
            o.Write(d.heropoint_max);
            o.Write(d.level);
            o.Write(d.spirit_growth);
            o.Write(d.spirit_max);
            o.Write(d.stamina_growth);
            o.Write(d.stamina_max);
        }
    }
}
