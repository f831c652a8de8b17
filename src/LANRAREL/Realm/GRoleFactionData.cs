/*
 * Holds faction-related counters, times, a name and three integer lists as public fields, and
 * converts them field by field to and from an OctetsStream. MarshalField and UnmarshalField test
 * the given name against the same twenty-six field names in the same order. Each branch handles
 * exactly one field and returns true, and any other name returns false. Ints and longs go through
 * the typed marshal overloads and readers, while each List<int> is framed as a compact count
 * followed by its ints. AppendTo renders every field, in declaration order, as one brace-wrapped
 * line of text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LANRAREL.Common;
using LANRAREL.IO;
namespace LANRAREL.Realm
{
    public class GRoleFactionData : MarshalData
    {
        /// <summary>
        /// Named in camel case, unlike most fields here. The string passed to MarshalField and
        /// UnmarshalField must be exactly "factionId", because the comparison is ordinal.
        /// </summary>
        public long factionId = 0L;
        /// <summary>
        /// Empty string by default. UnmarshalField overwrites it with the stream's string.
        /// </summary>
        public string factionName = "";
        public int faction_money = 0;
        public int faction_tech_point = 0;
        public int faction_gambling_packet_today_normal_send_count = 0;
        public int faction_gambling_packet_today_diamond_send_count = 0;
        /// <summary>
        /// A 64-bit field, encoded with the long overload, while the counters around it are 32-bit
        /// ints. Changing either type means changing the matching reader in UnmarshalField as well.
        /// </summary>
        public long faction_gambling_packet_reserve_time = 0L;
        public int faction_boss_campaign_challenge_count = 0;
        public int faction_boss_campaign_max_chapter = 0;
        /// <summary>
        /// Initialised empty, so marshalling and printing a new instance yields a zero count and
        /// []. Both methods still handle null if code assigns it.
        /// </summary>
        public List<int> faction_boss_chapter_obtained_rewards = new List<int>();
        public int faction_transport_position = 0;
        public int faction_transport_color = 0;
        /// <summary>
        /// Kept separately from the single faction_transport_color int above. The two are encoded
        /// independently, and nothing in this class keeps them consistent.
        /// </summary>
        public List<int> faction_transport_colors = new List<int>();
        public int faction_transport_bingo_roll_count = 0;
        public int faction_transport_plunder_count = 0;
        public int faction_transport_sail_count = 0;
        public int faction_routine_dungeon_count = 0;
        public int faction_routine_dungeon_buy_count = 0;
        public List<int> faction_routine_dungeon_obtain_rewards = new List<int>();
        public int faction_restaurant_feast_status = 0;
        public long last_faction_restaurant_feast_time = 0L;
        public int faction_training_assist_count = 0;
        public int faction_donate_award = 0;
        public long last_faction_donate_time = 0L;
        /// <summary>
        /// Each field name is repeated as a string literal in MarshalField, UnmarshalField and
        /// AppendTo. Renaming a field without editing its literals makes lookups by the new name
        /// return false.
        /// </summary>
        public int globle_faction_training_assist_count = 0;
        /// <summary>
        /// Also declared in GRoleFactionIndispensableData. The two are separate fields, and neither
        /// class copies one into the other.
        /// </summary>
        public long last_faction_quit_time = 0L;

        public GRoleFactionData ()
        {
        }

        /// <summary>
        /// Constant type code, distinct from the codes of the other records in this document.
        /// </summary>
        public override int GetDataType () { return 4; }
        /// <summary>
        /// Serializes only the single field chosen by name. A full record needs one call per field
        /// name, and the order of those calls is the order of values in the stream.
        /// </summary>
        protected override bool MarshalField (string fieldName, OctetsStream __os__)
        { 
            // Branches are tried from top to bottom with ordinal equality. A late name such as
            // last_faction_quit_time is reached only after twenty-five failed comparisons.
            if (fieldName.Equals("factionId", StringComparison.Ordinal)) 
            {
                // The long overload is picked because factionId is long. faction_money below uses
                // the int overload.
                __os__.marshal(factionId);
                return true;
            }
            else if (fieldName.Equals("factionName", StringComparison.Ordinal)) 
            {
                __os__.marshal(factionName);
                return true;
            }
            else if (fieldName.Equals("faction_money", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_money);
                return true;
            }
            else if (fieldName.Equals("faction_tech_point", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_tech_point);
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_today_normal_send_count", StringComparison.Ordinal)) 
            {
                // MarshalField itself writes only the value, not the field name. Whatever reads
                // the data must know which field comes next.
                __os__.marshal(faction_gambling_packet_today_normal_send_count);
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_today_diamond_send_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_gambling_packet_today_diamond_send_count);
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_reserve_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_gambling_packet_reserve_time);
                return true;
            }
            else if (fieldName.Equals("faction_boss_campaign_challenge_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_boss_campaign_challenge_count);
                return true;
            }
            else if (fieldName.Equals("faction_boss_campaign_max_chapter", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_boss_campaign_max_chapter);
                return true;
            }
            else if (fieldName.Equals("faction_boss_chapter_obtained_rewards", StringComparison.Ordinal)) 
            {
                // A null list and an empty list both write a count of 0.
                if ((object) faction_boss_chapter_obtained_rewards != null)
                {
                    // Writes the count, then the elements. A list [1,4,9] becomes the compact form
                    // of 3 followed by three int writes in list order.
                    __os__.compact_uint32((uint)faction_boss_chapter_obtained_rewards.Count);
                    for (int _i = 0; _i < faction_boss_chapter_obtained_rewards.Count; ++_i) 
                    {
                        // Each element uses the int overload, which pairs with unmarshal_int in
                        // the reader.
                        __os__.marshal(faction_boss_chapter_obtained_rewards[_i]);
                    }
                }else{
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName.Equals("faction_transport_position", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_transport_position);
                return true;
            }
            else if (fieldName.Equals("faction_transport_color", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_transport_color);
                return true;
            }
            else if (fieldName.Equals("faction_transport_colors", StringComparison.Ordinal)) 
            {
                if ((object) faction_transport_colors != null)
                {
                    // Same framing as faction_boss_chapter_obtained_rewards. An empty colors list
                    // writes only the count 0 and nothing after it.
                    __os__.compact_uint32((uint)faction_transport_colors.Count);
                    for (int _i = 0; _i < faction_transport_colors.Count; ++_i) 
                    {
                        __os__.marshal(faction_transport_colors[_i]);
                    }
                }else{
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName.Equals("faction_transport_bingo_roll_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_transport_bingo_roll_count);
                return true;
            }
            else if (fieldName.Equals("faction_transport_plunder_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_transport_plunder_count);
                return true;
            }
            else if (fieldName.Equals("faction_transport_sail_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_transport_sail_count);
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_routine_dungeon_count);
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_buy_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_routine_dungeon_buy_count);
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_obtain_rewards", StringComparison.Ordinal)) 
            {
                // This third list has the same framing as the other two. A change to that framing
                // has to be made for all three lists, in both MarshalField and UnmarshalField.
                if ((object) faction_routine_dungeon_obtain_rewards != null)
                {
                    __os__.compact_uint32((uint)faction_routine_dungeon_obtain_rewards.Count);
                    for (int _i = 0; _i < faction_routine_dungeon_obtain_rewards.Count; ++_i) 
                    {
                        __os__.marshal(faction_routine_dungeon_obtain_rewards[_i]);
                    }
                }else{
                    __os__.compact_uint32(0);
                }
                return true;
            }
            else if (fieldName.Equals("faction_restaurant_feast_status", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_restaurant_feast_status);
                return true;
            }
            else if (fieldName.Equals("last_faction_restaurant_feast_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(last_faction_restaurant_feast_time);
                return true;
            }
            else if (fieldName.Equals("faction_training_assist_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_training_assist_count);
                return true;
            }
            else if (fieldName.Equals("faction_donate_award", StringComparison.Ordinal)) 
            {
                __os__.marshal(faction_donate_award);
                return true;
            }
            else if (fieldName.Equals("last_faction_donate_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(last_faction_donate_time);
                return true;
            }
            else if (fieldName.Equals("globle_faction_training_assist_count", StringComparison.Ordinal)) 
            {
                __os__.marshal(globle_faction_training_assist_count);
                return true;
            }
            else if (fieldName.Equals("last_faction_quit_time", StringComparison.Ordinal)) 
            {
                __os__.marshal(last_faction_quit_time);
                return true;
            }
            // No match. False tells the caller the name is not one of this type's twenty-six
            // fields, and nothing has been written.
            return false;
        }

        /// <summary>
        /// Reads a single field named by fieldName from the current stream position. Calls must
        /// come in the same order, and with the same names, as the MarshalField calls that produced
        /// the data.
        /// </summary>
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__)
        { 
            if (fieldName.Equals("factionId", StringComparison.Ordinal)) 
            {
                // unmarshal_long must stay paired with the long overload used when writing
                // factionId.
                factionId = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("factionName", StringComparison.Ordinal)) 
            {
                factionName = __os__.unmarshal_String();
                return true;
            }
            else if (fieldName.Equals("faction_money", StringComparison.Ordinal)) 
            {
                faction_money = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_tech_point", StringComparison.Ordinal)) 
            {
                faction_tech_point = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_today_normal_send_count", StringComparison.Ordinal)) 
            {
                faction_gambling_packet_today_normal_send_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_today_diamond_send_count", StringComparison.Ordinal)) 
            {
                faction_gambling_packet_today_diamond_send_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_gambling_packet_reserve_time", StringComparison.Ordinal)) 
            {
                // Time fields here are longs and the counters are ints. Each reader mirrors the
                // overload chosen for that field in MarshalField.
                faction_gambling_packet_reserve_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("faction_boss_campaign_challenge_count", StringComparison.Ordinal)) 
            {
                faction_boss_campaign_challenge_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_boss_campaign_max_chapter", StringComparison.Ordinal)) 
            {
                faction_boss_campaign_max_chapter = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_boss_chapter_obtained_rewards", StringComparison.Ordinal)) 
            {
                // Reads the compact count written by MarshalField. For the list [1,4,9] this reads
                // 3.
                uint faction_boss_chapter_obtained_rewards_size = __os__.uncompact_uint32();
                // The previous list is discarded, not added to. Casting a count above int.MaxValue
                // to int gives a negative capacity, which the List constructor rejects with
                // ArgumentOutOfRangeException.
                faction_boss_chapter_obtained_rewards = new List<int>((int)faction_boss_chapter_obtained_rewards_size);
                for (uint _i = 0; _i < faction_boss_chapter_obtained_rewards_size; ++_i) 
                {
                    // The loop runs once per counted element and reads one int on each pass. A
                    // count of 3 followed by 1, 4 and 9 yields [1,4,9].
                    int _v = 0;
                    _v = __os__.unmarshal_int();
                    faction_boss_chapter_obtained_rewards.Add(_v);
                }
                return true;
            }
            else if (fieldName.Equals("faction_transport_position", StringComparison.Ordinal)) 
            {
                faction_transport_position = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_transport_color", StringComparison.Ordinal)) 
            {
                faction_transport_color = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_transport_colors", StringComparison.Ordinal)) 
            {
                // Same decoding as the boss chapter list. A count of 0 leaves an empty list, not
                // null.
                uint faction_transport_colors_size = __os__.uncompact_uint32();
                faction_transport_colors = new List<int>((int)faction_transport_colors_size);
                for (uint _i = 0; _i < faction_transport_colors_size; ++_i) 
                {
                    int _v = 0;
                    _v = __os__.unmarshal_int();
                    faction_transport_colors.Add(_v);
                }
                return true;
            }
            else if (fieldName.Equals("faction_transport_bingo_roll_count", StringComparison.Ordinal)) 
            {
                faction_transport_bingo_roll_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_transport_plunder_count", StringComparison.Ordinal)) 
            {
                faction_transport_plunder_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_transport_sail_count", StringComparison.Ordinal)) 
            {
                faction_transport_sail_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_count", StringComparison.Ordinal)) 
            {
                faction_routine_dungeon_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_buy_count", StringComparison.Ordinal)) 
            {
                faction_routine_dungeon_buy_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_routine_dungeon_obtain_rewards", StringComparison.Ordinal)) 
            {
                uint faction_routine_dungeon_obtain_rewards_size = __os__.uncompact_uint32();
                // Even when MarshalField wrote 0 for a null list, the field comes back here as an
                // empty list.
                faction_routine_dungeon_obtain_rewards = new List<int>((int)faction_routine_dungeon_obtain_rewards_size);
                for (uint _i = 0; _i < faction_routine_dungeon_obtain_rewards_size; ++_i) 
                {
                    int _v = 0;
                    _v = __os__.unmarshal_int();
                    faction_routine_dungeon_obtain_rewards.Add(_v);
                }
                return true;
            }
            else if (fieldName.Equals("faction_restaurant_feast_status", StringComparison.Ordinal)) 
            {
                faction_restaurant_feast_status = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("last_faction_restaurant_feast_time", StringComparison.Ordinal)) 
            {
                last_faction_restaurant_feast_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("faction_training_assist_count", StringComparison.Ordinal)) 
            {
                faction_training_assist_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("faction_donate_award", StringComparison.Ordinal)) 
            {
                faction_donate_award = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("last_faction_donate_time", StringComparison.Ordinal)) 
            {
                last_faction_donate_time = __os__.unmarshal_long();
                return true;
            }
            else if (fieldName.Equals("globle_faction_training_assist_count", StringComparison.Ordinal)) 
            {
                globle_faction_training_assist_count = __os__.unmarshal_int();
                return true;
            }
            else if (fieldName.Equals("last_faction_quit_time", StringComparison.Ordinal)) 
            {
                last_faction_quit_time = __os__.unmarshal_long();
                return true;
            }
            // Unrecognised name. Returns false, and no read has been performed and no field has
            // changed.
            return false;
        }

        /// <summary>
        /// Writes every field, not just one, in declaration order. The output is a single line such
        /// as {GRoleFactionData:{factionId:7,factionName:...}}, with two braces at each end.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb)
        {
            sb.Append("{GRoleFactionData:{");
                sb.Append("factionId:").Append(factionId);
                // The name goes through AppendEx, while the numbers use the plain Append
                // overloads.
                sb.Append(",factionName:").AppendEx(factionName);
                sb.Append(",faction_money:").Append(faction_money);
                sb.Append(",faction_tech_point:").Append(faction_tech_point);
                sb.Append(",faction_gambling_packet_today_normal_send_count:").Append(faction_gambling_packet_today_normal_send_count);
                sb.Append(",faction_gambling_packet_today_diamond_send_count:").Append(faction_gambling_packet_today_diamond_send_count);
                sb.Append(",faction_gambling_packet_reserve_time:").Append(faction_gambling_packet_reserve_time);
                sb.Append(",faction_boss_campaign_challenge_count:").Append(faction_boss_campaign_challenge_count);
                sb.Append(",faction_boss_campaign_max_chapter:").Append(faction_boss_campaign_max_chapter);
                // List fields print their label first, then either bracketed items or the word
                // null.
                sb.Append(",faction_boss_chapter_obtained_rewards:");
                if ((object) faction_boss_chapter_obtained_rewards != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < faction_boss_chapter_obtained_rewards.Count; ++_i) 
                    {
                        // The separator goes before each item after the first. [1,4,9] prints as
                        // [1,4,9], and an empty list prints as [].
                        if (_i != 0) sb.Append(',');
                        sb.Append(faction_boss_chapter_obtained_rewards[_i]);
                    }
                    sb.Append(']');
                }else{
                    // Reachable only if code has assigned null. UnmarshalField never leaves these
                    // lists null.
                    sb.Append("null");
                }
                sb.Append(",faction_transport_position:").Append(faction_transport_position);
                sb.Append(",faction_transport_color:").Append(faction_transport_color);
                sb.Append(",faction_transport_colors:");
                if ((object) faction_transport_colors != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < faction_transport_colors.Count; ++_i) 
                    {
                        if (_i != 0) sb.Append(',');
                        // Ints are appended with StringBuilder.Append(int), so each colour prints
                        // as a plain decimal number.
                        sb.Append(faction_transport_colors[_i]);
                    }
                    sb.Append(']');
                }else{
                    sb.Append("null");
                }
                sb.Append(",faction_transport_bingo_roll_count:").Append(faction_transport_bingo_roll_count);
                sb.Append(",faction_transport_plunder_count:").Append(faction_transport_plunder_count);
                sb.Append(",faction_transport_sail_count:").Append(faction_transport_sail_count);
                sb.Append(",faction_routine_dungeon_count:").Append(faction_routine_dungeon_count);
                sb.Append(",faction_routine_dungeon_buy_count:").Append(faction_routine_dungeon_buy_count);
                sb.Append(",faction_routine_dungeon_obtain_rewards:");
                if ((object) faction_routine_dungeon_obtain_rewards != null)
                {
                    sb.Append('[');
                    for (int _i = 0; _i < faction_routine_dungeon_obtain_rewards.Count; ++_i) 
                    {
                        if (_i != 0) sb.Append(',');
                        sb.Append(faction_routine_dungeon_obtain_rewards[_i]);
                    }
                    sb.Append(']');
                }else{
                    sb.Append("null");
                }
                sb.Append(",faction_restaurant_feast_status:").Append(faction_restaurant_feast_status);
                sb.Append(",last_faction_restaurant_feast_time:").Append(last_faction_restaurant_feast_time);
                sb.Append(",faction_training_assist_count:").Append(faction_training_assist_count);
                sb.Append(",faction_donate_award:").Append(faction_donate_award);
                sb.Append(",last_faction_donate_time:").Append(last_faction_donate_time);
                sb.Append(",globle_faction_training_assist_count:").Append(globle_faction_training_assist_count);
                sb.Append(",last_faction_quit_time:").Append(last_faction_quit_time);
            // Closes both the inner field block and the outer type wrapper opened at the start.
            sb.Append("}}");
            // Returns the same builder that was passed in, so calls can be chained.
            return sb;
        }
    }
}
