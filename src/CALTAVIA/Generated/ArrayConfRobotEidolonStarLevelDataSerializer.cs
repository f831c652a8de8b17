/*
 * Round-trips ConfRobotEidolonStarLevelData arrays through BinaryReader and BinaryWriter, using a
 * one-byte null flag, a four-byte count and then each element written by
 * ConfRobotEidolonStarLevelDataSerializer.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRobotEidolonStarLevelDataSerializer : IConfigSerializer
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
      Write(writer, (ConfRobotEidolonStarLevelData[])o);
    }

    public static ConfRobotEidolonStarLevelData[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRobotEidolonStarLevelData[] result = null;
      int count = o.ReadInt32();
      result = new ConfRobotEidolonStarLevelData[count];
      for (int i = 0; i < count; ++i)
      {
        // Elements are filled in stream order, so index i holds the i-th record written.
        result[i] = ConfRobotEidolonStarLevelDataSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRobotEidolonStarLevelData[] d)
    {
      // Example: null writes one byte (false). A three-element array writes true, then 3, then
      // three element records.
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRobotEidolonStarLevelDataSerializer.Write(o, d[i]);
      }
    }
  }
}
