/*
 * Describes one role (appearance, power, faction, heroes, items and a pet) and moves it to and
 * from an OctetsStream one named field at a time. MarshalField and UnmarshalField are mirror
 * switches: scalars go through typed marshal and unmarshal calls, each list is written as a
 * compact count followed by its elements, and the single dictionary as a count followed by key and
 * value int pairs. Nested hero, item and pet objects are passed to the stream's object marshal and
 * unmarshal overloads. AppendTo renders the whole object as brace-wrapped name:value text, with
 * nested objects passed to AppendEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm {
  public class GRoleInfo : MarshalData {
    public GRoleInfo() { }
    /// <summary>
    /// Byte-sized on both sides, like sex: written with the byte overload and read with
    /// unmarshal_byte.
    /// </summary>
    public byte roletype = 0;
    public long roleid = 0;
    public string rolename = "";
    public bool localename = false;
    public int level = 0;
    public long fightpower = 0;
    public int career = 0;
    public int hair_id = 0;
    public int haircolor = 0;
    public int face_id = 0;
    public long last_login_time = 0;
    public long last_logout_time = 0;
    /// <summary>
    /// Every collection field starts as an empty instance. On read it is replaced by a new one
    /// sized from the stream. A null collection is written as count 0, so it reads back empty and
    /// not null.
    /// </summary>
    public List<GBattleHero> heros = new List<GBattleHero>();
    public List<GBattleHero> peakArenaDefenseHeroes = new List<GBattleHero>();
    public List<GSimpleHero> assistHeros = new List<GSimpleHero>();
    public List<GSimpleItem> equipments = new List<GSimpleItem>();
    public List<GSimpleItem> treasures = new List<GSimpleItem>();
    public Dictionary<int, int> treasure_fragments = new Dictionary<int, int>();
    public List<GSimpleItem> gems = new List<GSimpleItem>();
    public long faction_id = 0;
    public string faction_name = "";
    public int faction_level = 0;
    public int vip = 0;
    public int eidolon_id = 0;
    public int eidolon_star = 0;
    public int eidolon_couple_level = 0;
    public int change_npc_id = 0;
    public int titleId = 0;
    public int voiceId = 0;
    public int featureId = 0;
    public int peakArenaTitle = 0;
    public long peakArenaAttackFightPower = 0;
    public int serverId = 0;
    /// <summary>
    /// Starts as a new instance. Unlike the collections, it is marshaled without a null check. On
    /// read, the current instance is handed to unmarshal and the returned object is stored.
    /// </summary>
    public GPetSimpleInfo pet = new GPetSimpleInfo();
    public byte sex = 0;
    /// <summary>
    /// Fixed type code 26, a constant that does not depend on the field values.
    /// </summary>
    public override int GetDataType() { return 26; }
    #region Marshal Serialization Code
    /// <summary>
    /// Writes only the named field and returns true, or writes nothing and returns false for a name
    /// not listed. Names are matched exactly, so the mixed spellings (roleid beside serverId,
    /// faction_id beside titleId) must be used as written.
    /// </summary>
    protected override bool MarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "roletype": os.marshal(roletype); break; 
        case "roleid": os.marshal(roleid); break; 
        case "rolename": os.marshal(rolename); break; 
        case "localename": os.marshal(localename); break; 
        case "level": os.marshal(level); break; 
        case "fightpower": os.marshal(fightpower); break; 
        case "career": os.marshal(career); break; 
        case "hair_id": os.marshal(hair_id); break; 
        case "haircolor": os.marshal(haircolor); break; 
        case "face_id": os.marshal(face_id); break; 
        case "last_login_time": os.marshal(last_login_time); break; 
        case "last_logout_time": os.marshal(last_logout_time); break; 
        // Every list case has the same shape: a compact count, then each element in list order
        // through the stream's marshal overload for that element type.
        case "heros":
          if (heros != null) {
            os.compact_uint32((uint)heros.Count);
            foreach (GBattleHero heros_item in heros) {
              os.marshal(heros_item);
            }
          } else {
            // A null list writes count 0, so heros = null and an empty heros list produce the same
            // output; the other five list cases behave the same way.
            os.compact_uint32(0);
          }
          break; 
        case "peakArenaDefenseHeroes":
          if (peakArenaDefenseHeroes != null) {
            os.compact_uint32((uint)peakArenaDefenseHeroes.Count);
            foreach (GBattleHero peakArenaDefenseHeroes_item in peakArenaDefenseHeroes) {
              os.marshal(peakArenaDefenseHeroes_item);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        case "assistHeros":
          if (assistHeros != null) {
            os.compact_uint32((uint)assistHeros.Count);
            foreach (GSimpleHero assistHeros_item in assistHeros) {
              os.marshal(assistHeros_item);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        case "equipments":
          if (equipments != null) {
            os.compact_uint32((uint)equipments.Count);
            foreach (GSimpleItem equipments_item in equipments) {
              os.marshal(equipments_item);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        case "treasures":
          if (treasures != null) {
            os.compact_uint32((uint)treasures.Count);
            foreach (GSimpleItem treasures_item in treasures) {
              os.marshal(treasures_item);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        // Dictionary entries go out as the count, then key and value for each entry in the
        // dictionary's enumeration order. {7:3, 9:1}, enumerated in that order, becomes count 2,
        // then 7, 3, 9, 1.
        case "treasure_fragments":
          if (treasure_fragments != null) {
            os.compact_uint32((uint)treasure_fragments.Count);
            foreach (KeyValuePair<int, int> treasure_fragments_h in treasure_fragments) {
              int key;
              key = treasure_fragments_h.Key;
              os.marshal(key);
              int value;
              value = treasure_fragments_h.Value;
              os.marshal(value);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        case "gems":
          if (gems != null) {
            os.compact_uint32((uint)gems.Count);
            foreach (GSimpleItem gems_item in gems) {
              os.marshal(gems_item);
            }
          } else {
            os.compact_uint32(0);
          }
          break; 
        case "faction_id": os.marshal(faction_id); break; 
        case "faction_name": os.marshal(faction_name); break; 
        case "faction_level": os.marshal(faction_level); break; 
        case "vip": os.marshal(vip); break; 
        case "eidolon_id": os.marshal(eidolon_id); break; 
        case "eidolon_star": os.marshal(eidolon_star); break; 
        case "eidolon_couple_level": os.marshal(eidolon_couple_level); break; 
        case "change_npc_id": os.marshal(change_npc_id); break; 
        case "titleId": os.marshal(titleId); break; 
        case "voiceId": os.marshal(voiceId); break; 
        case "featureId": os.marshal(featureId); break; 
        case "peakArenaTitle": os.marshal(peakArenaTitle); break; 
        case "peakArenaAttackFightPower": os.marshal(peakArenaAttackFightPower); break; 
        case "serverId": os.marshal(serverId); break; 
        // pet is written through the object overload with no null branch here, unlike the
        // collection cases.
        case "pet": os.marshal(pet); break; 
        case "sex": os.marshal(sex); break; 
        default: return false;
      }
      return true;
    }
    /// <summary>
    /// Reads the named field into this object, in the type MarshalField writes for that name, and
    /// returns true. Unknown names read nothing and return false. Collection cases discard the
    /// previous collection instead of appending to it, so reading the same name twice keeps only
    /// the second payload.
    /// </summary>
    protected override bool UnmarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "roletype": roletype = os.unmarshal_byte(); break; 
        case "roleid": roleid = os.unmarshal_long(); break; 
        case "rolename": rolename = os.unmarshal_String(); break; 
        case "localename": localename = os.unmarshal_bool(); break; 
        case "level": level = os.unmarshal_int(); break; 
        case "fightpower": fightpower = os.unmarshal_long(); break; 
        case "career": career = os.unmarshal_int(); break; 
        case "hair_id": hair_id = os.unmarshal_int(); break; 
        case "haircolor": haircolor = os.unmarshal_int(); break; 
        case "face_id": face_id = os.unmarshal_int(); break; 
        case "last_login_time": last_login_time = os.unmarshal_long(); break; 
        // The times are read as longs to match the long overloads used when writing. Changing the
        // type on one side without the other breaks the pairing for that name.
        case "last_logout_time": last_logout_time = os.unmarshal_long(); break; 
        case "heros":
          {
            // The count read first sizes the new list and bounds the loop. Each element starts as
            // a new GBattleHero passed to unmarshal, and the returned object, cast back to
            // GBattleHero, is what gets stored. The other list cases follow the same pattern with
            // their own element types.
            uint count = os.uncompact_uint32();
            heros = new List<GBattleHero>((int)count);
            for (uint i = 0; i < count; i++) {
              GBattleHero heros_item = new GBattleHero();
              heros_item = (GBattleHero)os.unmarshal(heros_item);
              heros.Add(heros_item);
            }
          }
          break; 
        case "peakArenaDefenseHeroes":
          {
            uint count = os.uncompact_uint32();
            peakArenaDefenseHeroes = new List<GBattleHero>((int)count);
            for (uint i = 0; i < count; i++) {
              GBattleHero peakArenaDefenseHeroes_item = new GBattleHero();
              peakArenaDefenseHeroes_item = (GBattleHero)os.unmarshal(peakArenaDefenseHeroes_item);
              peakArenaDefenseHeroes.Add(peakArenaDefenseHeroes_item);
            }
          }
          break; 
        case "assistHeros":
          {
            uint count = os.uncompact_uint32();
            assistHeros = new List<GSimpleHero>((int)count);
            for (uint i = 0; i < count; i++) {
              GSimpleHero assistHeros_item = new GSimpleHero();
              assistHeros_item = (GSimpleHero)os.unmarshal(assistHeros_item);
              assistHeros.Add(assistHeros_item);
            }
          }
          break; 
        case "equipments":
          {
            uint count = os.uncompact_uint32();
            equipments = new List<GSimpleItem>((int)count);
            for (uint i = 0; i < count; i++) {
              GSimpleItem equipments_item = new GSimpleItem();
              equipments_item = (GSimpleItem)os.unmarshal(equipments_item);
              equipments.Add(equipments_item);
            }
          }
          break; 
        case "treasures":
          {
            uint count = os.uncompact_uint32();
            treasures = new List<GSimpleItem>((int)count);
            for (uint i = 0; i < count; i++) {
              GSimpleItem treasures_item = new GSimpleItem();
              treasures_item = (GSimpleItem)os.unmarshal(treasures_item);
              treasures.Add(treasures_item);
            }
          }
          break; 
        case "treasure_fragments":
          {
            uint count = os.uncompact_uint32();
            // Built with capacity count. Keys and values are read key first, then value, the same
            // order they were written in.
            treasure_fragments = new Dictionary<int, int>((int)count);
            for (uint i = 0; i < count; i++) {
              int treasure_fragments_h_k;
              treasure_fragments_h_k = 0; treasure_fragments_h_k = os.unmarshal_int();
              int treasure_fragments_h_v;
              treasure_fragments_h_v = 0; treasure_fragments_h_v = os.unmarshal_int();
              // Dictionary.Add throws if the stream repeats a key, so a payload with duplicate
              // keys fails here instead of keeping one of the values.
              treasure_fragments.Add(treasure_fragments_h_k, treasure_fragments_h_v);
            }
          }
          break; 
        case "gems":
          {
            uint count = os.uncompact_uint32();
            gems = new List<GSimpleItem>((int)count);
            for (uint i = 0; i < count; i++) {
              GSimpleItem gems_item = new GSimpleItem();
              gems_item = (GSimpleItem)os.unmarshal(gems_item);
              gems.Add(gems_item);
            }
          }
          break; 
        case "faction_id": faction_id = os.unmarshal_long(); break; 
        case "faction_name": faction_name = os.unmarshal_String(); break; 
        case "faction_level": faction_level = os.unmarshal_int(); break; 
        case "vip": vip = os.unmarshal_int(); break; 
        case "eidolon_id": eidolon_id = os.unmarshal_int(); break; 
        case "eidolon_star": eidolon_star = os.unmarshal_int(); break; 
        case "eidolon_couple_level": eidolon_couple_level = os.unmarshal_int(); break; 
        case "change_npc_id": change_npc_id = os.unmarshal_int(); break; 
        case "titleId": titleId = os.unmarshal_int(); break; 
        case "voiceId": voiceId = os.unmarshal_int(); break; 
        case "featureId": featureId = os.unmarshal_int(); break; 
        case "peakArenaTitle": peakArenaTitle = os.unmarshal_int(); break; 
        case "peakArenaAttackFightPower": peakArenaAttackFightPower = os.unmarshal_long(); break; 
        case "serverId": serverId = os.unmarshal_int(); break; 
        // The existing pet instance is passed in, and the result is cast and assigned back, so pet
        // ends up as whatever object unmarshal returns.
        case "pet": pet = (GPetSimpleInfo)os.unmarshal(pet); break; 
        case "sex": sex = os.unmarshal_byte(); break; 
        default: return false;
      }
      return true;
    }
    #endregion
    #region ToString Code
    /// <summary>
    /// Appends all fields in declaration order and returns the same builder. Nested objects and
    /// strings go through AppendEx; ints, longs, bytes and bools use the plain overloads, so
    /// localename prints as True or False and roletype as a number.
    /// </summary>
    public override StringBuilder AppendTo(StringBuilder sb) {
      sb.Append("{GRoleInfo:{");
      sb.Append("roletype:").Append(this.roletype);
      sb.Append(",roleid:").Append(this.roleid);
      sb.Append(",rolename:").AppendEx(this.rolename);
      sb.Append(",localename:").Append(this.localename);
      sb.Append(",level:").Append(this.level);
      sb.Append(",fightpower:").Append(this.fightpower);
      sb.Append(",career:").Append(this.career);
      sb.Append(",hair_id:").Append(this.hair_id);
      sb.Append(",haircolor:").Append(this.haircolor);
      sb.Append(",face_id:").Append(this.face_id);
      sb.Append(",last_login_time:").Append(this.last_login_time);
      sb.Append(",last_logout_time:").Append(this.last_logout_time);
      sb.Append(",heros:");
      if (heros != null) {
        sb.Append('[');
        int heros_c = 0;
        foreach (GBattleHero heros_item in heros) {
          // Post-increment counter: a comma goes before every element but the first, so two heroes
          // print as [h1,h2], with each hero rendered by AppendEx.
          if (heros_c++ != 0) sb.Append(',');
          sb.AppendEx(heros_item);
        }
        sb.Append("]");
      } else {
        // In the text, a null list prints as null and an empty one as []. On the wire both are
        // count 0.
        sb.Append("null");
      }
      sb.Append(",peakArenaDefenseHeroes:");
      if (peakArenaDefenseHeroes != null) {
        sb.Append('[');
        int peakArenaDefenseHeroes_c = 0;
        foreach (GBattleHero peakArenaDefenseHeroes_item in peakArenaDefenseHeroes) {
          if (peakArenaDefenseHeroes_c++ != 0) sb.Append(',');
          sb.AppendEx(peakArenaDefenseHeroes_item);
        }
        sb.Append("]");
      } else {
        sb.Append("null");
      }
      sb.Append(",assistHeros:");
      if (assistHeros != null) {
        sb.Append('[');
        int assistHeros_c = 0;
        foreach (GSimpleHero assistHeros_item in assistHeros) {
          if (assistHeros_c++ != 0) sb.Append(',');
          sb.AppendEx(assistHeros_item);
        }
        sb.Append("]");
      } else {
        sb.Append("null");
      }
      sb.Append(",equipments:");
      if (equipments != null) {
        sb.Append('[');
        int equipments_c = 0;
        foreach (GSimpleItem equipments_item in equipments) {
          if (equipments_c++ != 0) sb.Append(',');
          sb.AppendEx(equipments_item);
        }
        sb.Append("]");
      } else {
        sb.Append("null");
      }
      sb.Append(",treasures:");
      if (treasures != null) {
        sb.Append('[');
        int treasures_c = 0;
        foreach (GSimpleItem treasures_item in treasures) {
          if (treasures_c++ != 0) sb.Append(',');
          sb.AppendEx(treasures_item);
        }
        sb.Append("]");
      } else {
        sb.Append("null");
      }
      sb.Append(",treasure_fragments:");
      if (treasure_fragments != null) {
        // The dictionary prints in braces as key:value pairs, in enumeration order: {7:3, 9:1}
        // appears as {7:3,9:1}.
        sb.Append('{');
        int treasure_fragments_c = 0;
        foreach (KeyValuePair<int, int> treasure_fragments_h in treasure_fragments) {
          {
            // The comma goes before the key of each entry after the first. The colon between key
            // and value comes from the second block.
            if (treasure_fragments_c++ != 0) sb.Append(',');
            int key;
            key = treasure_fragments_h.Key;
            sb.Append(key);
          }
          {
            sb.Append(":");
            int value;
            value = treasure_fragments_h.Value;
            sb.Append(value);
          }
        }
        sb.Append("}");
      } else {
        sb.Append("null");
      }
      sb.Append(",gems:");
      if (gems != null) {
        sb.Append('[');
        int gems_c = 0;
        foreach (GSimpleItem gems_item in gems) {
          if (gems_c++ != 0) sb.Append(',');
          sb.AppendEx(gems_item);
        }
        sb.Append("]");
      } else {
        sb.Append("null");
      }
      sb.Append(",faction_id:").Append(this.faction_id);
      sb.Append(",faction_name:").AppendEx(this.faction_name);
      sb.Append(",faction_level:").Append(this.faction_level);
      sb.Append(",vip:").Append(this.vip);
      sb.Append(",eidolon_id:").Append(this.eidolon_id);
      sb.Append(",eidolon_star:").Append(this.eidolon_star);
      sb.Append(",eidolon_couple_level:").Append(this.eidolon_couple_level);
      sb.Append(",change_npc_id:").Append(this.change_npc_id);
      sb.Append(",titleId:").Append(this.titleId);
      sb.Append(",voiceId:").Append(this.voiceId);
      sb.Append(",featureId:").Append(this.featureId);
      sb.Append(",peakArenaTitle:").Append(this.peakArenaTitle);
      sb.Append(",peakArenaAttackFightPower:").Append(this.peakArenaAttackFightPower);
      sb.Append(",serverId:").Append(this.serverId);
      // pet is passed to AppendEx directly, with no null branch of its own here.
      sb.Append(",pet:").AppendEx(this.pet);
      // sex is a byte, so Append prints it as a number, not as a character.
      sb.Append(",sex:").Append(this.sex);
      sb.Append("}}");
      return sb;
    }
    #endregion
  }
}
