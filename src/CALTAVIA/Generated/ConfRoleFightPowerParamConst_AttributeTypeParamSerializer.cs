using System;
using System.IO;
namespace CALTAVIA.Generated
{
    /// <summary>
    /// Serializer for an attribute-type/parameter pair inside the fight-power settings.
    /// </summary>
    public class ConfRoleFightPowerParamConst_AttributeTypeParamSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader)
        {
            return Read(reader);
        }

        void IConfigSerializer.Write(BinaryWriter writer, object o)
        {
            Write(writer, (ConfRoleFightPowerParamConst.AttributeTypeParam)o);
        }

        /// <summary>
        /// Returns null on a false flag. param precedes type on the wire; both are four-byte ints,
        /// so a swap would exchange values silently.
        /// </summary>
        public static ConfRoleFightPowerParamConst.AttributeTypeParam Read(BinaryReader o)
        {
            if (!o.ReadBoolean()) return null;
            var d = new ConfRoleFightPowerParamConst.AttributeTypeParam();
            d.param = o.ReadInt32();
            d.type = (RealAttributeType)o.ReadInt32();
            return d;
        }
        /// <summary>
        /// Writes a false flag only for null. type is stored as its Int32 value.
        /// </summary>
        public static void Write(BinaryWriter o, ConfRoleFightPowerParamConst.AttributeTypeParam d)
        {
            o.Write(d != null);
            if (d == null) return;
            o.Write(d.param);
            o.Write((Int32)d.type);
        }
    }
}
