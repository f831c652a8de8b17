/*
 * Reads and writes ConfShopConst.Team arrays. A bool marks whether the array exists, an Int32
 * gives its length, and ConfShopConst_TeamSerializer handles each element in turn.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopConst_TeamSerializer : IConfigSerializer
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
      // Callers using the interface pass the array as object, and it is cast back here.
      Write(writer, (ConfShopConst.Team[])o);
    }

    public static ConfShopConst.Team[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfShopConst.Team[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopConst.Team[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopConst_TeamSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopConst.Team[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      // The count written is d.Length, so Read allocates exactly as many slots as element records
      // follow.
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopConst_TeamSerializer.Write(o, d[i]);
      }
    }
  }
}
