/*
 * Writes ConfSequence arrays as a null flag, an Int32 length and each element through
 * ConfSequenceSerializer.LuaWrite. The class has no reader.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfSequenceSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfSequence[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfSequenceSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
