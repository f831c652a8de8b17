/*
 * Writes ConfStockNews.NewsInfluence arrays as a null flag, an Int32 count, then each element via
 * ConfStockNews_NewsInfluenceSerializer.LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfStockNews_NewsInfluenceSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfStockNews.NewsInfluence[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfStockNews_NewsInfluenceSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
