/*
 * Serializes ConfShopRefreshTime.ShopAutoRefresh arrays as a presence bool, an Int32 count and one
 * record per element written by ConfShopRefreshTime_ShopAutoRefreshSerializer. Read consumes them
 * in the same order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopRefreshTime_ShopAutoRefreshSerializer : IConfigSerializer
  {
    public ConfigFieldInfo[] Fields
    {
      // Returns null, so this array type offers no field list.
      get { return null; }
    }

    object IConfigSerializer.Read(BinaryReader reader)
    {
      return Read(reader);
    }

    void IConfigSerializer.Write(BinaryWriter writer, object o)
    {
      Write(writer, (ConfShopRefreshTime.ShopAutoRefresh[])o);
    }

    public static ConfShopRefreshTime.ShopAutoRefresh[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfShopRefreshTime.ShopAutoRefresh[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopRefreshTime.ShopAutoRefresh[count];
      for (int i = 0; i < count; ++i)
      {
        // Each element record is read to its end before the next begins, so one misread element
        // shifts every later one.
        result[i] = ConfShopRefreshTime_ShopAutoRefreshSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopRefreshTime.ShopAutoRefresh[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopRefreshTime_ShopAutoRefreshSerializer.Write(o, d[i]);
      }
    }
  }
}
