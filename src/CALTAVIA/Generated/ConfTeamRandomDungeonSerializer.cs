/*
 * Encodes a ConfTeamRandomDungeon record made only of fixed-size values: a Boolean and a run of
 * integers, with the HeroElement enum stored as its Int32 value. LuaWrite makes exactly the same
 * calls as Write, so both produce identical output. Read and Write mirror each other field for
 * field after the presence flag.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTeamRandomDungeonSerializer : IConfigSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTeamRandomDungeon d)
    {
      o.Write(d != null);
      if (d == null) return;
        o.Write(d.allow_one_person_fight);
        o.Write(d.cost_refresh_weight);
        o.Write(d.dungeon_id);
        o.Write((int)d.element_type);
        o.Write(d.flop_id);
        o.Write(d.free_refresh_weight);
        o.Write(d.id);
        o.Write(d.quality);
        o.Write(d.role_level);
        o.Write(d.worldmap_monster_id);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTeamRandomDungeon) o);
  
    public static ConfTeamRandomDungeon Read(BinaryReader o)
    {
      // For a present record Read always consumes 38 bytes: a one-byte flag, a one-byte Boolean
      // and nine four-byte integers (1 + 1 + 9 × 4). No field has variable length.
      if (!o.ReadBoolean()) return null;
      ConfTeamRandomDungeon d = new ConfTeamRandomDungeon();
      // allow_one_person_fight takes a single byte, unlike the four-byte integers that follow, so
      // it has to stay a Boolean on both sides.
      d.allow_one_person_fight = o.ReadBoolean();
      d.cost_refresh_weight = o.ReadInt32();
      d.dungeon_id = o.ReadInt32();
      d.element_type = (HeroElement)o.ReadInt32();
      d.flop_id = o.ReadInt32();
      d.free_refresh_weight = o.ReadInt32();
      d.id = o.ReadInt32();
      d.quality = o.ReadInt32();
      d.role_level = o.ReadInt32();
      d.worldmap_monster_id = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTeamRandomDungeon d)
    {
      o.Write(d != null);
      if (d == null) return;
      o.Write(d.allow_one_person_fight);
      o.Write(d.cost_refresh_weight);
      o.Write(d.dungeon_id);
      o.Write((int)d.element_type);
      o.Write(d.flop_id);
      o.Write(d.free_refresh_weight);
      o.Write(d.id);
      o.Write(d.quality);
      o.Write(d.role_level);
      o.Write(d.worldmap_monster_id);
    }
  }
}
