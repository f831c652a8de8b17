/*
 * Serializes ConfShopItem.GrowPrice arrays as a presence byte, a four-byte count and each element
 * from ConfShopItem_GrowPriceSerializer in index order. Read undoes Write. LuaWrite repeats the
 * framing but writes elements with the element serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopItem_GrowPriceSerializer : IConfigSerializer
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
      Write(writer, (ConfShopItem.GrowPrice[])o);
    }

    public static ConfShopItem.GrowPrice[] Read(BinaryReader o)
    {
      // Example: a null array round-trips as one false byte. An empty array is written as true
      // plus a count of 0, five bytes in all, and reads back empty, not null.
      if (!o.ReadBoolean()) return null;
      ConfShopItem.GrowPrice[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopItem.GrowPrice[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopItem_GrowPriceSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopItem.GrowPrice[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_GrowPriceSerializer.Write(o, d[i]);
      }
    }

    public static void LuaWrite(BinaryWriter o, ConfShopItem.GrowPrice[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_GrowPriceSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
