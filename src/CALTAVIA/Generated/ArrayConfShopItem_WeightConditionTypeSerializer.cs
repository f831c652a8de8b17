/*
 * Converts ConfShopItem.WeightConditionType arrays to and from binary: a bool flag for null, an
 * Int32 count, then each element through ConfShopItem_WeightConditionTypeSerializer in index
 * order. The interface members cast through object and forward to the static Read and Write.
 * LuaWrite shares their framing.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopItem_WeightConditionTypeSerializer : IConfigSerializer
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
      Write(writer, (ConfShopItem.WeightConditionType[])o);
    }

    public static ConfShopItem.WeightConditionType[] Read(BinaryReader o)
    {
      // The flag must be read first. Skipping it would make ReadInt32 misread the count.
      if (!o.ReadBoolean()) return null;
      ConfShopItem.WeightConditionType[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopItem.WeightConditionType[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopItem_WeightConditionTypeSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopItem.WeightConditionType[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_WeightConditionTypeSerializer.Write(o, d[i]);
      }
    }

    /// <summary>
    /// Here elements go through the element's LuaWrite instead of Write.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfShopItem.WeightConditionType[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_WeightConditionTypeSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
