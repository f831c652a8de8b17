/*
 * Converts a ConfTeamDungeon record to and from a binary stream. The stream holds a leading
 * presence flag, then each field in a fixed alphabetical order. Strings and the bonus array go
 * through their own serializers. Read and Write must list the fields in the same order, because
 * the stream carries no field names and only the sequence tells one value from the next.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTeamDungeonSerializer : IConfigSerializer
  {

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    /// <summary>
    /// A null object casts to null and is written as a single false flag. An object of any type
    /// other than ConfTeamDungeon throws InvalidCastException at the cast.
    /// </summary>
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTeamDungeon) o);
  
    public static ConfTeamDungeon Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTeamDungeon d = new ConfTeamDungeon();
      d.bgSprite = StringSerializer.Read(o);
      d.desc = StringSerializer.Read(o);
      d.difficulty = (TeamDungeonDifficulty)o.ReadInt32();
      d.dungeon_id = o.ReadInt32();
      d.element = o.ReadInt32();
      d.first_pass_drop_items = ArrayConfBonusSerializer.Read(o);
      d.id = o.ReadInt32();
      d.module = (ModuleName)o.ReadInt32();
      d.name = StringSerializer.Read(o);
      d.play_times = o.ReadInt32();
      d.worldmap_monster_id = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTeamDungeon d)
    {
      o.Write(d != null);
      if (d == null) return;
      StringSerializer.Write(o, d.bgSprite);
      StringSerializer.Write(o, d.desc);
      o.Write((int)d.difficulty);
      o.Write(d.dungeon_id);
      o.Write(d.element);
      ArrayConfBonusSerializer.Write(o, d.first_pass_drop_items);
      o.Write(d.id);
      o.Write((int)d.module);
      StringSerializer.Write(o, d.name);
      o.Write(d.play_times);
      o.Write(d.worldmap_monster_id);
    }
  }
}
