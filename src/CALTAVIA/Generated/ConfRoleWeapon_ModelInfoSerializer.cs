using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for one weapon model's attach point, model, offset, rotation and scale.
    /// </summary>
    public class ConfRoleWeapon_ModelInfoSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleWeapon.ModelInfo)o);
        }

        /// <summary>
        /// Returns null on a false flag. The two strings come before the two vectors, and the scale
        /// float comes last. offest and rotate share a serializer, so swapping them fails silently.
        /// </summary>
        public static ConfRoleWeapon.ModelInfo Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleWeapon.ModelInfo();
            d.attach = StringSerializer.Read(o);
            d.model = StringSerializer.Read(o);
            d.offest = FFVector3Serializer.Read(o);
            d.rotate = FFVector3Serializer.Read(o);
            d.scale = o.ReadSingle();
            return d;
        }
        /// <summary>
        /// Mirror of Read. A null model writes only its false flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleWeapon.ModelInfo d)
        {
            o.Write(d != null);
            if (d == null) return;
            StringSerializer.Write(o, d.attach);
            StringSerializer.Write(o, d.model);
            FFVector3Serializer.Write(o, d.offest);
            FFVector3Serializer.Write(o, d.rotate);
            o.Write(d.scale);
        }
    }
}
