/*
 * Reads and writes ConfRestaurantBonus arrays as a presence flag, an Int32 count and the elements
 * in index order, each handled by ConfRestaurantBonusSerializer. The interface methods pass the
 * array through object.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRestaurantBonusSerializer : IConfigSerializer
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
      Write(writer, (ConfRestaurantBonus[])o);
    }

    public static ConfRestaurantBonus[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRestaurantBonus[] result = null;
      int count = o.ReadInt32();
      // A negative count from a corrupt stream makes this allocation throw OverflowException. A
      // truncated stream throws EndOfStreamException earlier, from ReadInt32.
      result = new ConfRestaurantBonus[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRestaurantBonusSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRestaurantBonus[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRestaurantBonusSerializer.Write(o, d[i]);
      }
    }
  }
}
