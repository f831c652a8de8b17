/*
 * Serializes arrays of ConfRoleFightPowerParamConst.AttributeTypeParam with a null flag, an Int32
 * count and one record per element from ConfRoleFightPowerParamConst_AttributeTypeParamSerializer.
 * The explicit interface members let callers holding an IConfigSerializer reach the static Read
 * and Write through object.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRoleFightPowerParamConst_AttributeTypeParamSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      get { return null; }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      Write(writer, (ConfRoleFightPowerParamConst.AttributeTypeParam[])o);
    }

    public static ConfRoleFightPowerParamConst.AttributeTypeParam[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRoleFightPowerParamConst.AttributeTypeParam[] result = null;
      // ReadInt32 takes four little-endian bytes. A truncated stream throws EndOfStreamException
      // here, before any allocation.
      int count = o.ReadInt32();
      result = new ConfRoleFightPowerParamConst.AttributeTypeParam[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRoleFightPowerParamConst_AttributeTypeParamSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRoleFightPowerParamConst.AttributeTypeParam[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRoleFightPowerParamConst_AttributeTypeParamSerializer.Write(o, d[i]);
      }
    }
  }
}
