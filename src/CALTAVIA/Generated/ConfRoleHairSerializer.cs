using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for ConfRoleHair records: a colour array, a gender enum, three icon strings, an
    /// id and a model path.
    /// </summary>
    public class ConfRoleHairSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleHair)o);
        }

        /// <summary>
        /// Returns null on a false flag. Field order must match Write. The colour array comes
        /// first, and its encoding determines where gender starts.
        /// </summary>
        public static ConfRoleHair Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleHair();
            d.diy_colors = ArrayFFColorSerializer.Read(o);
            // gender is stored as an Int32 and cast back unchecked.
            d.gender = (Gender)o.ReadInt32();
            d.hair_icon_only = StringSerializer.Read(o);
            d.hair_icon_path_back = StringSerializer.Read(o);
            d.hair_icon_path_front = StringSerializer.Read(o);
            d.id = o.ReadInt32();
            d.model_path = StringSerializer.Read(o);
            return d;
        }
        /// <summary>
        /// Writes false alone for null. Otherwise it writes the fields in Read's order, with gender
        /// written as Int32.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleHair d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayFFColorSerializer.Write(o, d.diy_colors);
            o.Write((Int32)d.gender);
            StringSerializer.Write(o, d.hair_icon_only);
            StringSerializer.Write(o, d.hair_icon_path_back);
            StringSerializer.Write(o, d.hair_icon_path_front);
            o.Write(d.id);
            StringSerializer.Write(o, d.model_path);
        }
    }
}
