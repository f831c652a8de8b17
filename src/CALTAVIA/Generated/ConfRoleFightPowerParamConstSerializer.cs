using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for the fight-power constants record: an int, an array of settings, and another
    /// int.
    /// </summary>
    public class ConfRoleFightPowerParamConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleFightPowerParamConst)o);
        }

        /// <summary>
        /// Returns null on a false flag. The two int factors surround the array, so the array's own
        /// encoding must be read fully before skill_base_fight_power_factor.
        /// </summary>
        public static ConfRoleFightPowerParamConst Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleFightPowerParamConst();
            d.eidolon_base_fight_power_factor = o.ReadInt32();
            d.settings = ArrayConfRoleFightPowerParamConst_FightPowerSettingSerializer.Read(o);
            d.skill_base_fight_power_factor = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// The null case writes one false byte. Otherwise it writes the int, then the settings
        /// array, then the int, matching Read.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleFightPowerParamConst d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.eidolon_base_fight_power_factor);
            ArrayConfRoleFightPowerParamConst_FightPowerSettingSerializer.Write(o, d.settings);
            o.Write(d.skill_base_fight_power_factor);
        }
    }
}
