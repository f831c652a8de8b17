/*
 * Reads and writes ConfRoleFightPowerParamConst.FightPowerSetting arrays. Write emits a presence
 * bool, the length and each element through
 * ConfRoleFightPowerParamConst_FightPowerSettingSerializer, and Read consumes the same sequence to
 * rebuild the array.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRoleFightPowerParamConst_FightPowerSettingSerializer : IConfigSerializer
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
      // The cast throws InvalidCastException unless o is this array type or null.
      Write(writer, (ConfRoleFightPowerParamConst.FightPowerSetting[])o);
    }

    public static ConfRoleFightPowerParamConst.FightPowerSetting[] Read(BinaryReader o)
    {
      // Example: a stream holding false returns null after one byte. A stream holding true, 2,
      // then two element records returns a two-element array.
      if (!o.ReadBoolean()) return null;
      ConfRoleFightPowerParamConst.FightPowerSetting[] result = null;
      int count = o.ReadInt32();
      result = new ConfRoleFightPowerParamConst.FightPowerSetting[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRoleFightPowerParamConst_FightPowerSettingSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRoleFightPowerParamConst.FightPowerSetting[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRoleFightPowerParamConst_FightPowerSettingSerializer.Write(o, d[i]);
      }
    }
  }
}
