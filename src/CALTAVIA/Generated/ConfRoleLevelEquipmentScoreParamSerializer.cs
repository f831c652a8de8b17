using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for per-level equipment score expectations: three floats, then the level.
    /// </summary>
    public class ConfRoleLevelEquipmentScoreParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleLevelEquipmentScoreParam)o);
        }

        /// <summary>
        /// Returns null on a false flag. The three 4-byte singles precede the 4-byte int level, and
        /// this order must mirror Write.
        /// </summary>
        public static ConfRoleLevelEquipmentScoreParam Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleLevelEquipmentScoreParam();
            d.expectation_attack_abs = o.ReadSingle();
            d.expectation_defence_abs = o.ReadSingle();
            d.expectation_hp_abs = o.ReadSingle();
            d.level = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes one false byte for null, and otherwise sixteen bytes of fields after the flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleLevelEquipmentScoreParam d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.expectation_attack_abs);
            o.Write(d.expectation_defence_abs);
            o.Write(d.expectation_hp_abs);
            o.Write(d.level);
        }
    }
}
