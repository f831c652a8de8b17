/*
 * Reads and writes ConfStoryLineSentence arrays as a one-byte null flag, an Int32 count and each
 * element via ConfStoryLineSentenceSerializer. It also exposes the pair through IConfigSerializer
 * for callers that hold only an object.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfStoryLineSentenceSerializer : IConfigSerializer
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
      Write(writer, (ConfStoryLineSentence[])o);
    }

    public static ConfStoryLineSentence[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfStoryLineSentence[] result = null;
      int count = o.ReadInt32();
      result = new ConfStoryLineSentence[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfStoryLineSentenceSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfStoryLineSentence[] d)
    {
      // Example: an array of two sentences writes true, 2, then two element records. Null writes
      // only false.
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfStoryLineSentenceSerializer.Write(o, d[i]);
      }
    }
  }
}
