/*
 * Serializes ConfShopConst.RefershCost arrays as a presence bool, an Int32 count and the elements
 * in index order, handing each to ConfShopConst_RefershCostSerializer. Read reverses Write step
 * for step.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopConst_RefershCostSerializer : IConfigSerializer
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
      Write(writer, (ConfShopConst.RefershCost[])o);
    }

    public static ConfShopConst.RefershCost[] Read(BinaryReader o)
    {
      // Only a false flag yields null. A present but empty array comes back as a zero-length
      // array, so the two cases stay distinct.
      if (!o.ReadBoolean()) return null;
      ConfShopConst.RefershCost[] result = null;
      int count = o.ReadInt32();
      result = new ConfShopConst.RefershCost[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopConst_RefershCostSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopConst.RefershCost[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopConst_RefershCostSerializer.Write(o, d[i]);
      }
    }
  }
}
