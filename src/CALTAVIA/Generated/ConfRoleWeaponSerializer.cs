using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for weapon records with optional left and right models.
    /// </summary>
    public class ConfRoleWeaponSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleWeapon)o);
        }

        /// <summary>
        /// Returns null on a false flag. Either weapon model may be null independently, because
        /// each carries its own flag. Swapping the left and right lines exchanges them silently.
        /// </summary>
        public static ConfRoleWeapon Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleWeapon();
            d.id = o.ReadInt32();
            d.left_weapon = ConfRoleWeapon_ModelInfoSerializer.Read(o);
            d.right_weapon = ConfRoleWeapon_ModelInfoSerializer.Read(o);
            d.weapon_type = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes false alone for null, otherwise in the same order Read expects.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleWeapon d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.id);
            ConfRoleWeapon_ModelInfoSerializer.Write(o, d.left_weapon);
            ConfRoleWeapon_ModelInfoSerializer.Write(o, d.right_weapon);
            o.Write(d.weapon_type);
        }
    }
}
