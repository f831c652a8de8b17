/*
 * Converts ConfRoleConst.ConfEverydayNotification arrays to and from binary. A bool marks null
 * versus present, an Int32 gives the length, and ConfRoleConst_ConfEverydayNotificationSerializer
 * handles every element in index order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRoleConst_ConfEverydayNotificationSerializer : IConfigSerializer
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
      Write(writer, (ConfRoleConst.ConfEverydayNotification[])o);
    }

    public static ConfRoleConst.ConfEverydayNotification[] Read(BinaryReader o)
    {
      // Returning here consumes only the flag byte. This matches Write, which stops after writing
      // false for a null array.
      if (!o.ReadBoolean()) return null;
      ConfRoleConst.ConfEverydayNotification[] result = null;
      int count = o.ReadInt32();
      result = new ConfRoleConst.ConfEverydayNotification[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRoleConst_ConfEverydayNotificationSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRoleConst.ConfEverydayNotification[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      // The length is written before any element so Read can size the array before its loop.
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRoleConst_ConfEverydayNotificationSerializer.Write(o, d[i]);
      }
    }
  }
}
