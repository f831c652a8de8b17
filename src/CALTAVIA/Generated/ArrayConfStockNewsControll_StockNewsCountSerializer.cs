/*
 * Writes ConfStockNewsControll.StockNewsCount arrays as a null flag, an Int32 length and each
 * element through its serializer's LuaWrite. The class has no reader and no interface.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfStockNewsControll_StockNewsCountSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfStockNewsControll.StockNewsCount[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfStockNewsControll_StockNewsCountSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
