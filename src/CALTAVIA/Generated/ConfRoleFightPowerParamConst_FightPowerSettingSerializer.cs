using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for one fight-power setting: an attribute-parameter array followed by three ints.
    /// </summary>
    public class ConfRoleFightPowerParamConst_FightPowerSettingSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleFightPowerParamConst.FightPowerSetting)o);
        }

        /// <summary>
        /// Returns null on a false flag. The array is read first and consumes its own
        /// length-defined bytes before base_type.
        /// </summary>
        public static ConfRoleFightPowerParamConst.FightPowerSetting Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleFightPowerParamConst.FightPowerSetting();
            d.attr_params = ArrayConfRoleFightPowerParamConst_AttributeTypeParamSerializer.Read(o);
            // base_type is cast from a raw Int32 without validation.
            d.base_type = (RealAttributeType)o.ReadInt32();
            d.element = o.ReadInt32();
            d.param = o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Mirror of Read. A null setting writes only its false flag.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleFightPowerParamConst.FightPowerSetting d)
        {
            o.Write(d != null);
            if (d == null) return;
            ArrayConfRoleFightPowerParamConst_AttributeTypeParamSerializer.Write(o, d.attr_params);
            o.Write((Int32)d.base_type);
            o.Write(d.element);
            o.Write(d.param);
        }
    }
}
