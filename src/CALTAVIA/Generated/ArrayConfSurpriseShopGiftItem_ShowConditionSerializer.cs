/*
 * Writes ConfSurpriseShopGiftItem.ShowCondition arrays as a null flag and an Int32 count, followed
 * by each element's LuaWrite output. The class has no reader.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfSurpriseShopGiftItem_ShowConditionSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfSurpriseShopGiftItem.ShowCondition[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfSurpriseShopGiftItem_ShowConditionSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
