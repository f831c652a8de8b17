/*
 * Holds nine values (ints, bools and one int list) and moves them to and from an OctetsStream one
 * field at a time. MarshalField and UnmarshalField each match the given name against the same nine
 * string literals and write or read just that field; any other name returns false. The list
 * travels as a compact unsigned count followed by one int per element, and reading it rebuilds the
 * list from scratch. AppendTo renders every field, in declaration order, as a brace-wrapped text
 * form.
 */
using System;
using LANRAREL.Common;
using LANRAREL.IO;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBattleLoginData : MarshalData {
        /// <summary>
        /// Every field starts at zero, false or an empty list, so a field that UnmarshalField is
        /// never asked for keeps that starting value.
        /// </summary>
        public int faction_battle_today_combat_time = 0;
        public int faction_battle_today_buy_time = 0;
        public bool faction_battle_red_dot_empty_fort_position = false;
        public bool faction_battle_red_dot_battle_record = false;
        public int faction_battle_today_score_peak = 0;
        /// <summary>
        /// Starts as an empty list rather than null, but MarshalField and AppendTo still check for
        /// null in case null is assigned later.
        /// </summary>
        public List<int> faction_battle_achievement_obtain = new List<int>();
        public bool faction_battle_end_history_info_get = false;
        public bool faction_battle_is_cross_server = false;
        public bool faction_battle_cross_server_red_dot_disappear = false;

        public GFactionBattleLoginData() {}
        /// <summary>
        /// Returns the constant 138; each of the other types beside it returns a different
        /// constant.
        /// </summary>
        public override int GetDataType() { return 138; }
        /// <summary>
        /// Writes only the field named by fieldName. The marshal overload is chosen by the field's
        /// C# type (int or bool here), so changing a field's type changes what is written, and the
        /// matching unmarshal_ call in UnmarshalField must change with it.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "faction_battle_today_combat_time") {
                __os__.marshal(this.faction_battle_today_combat_time);
                return true;
            } else if (fieldName == "faction_battle_today_buy_time") {
                __os__.marshal(this.faction_battle_today_buy_time);
                return true;
            } else if (fieldName == "faction_battle_red_dot_empty_fort_position") {
                __os__.marshal(this.faction_battle_red_dot_empty_fort_position);
                return true;
            } else if (fieldName == "faction_battle_red_dot_battle_record") {
                __os__.marshal(this.faction_battle_red_dot_battle_record);
                return true;
            } else if (fieldName == "faction_battle_today_score_peak") {
                __os__.marshal(this.faction_battle_today_score_peak);
                return true;
            } else if (fieldName == "faction_battle_achievement_obtain") {
                // A null list is written as a count of 0, exactly like an empty one, so after a
                // round trip it comes back as an empty list, not null.
                if (this.faction_battle_achievement_obtain != null) {
                    // The count goes first so the reader knows how many ints follow; for example
                    // [5, 9] is written as count 2, then 5, then 9.
                    __os__.compact_uint32((uint)(this.faction_battle_achievement_obtain.Count));
                    for (int i = 0; i < (this.faction_battle_achievement_obtain.Count); i++) {
                        __os__.marshal(this.faction_battle_achievement_obtain[i]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "faction_battle_end_history_info_get") {
                __os__.marshal(this.faction_battle_end_history_info_get);
                return true;
            } else if (fieldName == "faction_battle_is_cross_server") {
                __os__.marshal(this.faction_battle_is_cross_server);
                return true;
            } else if (fieldName == "faction_battle_cross_server_red_dot_disappear") {
                __os__.marshal(this.faction_battle_cross_server_red_dot_disappear);
                return true;
            }
            // No branch matched, so nothing is written and false reports that the name is not one
            // of this type's fields.
            return false;
        }
        /// <summary>
        /// Mirrors MarshalField name for name; each branch must read with the unmarshal_ method for
        /// the same type its counterpart wrote.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "faction_battle_today_combat_time") {
                this.faction_battle_today_combat_time = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "faction_battle_today_buy_time") {
                this.faction_battle_today_buy_time = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "faction_battle_red_dot_empty_fort_position") {
                this.faction_battle_red_dot_empty_fort_position = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "faction_battle_red_dot_battle_record") {
                this.faction_battle_red_dot_battle_record = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "faction_battle_today_score_peak") {
                this.faction_battle_today_score_peak = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "faction_battle_achievement_obtain") {
                // This count sets how many ints are read next. It is cast to int for the list
                // capacity, so a count above int.MaxValue becomes negative and the List
                // constructor throws ArgumentOutOfRangeException.
                uint faction_battle_achievement_obtain_size = __os__.uncompact_uint32();
                // A new list replaces the old one, so ids already in the field are dropped rather
                // than merged.
                this.faction_battle_achievement_obtain = new List<int>((int)faction_battle_achievement_obtain_size);
                for (uint faction_battle_achievement_obtain_i = 0; faction_battle_achievement_obtain_i < faction_battle_achievement_obtain_size; ++faction_battle_achievement_obtain_i) {
                    int faction_battle_achievement_obtain_v = 0;
                    faction_battle_achievement_obtain_v = __os__.unmarshal_int();
                    // Ids are appended in stream order, which keeps the order the writer used.
                    this.faction_battle_achievement_obtain.Add(faction_battle_achievement_obtain_v);
                }
                return true;
            } else if (fieldName == "faction_battle_end_history_info_get") {
                this.faction_battle_end_history_info_get = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "faction_battle_is_cross_server") {
                this.faction_battle_is_cross_server = __os__.unmarshal_bool();
                return true;
            } else if (fieldName == "faction_battle_cross_server_red_dot_disappear") {
                this.faction_battle_cross_server_red_dot_disappear = __os__.unmarshal_bool();
                return true;
            }
            return false;
        }
        /// <summary>
        /// Produces text such as
        /// {GFactionBattleLoginData:{faction_battle_today_combat_time:0,...}}; bools print as True
        /// or False through StringBuilder.Append(bool). The same builder is returned so calls can
        /// chain.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBattleLoginData:{");

            sb.Append("faction_battle_today_combat_time:").Append(this.faction_battle_today_combat_time);
            sb.Append(",faction_battle_today_buy_time:").Append(this.faction_battle_today_buy_time);
            sb.Append(",faction_battle_red_dot_empty_fort_position:").Append(this.faction_battle_red_dot_empty_fort_position);
            sb.Append(",faction_battle_red_dot_battle_record:").Append(this.faction_battle_red_dot_battle_record);
            sb.Append(",faction_battle_today_score_peak:").Append(this.faction_battle_today_score_peak);
            sb.Append(",faction_battle_achievement_obtain:");
            // Unlike the stream form, this tells null from empty: null prints as null, an empty
            // list as [], and [5, 9] as [5,9].
            if (this.faction_battle_achievement_obtain != null) {
                sb.Append("[");
                for (int i = 0; i < (this.faction_battle_achievement_obtain.Count); i++) {
                    if (i != 0) sb.Append(",");
                    sb.Append(this.faction_battle_achievement_obtain[i]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",faction_battle_end_history_info_get:").Append(this.faction_battle_end_history_info_get);
            sb.Append(",faction_battle_is_cross_server:").Append(this.faction_battle_is_cross_server);
            sb.Append(",faction_battle_cross_server_red_dot_disappear:").Append(this.faction_battle_cross_server_red_dot_disappear);
            sb.Append("}}");
            return sb;
        }
    }
}
