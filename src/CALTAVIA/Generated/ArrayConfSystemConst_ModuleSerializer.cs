/*
 * Converts ConfSystemConst.Module arrays to and from binary. Write emits a presence bool, the
 * length and each element through ConfSystemConst_ModuleSerializer, and Read consumes the same
 * sequence to rebuild the array.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfSystemConst_ModuleSerializer : IConfigSerializer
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
      // Throws InvalidCastException for any other type. Null is written as false.
      Write(writer, (ConfSystemConst.Module[])o);
    }

    public static ConfSystemConst.Module[] Read(BinaryReader o)
    {
      // At end of stream, ReadBoolean throws EndOfStreamException here rather than returning null.
      if (!o.ReadBoolean()) return null;
      ConfSystemConst.Module[] result = null;
      int count = o.ReadInt32();
      result = new ConfSystemConst.Module[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfSystemConst_ModuleSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfSystemConst.Module[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfSystemConst_ModuleSerializer.Write(o, d[i]);
      }
    }
  }
}
