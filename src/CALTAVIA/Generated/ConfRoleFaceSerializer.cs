using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleFace records: a presence flag, two strings, a gender enum, an id,
    /// then three path strings.
    /// </summary>
    public class ConfRoleFaceSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleFace)o);
        }

        /// <summary>
        /// Returns null on a false flag. The order must match Write. gender is read as a raw Int32
        /// and cast, so unknown values pass through unchanged.
        /// </summary>
        public static ConfRoleFace Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleFace();
            d.face_icon_only = StringSerializer.Read(o);
            d.face_icon_path = StringSerializer.Read(o);
            d.gender = (Gender)o.ReadInt32();
            d.id = o.ReadInt32();
            d.model_path_high_poly = StringSerializer.Read(o);
            d.model_path_low_poly = StringSerializer.Read(o);
            d.morpher_path = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes only the false flag for null. Enums are written as Int32 to keep four bytes per
        /// value.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleFace d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.face_icon_only);
            StringSerializer.Write(o, d.face_icon_path);
            o.Write((Int32)d.gender);
            o.Write(d.id);
            StringSerializer.Write(o, d.model_path_high_poly);
            StringSerializer.Write(o, d.model_path_low_poly);
            StringSerializer.Write(o, d.morpher_path);
        }
    }
}
