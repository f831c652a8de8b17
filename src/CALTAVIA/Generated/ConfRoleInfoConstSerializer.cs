using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleInfoConst, whose only field is an int array.
    /// </summary>
    public class ConfRoleInfoConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleInfoConst)o);
        }

        /// <summary>
        /// Returns null on a false flag. Otherwise it reads just the displaycurrencies array.
        /// </summary>
        public static ConfRoleInfoConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleInfoConst();
            d.displaycurrencies = ArrayInt32Serializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes a false flag only for a null record.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleInfoConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayInt32Serializer.Write(o, d.displaycurrencies);
        }
    }
}
