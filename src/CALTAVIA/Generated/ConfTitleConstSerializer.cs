/*
 * Reads and writes ConfTitleConst as a presence flag, a raw 64-bit duration and a string array.
 * The array's framing belongs to ArrayStringSerializer.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTitleConstSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTitleConst) o);
  
    public static ConfTitleConst Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTitleConst d = new ConfTitleConst();
      // show_expired_flag_duration is kept as a plain Int64 with no time conversion on either
      // side, unlike the date fields that go through TimeUtil.
      d.show_expired_flag_duration = o.ReadInt64();
      d.title_bg_sprites = ArrayStringSerializer.Read(o);
      return d;
    }

    public static void Write(BinaryWriter o, ConfTitleConst d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.show_expired_flag_duration);
      ArrayStringSerializer.Write(o, d.title_bg_sprites);
    }
  }
}
