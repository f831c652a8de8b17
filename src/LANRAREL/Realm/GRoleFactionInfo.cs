/*
 * Holds one role's faction values (ids, a name, times, counters, flags and a list of ints) and
 * moves them to and from an OctetsStream one named field at a time. MarshalField and
 * UnmarshalField are mirror switches over the same field names, and each name uses the same value
 * type on both sides, so a field written by one can be read back by the other. The facility list
 * goes out as a compact count followed by its ints, and comes back as a new list of that length.
 * AppendTo renders every field into a StringBuilder as brace-wrapped name:value text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.IO;
using LANRAREL.Common;
namespace LANRAREL.Realm {
  public class GRoleFactionInfo : MarshalData {
    public GRoleFactionInfo() { }
    public long factionId = 0;
    public string factionName = "";
    public long last_faction_quit_time = 0;
    /// <summary>
    /// Starts as an empty list. If it is set to null, it is marshaled as count 0, so it reads back
    /// as an empty list and not as null.
    /// </summary>
    public List<int> factionFacilities = new List<int>();
    public int factionMemberHierarchy = 0;
    public int faction_crystal_transport_position = 0;
    public int faction_crystal_transport_color = 0;
    public long faction_crystal_transport_finished_carrier_id = 0;
    public int faction_boss_campaign_challenge_count = 0;
    public int faction_boss_campaign_max_chapter = 0;
    public int faction_restaurant_feast_status = 0;
    public long faction_restaurant_feast_time = 0;
    public bool faction_battle_red_dot_empty_fort_position = false;
    public bool faction_battle_red_dot_battle_record = false;
    public int faction_battle_today_score_peak = 0;
    public bool faction_battle_end_history_info_get = false;
    public long faction_battle_cross_server_week_zero_time = 0;
    /// <summary>
    /// Returns the fixed type code 5. Each class in these files returns its own constant (5, 99,
    /// 102, 158, 26), and none of them is computed from the fields.
    /// </summary>
    public override int GetDataType() { return 5; }
    #region Marshal Serialization Code
    /// <summary>
    /// Writes only the field named by fieldName and returns true. A name missing from the switch
    /// writes nothing and returns false, so the caller can tell an unknown name from a written one.
    /// Names are matched case-sensitively, exactly as spelled in the cases, and the spellings mix
    /// styles (factionId beside last_faction_quit_time).
    /// </summary>
    protected override bool MarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "factionId": os.marshal(factionId); break; 
        case "factionName": os.marshal(factionName); break; 
        case "last_faction_quit_time": os.marshal(last_faction_quit_time); break; 
        // The list is written length-prefixed: first a compact unsigned count, then each int in
        // list order. For [3, 5] the stream gets count 2, then 3, then 5.
        case "factionFacilities":
          if (factionFacilities != null) {
            os.compact_uint32((uint)factionFacilities.Count);
            foreach (int factionFacilities_item in factionFacilities) {
              os.marshal(factionFacilities_item);
            }
          } else {
            // A null list is written as count 0 with no elements, which is the same output as an
            // empty list.
            os.compact_uint32(0);
          }
          break; 
        case "factionMemberHierarchy": os.marshal(factionMemberHierarchy); break; 
        case "faction_crystal_transport_position": os.marshal(faction_crystal_transport_position); break; 
        case "faction_crystal_transport_color": os.marshal(faction_crystal_transport_color); break; 
        case "faction_crystal_transport_finished_carrier_id": os.marshal(faction_crystal_transport_finished_carrier_id); break; 
        case "faction_boss_campaign_challenge_count": os.marshal(faction_boss_campaign_challenge_count); break; 
        case "faction_boss_campaign_max_chapter": os.marshal(faction_boss_campaign_max_chapter); break; 
        case "faction_restaurant_feast_status": os.marshal(faction_restaurant_feast_status); break; 
        case "faction_restaurant_feast_time": os.marshal(faction_restaurant_feast_time); break; 
        case "faction_battle_red_dot_empty_fort_position": os.marshal(faction_battle_red_dot_empty_fort_position); break; 
        case "faction_battle_red_dot_battle_record": os.marshal(faction_battle_red_dot_battle_record); break; 
        case "faction_battle_today_score_peak": os.marshal(faction_battle_today_score_peak); break; 
        case "faction_battle_end_history_info_get": os.marshal(faction_battle_end_history_info_get); break; 
        case "faction_battle_cross_server_week_zero_time": os.marshal(faction_battle_cross_server_week_zero_time); break; 
        default: return false;
      }
      return true;
    }
    /// <summary>
    /// Reads the named field from the stream in the same type that MarshalField writes for that
    /// name, overwrites the field, and returns true. An unknown name reads nothing and returns
    /// false. Nothing here checks a tag or a length, so the stream must already be positioned at
    /// that field's data.
    /// </summary>
    protected override bool UnmarshalField(string fieldName, OctetsStream os) {
      switch (fieldName) {
        case "factionId": factionId = os.unmarshal_long(); break; 
        case "factionName": factionName = os.unmarshal_String(); break; 
        case "last_faction_quit_time": last_faction_quit_time = os.unmarshal_long(); break; 
        case "factionFacilities":
          {
            // Reads the count written by compact_uint32 and builds a new list with that capacity,
            // replacing the list the field held before, then reads exactly count ints. A count of
            // 0 gives an empty list.
            uint count = os.uncompact_uint32();
            factionFacilities = new List<int>((int)count);
            for (uint i = 0; i < count; i++) {
              int factionFacilities_item = 0; factionFacilities_item = os.unmarshal_int();
              factionFacilities.Add(factionFacilities_item);
            }
          }
          break; 
        case "factionMemberHierarchy": factionMemberHierarchy = os.unmarshal_int(); break; 
        case "faction_crystal_transport_position": faction_crystal_transport_position = os.unmarshal_int(); break; 
        case "faction_crystal_transport_color": faction_crystal_transport_color = os.unmarshal_int(); break; 
        case "faction_crystal_transport_finished_carrier_id": faction_crystal_transport_finished_carrier_id = os.unmarshal_long(); break; 
        case "faction_boss_campaign_challenge_count": faction_boss_campaign_challenge_count = os.unmarshal_int(); break; 
        case "faction_boss_campaign_max_chapter": faction_boss_campaign_max_chapter = os.unmarshal_int(); break; 
        case "faction_restaurant_feast_status": faction_restaurant_feast_status = os.unmarshal_int(); break; 
        case "faction_restaurant_feast_time": faction_restaurant_feast_time = os.unmarshal_long(); break; 
        case "faction_battle_red_dot_empty_fort_position": faction_battle_red_dot_empty_fort_position = os.unmarshal_bool(); break; 
        case "faction_battle_red_dot_battle_record": faction_battle_red_dot_battle_record = os.unmarshal_bool(); break; 
        case "faction_battle_today_score_peak": faction_battle_today_score_peak = os.unmarshal_int(); break; 
        case "faction_battle_end_history_info_get": faction_battle_end_history_info_get = os.unmarshal_bool(); break; 
        case "faction_battle_cross_server_week_zero_time": faction_battle_cross_server_week_zero_time = os.unmarshal_long(); break; 
        default: return false;
      }
      return true;
    }
    #endregion
    #region ToString Code
    /// <summary>
    /// Appends the fields in declaration order as {GRoleFactionInfo:{name:value,...}} and returns
    /// the same builder, so calls can be chained. Strings go through AppendEx; numbers and bools
    /// use the plain StringBuilder overloads, so a bool prints as True or False.
    /// </summary>
    public override StringBuilder AppendTo(StringBuilder sb) {
      sb.Append("{GRoleFactionInfo:{");
      sb.Append("factionId:").Append(this.factionId);
      sb.Append(",factionName:").AppendEx(this.factionName);
      sb.Append(",last_faction_quit_time:").Append(this.last_faction_quit_time);
      sb.Append(",factionFacilities:");
      if (factionFacilities != null) {
        sb.Append('[');
        int factionFacilities_c = 0;
        foreach (int factionFacilities_item in factionFacilities) {
          // The post-increment puts a comma before every element except the first, so [3, 5]
          // prints as [3,5].
          if (factionFacilities_c++ != 0) sb.Append(',');
          sb.Append(factionFacilities_item);
        }
        sb.Append("]");
      } else {
        // On the wire, null and empty are written the same, but the text keeps them apart: null
        // prints as null and an empty list prints as [].
        sb.Append("null");
      }
      sb.Append(",factionMemberHierarchy:").Append(this.factionMemberHierarchy);
      sb.Append(",faction_crystal_transport_position:").Append(this.faction_crystal_transport_position);
      sb.Append(",faction_crystal_transport_color:").Append(this.faction_crystal_transport_color);
      sb.Append(",faction_crystal_transport_finished_carrier_id:").Append(this.faction_crystal_transport_finished_carrier_id);
      sb.Append(",faction_boss_campaign_challenge_count:").Append(this.faction_boss_campaign_challenge_count);
      sb.Append(",faction_boss_campaign_max_chapter:").Append(this.faction_boss_campaign_max_chapter);
      sb.Append(",faction_restaurant_feast_status:").Append(this.faction_restaurant_feast_status);
      sb.Append(",faction_restaurant_feast_time:").Append(this.faction_restaurant_feast_time);
      sb.Append(",faction_battle_red_dot_empty_fort_position:").Append(this.faction_battle_red_dot_empty_fort_position);
      sb.Append(",faction_battle_red_dot_battle_record:").Append(this.faction_battle_red_dot_battle_record);
      sb.Append(",faction_battle_today_score_peak:").Append(this.faction_battle_today_score_peak);
      sb.Append(",faction_battle_end_history_info_get:").Append(this.faction_battle_end_history_info_get);
      sb.Append(",faction_battle_cross_server_week_zero_time:").Append(this.faction_battle_cross_server_week_zero_time);
      sb.Append("}}");
      return sb;
    }
    #endregion
  }
}
