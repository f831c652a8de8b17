/*
 * Encodes a ConfTitleGet as a presence flag followed by five four-byte integers, with the
 * TitleGetType enum stored as its Int32 value. Read therefore consumes 21 bytes for a present
 * record.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTitleGetSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTitleGet) o);
  
    public static ConfTitleGet Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTitleGet d = new ConfTitleGet();
      d.bonus_title = o.ReadInt32();
      // An Int32 with no named TitleGetType member is still cast without error.
      d.get_type = (TitleGetType)o.ReadInt32();
      d.id = o.ReadInt32();
      d.key = o.ReadInt32();
      d.value = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTitleGet d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.bonus_title);
      o.Write((int)d.get_type);
      o.Write(d.id);
      o.Write(d.key);
      o.Write(d.value);
    }
  }
}
