/*
 * Converts ConfRoleVoiceBag arrays to and from a binary stream as a one-byte null flag, an Int32
 * element count, then each element via ConfRoleVoiceBagSerializer. Read takes them back in the
 * same order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
  public class ArrayConfRoleVoiceBagSerializer : IConfigSerializer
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
      Write(writer, (ConfRoleVoiceBag[])o);
    }

    public static ConfRoleVoiceBag[] Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfRoleVoiceBag[] result = null;
      int count = o.ReadInt32();
      // The array is sized from the stream before any element is read, so a negative count throws
      // OverflowException here.
      result = new ConfRoleVoiceBag[count];
      for (int i = 0; i < count; ++i)
      {
        result[i] = ConfRoleVoiceBagSerializer.Read(o);
      }

      return result;
    }

    public static void Write(BinaryWriter o, ConfRoleVoiceBag[] d)
    {
      o.Write(d != null);
      if (d == null) return;
      int count = d.Length;
      o.Write(count);
      for (int i = 0; i < count; ++i)
      {
        ConfRoleVoiceBagSerializer.Write(o, d[i]);
      }
    }
  }
}
