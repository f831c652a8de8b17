/*
 * Reads and writes ConfRobotPartnerData arrays as a presence flag, an Int32 length and the
 * elements in order, each handled by ConfRobotPartnerDataSerializer. The IConfigSerializer members
 * forward to the static pair.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRobotPartnerDataSerializer : IConfigSerializer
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
      Write(writer, (ConfRobotPartnerData[])o);
    }

    public static ConfRobotPartnerData[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRobotPartnerData[] result = null;
      int count = o.ReadInt32();
      // A zero count yields an empty, non-null array, and the loop then reads nothing further.
      result = new ConfRobotPartnerData[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRobotPartnerDataSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRobotPartnerData[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        // Write must stay in step with Read: any change to this header or element order breaks
        // reading of data already written.
        ConfRobotPartnerDataSerializer.Write(o, d[i]);
      }
    }
  }
}
