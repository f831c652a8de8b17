/*
 * Converts ConfShopItem.BuyLimitCondition arrays to and from binary through
 * ConfShopItem_BuyLimitConditionSerializer, framing each array with a null flag and an Int32
 * count. Read and Write mirror each other. LuaWrite keeps the same header and loop but calls the
 * element serializer's LuaWrite, and nothing in this class reads its output back.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopItem_BuyLimitConditionSerializer : IConfigSerializer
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
      Write(writer, (ConfShopItem.BuyLimitCondition[])o);
    }

    public static ConfShopItem.BuyLimitCondition[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfShopItem.BuyLimitCondition[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopItem.BuyLimitCondition[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopItem_BuyLimitConditionSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopItem.BuyLimitCondition[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_BuyLimitConditionSerializer.Write(o, d[i]);
      }
    }

    /// <summary>
    /// Uses the same null flag and count as Write, so only the element encoding differs.
    /// </summary>
    public static void LuaWrite(BinaryWriter o, ConfShopItem.BuyLimitCondition[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_BuyLimitConditionSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
