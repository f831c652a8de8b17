/*
 * Writes ConfSurpriseShopConst.ShopGroup arrays as a null flag, an Int32 length, then each element
 * through ConfSurpriseShopConst_ShopGroupSerializer.LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfSurpriseShopConst_ShopGroupSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfSurpriseShopConst.ShopGroup[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfSurpriseShopConst_ShopGroupSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
