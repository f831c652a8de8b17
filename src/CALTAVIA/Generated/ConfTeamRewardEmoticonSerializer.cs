/*
 * Reads and writes a ConfTeamRewardEmoticon with the same layout as ConfTeamEmoticon. The layout
 * is a presence flag, the emoticon data array, a name string, three integers and a sequence
 * string, in alphabetical field order.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTeamRewardEmoticonSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTeamRewardEmoticon) o);
  
    public static ConfTeamRewardEmoticon Read(BinaryReader o)
    {
      // Returns null on a false flag without touching the rest of the stream, so a null record
      // costs exactly one byte.
      if (!o.ReadBoolean()) return null;
      ConfTeamRewardEmoticon d = new ConfTeamRewardEmoticon();
      d.dataArray = ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer.Read(o);
      d.emotname = StringSerializer.Read(o);
      d.height = o.ReadInt32();
      d.id = o.ReadInt32();
      d.sequence = StringSerializer.Read(o);
      d.width = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTeamRewardEmoticon d)
    {
      o.Write(d != null);
      if (d == null) return;
      ArrayConfChatEmoticon_ConfChatEmoticonDataSerializer.Write(o, d.dataArray);
      StringSerializer.Write(o, d.emotname);
      o.Write(d.height);
      o.Write(d.id);
      StringSerializer.Write(o, d.sequence);
      o.Write(d.width);
    }
  }
}
