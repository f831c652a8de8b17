/*
 * Reads and writes ConfShopItem.SubConditionType arrays with a null flag, an Int32 length and
 * element records from ConfShopItem_SubConditionTypeSerializer. All three static methods share
 * this framing: Read consumes what Write emits, and LuaWrite differs only in calling the element's
 * LuaWrite.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfShopItem_SubConditionTypeSerializer : IConfigSerializer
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
      Write(writer, (ConfShopItem.SubConditionType[])o);
    }

    public static ConfShopItem.SubConditionType[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfShopItem.SubConditionType[] result = null;
      int count = o.ReadInt32();
      // A negative count from a damaged stream throws OverflowException at this allocation.
      result = new ConfShopItem.SubConditionType[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfShopItem_SubConditionTypeSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfShopItem.SubConditionType[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_SubConditionTypeSerializer.Write(o, d[i]);
      }
    }

    public static void LuaWrite(BinaryWriter o, ConfShopItem.SubConditionType[] d)
    {
      o.Write(d != null);
      // A null array stops after the flag, exactly as in Write.
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfShopItem_SubConditionTypeSerializer.LuaWrite(o, d[i]);
      }
    }
  }
}
