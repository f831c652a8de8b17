/*
 * Reads and writes a ConfTitleTab as a presence flag, an icon path string, an integer id and a
 * name string, in that order. Read returns null when the flag is false, and Write stops after the
 * flag in the same case.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTitleTabSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTitleTab) o);
  
    public static ConfTitleTab Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTitleTab d = new ConfTitleTab();
      d.icon_path = StringSerializer.Read(o);
      d.id = o.ReadInt32();
      d.name = StringSerializer.Read(o);
      return d;
    }

    public static void Write(BinaryWriter o, ConfTitleTab d)
    {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.icon_path);
      o.Write(d.id);
      StringSerializer.Write(o, d.name);
    }
  }
}
