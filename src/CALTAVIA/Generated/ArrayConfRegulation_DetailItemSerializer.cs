/*
 * Converts arrays of ConfRegulation.DetailItem to and from a binary stream: a presence byte, then
 * an Int32 element count, then each element through ConfRegulation_DetailItemSerializer. Read must
 * consume exactly what Write produced, in the same order. LuaWrite emits the same header but hands
 * each element to the element serializer's LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRegulation_DetailItemSerializer : IConfigSerializer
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
      Write(writer, (ConfRegulation.DetailItem[])o);
    }

    public static ConfRegulation.DetailItem[] Read(BinaryReader o)
    {
      // A false flag means the array was written as null. An empty array instead reads as true,
      // then a count of 0.
      if (!o.ReadBoolean()) return null;
      ConfRegulation.DetailItem[] result = null;
      int count = o.ReadInt32();
      result = new ConfRegulation.DetailItem[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRegulation_DetailItemSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRegulation.DetailItem[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRegulation_DetailItemSerializer.Write(o, d[i]);
      }
    }

    public static void LuaWrite(BinaryWriter o, ConfRegulation.DetailItem[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRegulation_DetailItemSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
