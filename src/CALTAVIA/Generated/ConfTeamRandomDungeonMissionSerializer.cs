/*
 * Encodes a ConfTeamRandomDungeonMission as a presence flag, its bonus array and three integers,
 * with the HeroElement enum stored as its Int32 value. Read and Write are inverses that share one
 * field order, and LuaWrite writes the same order for the Lua side.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA.Generated
{
  public class ConfTeamRandomDungeonMissionSerializer : IConfigSerializer
  {
    public static void LuaWrite(BinaryWriter o, ConfTeamRandomDungeonMission d)
    {
      o.Write(d != null);
      if (d == null) return;
        ArrayConfBonusSerializer.LuaWrite(o, d.bonuses);
        o.Write(d.count);
        o.Write((int)d.element_type);
        o.Write(d.id);
    }

    public ConfigFieldInfo[] Fields => null; 

    object IConfigSerializer.Read(BinaryReader reader) => Read(reader);
    void IConfigSerializer.Write(BinaryWriter writer, object o) => Write(writer, (ConfTeamRandomDungeonMission) o);
  
    public static ConfTeamRandomDungeonMission Read(BinaryReader o)
    {
      if (!o.ReadBoolean()) return null;
      ConfTeamRandomDungeonMission d = new ConfTeamRandomDungeonMission();
      d.bonuses = ArrayConfBonusSerializer.Read(o);
      d.count = o.ReadInt32();
      // Any Int32 is accepted here; a value with no named HeroElement member still casts without
      // error.
      d.element_type = (HeroElement)o.ReadInt32();
      d.id = o.ReadInt32();
      return d;
    }

    public static void Write(BinaryWriter o, ConfTeamRandomDungeonMission d)
    {
      o.Write(d != null);
      if (d == null) return;
      ArrayConfBonusSerializer.Write(o, d.bonuses);
      o.Write(d.count);
      o.Write((int)d.element_type);
      o.Write(d.id);
    }
  }
}
