/*
 * Serializes ConfTask.Finish_Requirement arrays as a null flag, an Int32 count and element records
 * from ConfTask_Finish_RequirementSerializer. Read takes them back in index order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfTask_Finish_RequirementSerializer : IConfigSerializer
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
      Write(writer, (ConfTask.Finish_Requirement[])o);
    }

    public static ConfTask.Finish_Requirement[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTask.Finish_Requirement[] result = null;
      int count = o.ReadInt32();
      // A count of zero gives an empty array rather than null. Only a false flag yields null.
      result = new ConfTask.Finish_Requirement[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfTask_Finish_RequirementSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfTask.Finish_Requirement[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        // Each element's bytes follow the previous one's with no separator, so Read relies on the
        // element serializer reading back exactly what it wrote.
        ConfTask_Finish_RequirementSerializer.Write(o, d[i]);
      }
    }
  }
}
