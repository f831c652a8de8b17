/*
 * Holds a block of longs, ints and a string plus two lists of nested records,
 * GFactionBossCampaignReward and GFactionBossCampaignRank, and writes, reads or prints any single
 * field by name through an OctetsStream. Each list is written as a compact count followed by each
 * element through the stream's general marshal call. Reading rebuilds the list from a fresh
 * instance per element. AppendTo prints each list element with AppendEx, separated by commas.
 */
using System;
using LANRAREL.Common;
using LANRAREL.IO;
using System.Collections.Generic;
using System.Text;

namespace LANRAREL.Realm {
    public class GFactionBossChapter : MarshalData {
        public long last_chapter_started_time = 0;
        public long last_setting_time = 0;
        public int last_played_chapter = 0;
        public int max_chapter = 0;
        public int current_chapter = 0;
        public int open_weeks = 0;
        public int difficult = 0;
        public int challenge_count = 0;
        public long increase_challenge_time = 0;
        public long setting_role_id = 0;
        public string setting_role_name = "";
        /// <summary>
        /// Both lists start empty rather than null; the list branches in all three methods still
        /// treat null separately.
        /// </summary>
        public List<GFactionBossCampaignReward> rewards = new List<GFactionBossCampaignReward>();
        public List<GFactionBossCampaignRank> ranks = new List<GFactionBossCampaignRank>();

        public GFactionBossChapter() {}
        public override int GetDataType() { return 122; }
        /// <summary>
        /// Each branch writes only its own field, so the stream content depends entirely on which
        /// names the caller passes and in what order.
        /// </summary>
        protected override bool MarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "last_chapter_started_time") {
                __os__.marshal(this.last_chapter_started_time);
                return true;
            } else if (fieldName == "last_setting_time") {
                __os__.marshal(this.last_setting_time);
                return true;
            } else if (fieldName == "last_played_chapter") {
                __os__.marshal(this.last_played_chapter);
                return true;
            } else if (fieldName == "max_chapter") {
                __os__.marshal(this.max_chapter);
                return true;
            } else if (fieldName == "current_chapter") {
                __os__.marshal(this.current_chapter);
                return true;
            } else if (fieldName == "open_weeks") {
                __os__.marshal(this.open_weeks);
                return true;
            } else if (fieldName == "difficult") {
                __os__.marshal(this.difficult);
                return true;
            } else if (fieldName == "challenge_count") {
                __os__.marshal(this.challenge_count);
                return true;
            } else if (fieldName == "increase_challenge_time") {
                __os__.marshal(this.increase_challenge_time);
                return true;
            } else if (fieldName == "setting_role_id") {
                __os__.marshal(this.setting_role_id);
                return true;
            } else if (fieldName == "setting_role_name") {
                __os__.marshal(this.setting_role_name);
                return true;
            } else if (fieldName == "rewards") {
                // A null rewards list writes count 0, the same as an empty one, so it reads back
                // as an empty list rather than null.
                if (this.rewards != null) {
                    __os__.compact_uint32((uint)(this.rewards.Count));
                    for (int i = 0; i < (this.rewards.Count); i++) {
                        // Each element is written with the stream's general marshal call, so the
                        // element's own type decides how it is written.
                        __os__.marshal(this.rewards[i]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            } else if (fieldName == "ranks") {
                if (this.ranks != null) {
                    __os__.compact_uint32((uint)(this.ranks.Count));
                    for (int i = 0; i < (this.ranks.Count); i++) {
                        __os__.marshal(this.ranks[i]);
                    }
                } else {
                    __os__.compact_uint32(0);
                }
                return true;
            }
            // Names other than these thirteen write nothing and return false.
            return false;
        }
        protected override bool UnmarshalField(string fieldName, OctetsStream __os__) {
            if (fieldName == "last_chapter_started_time") {
                this.last_chapter_started_time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "last_setting_time") {
                this.last_setting_time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "last_played_chapter") {
                this.last_played_chapter = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "max_chapter") {
                this.max_chapter = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "current_chapter") {
                this.current_chapter = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "open_weeks") {
                this.open_weeks = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "difficult") {
                this.difficult = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "challenge_count") {
                this.challenge_count = __os__.unmarshal_int();
                return true;
            } else if (fieldName == "increase_challenge_time") {
                this.increase_challenge_time = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "setting_role_id") {
                this.setting_role_id = __os__.unmarshal_long();
                return true;
            } else if (fieldName == "setting_role_name") {
                this.setting_role_name = __os__.unmarshal_String();
                return true;
            } else if (fieldName == "rewards") {
                // The count decides how many reward records are read; a count above int.MaxValue
                // turns negative in the cast below, and the List constructor throws
                // ArgumentOutOfRangeException.
                uint rewards_size = __os__.uncompact_uint32();
                this.rewards = new List<GFactionBossCampaignReward>((int)rewards_size);
                for (uint rewards_i = 0; rewards_i < rewards_size; ++rewards_i) {
                    // A new record is made for every element so that no two list entries share one
                    // object; unmarshal's return value, cast back to the record type, is what gets
                    // stored.
                    GFactionBossCampaignReward rewards_v = new GFactionBossCampaignReward();
                    rewards_v = (GFactionBossCampaignReward)__os__.unmarshal(rewards_v);
                    // Records are appended in the order read, so index 0 here is the first record
                    // the writer sent.
                    this.rewards.Add(rewards_v);
                }
                return true;
            } else if (fieldName == "ranks") {
                uint ranks_size = __os__.uncompact_uint32();
                // Like rewards, the old ranks list is replaced outright, not added to.
                this.ranks = new List<GFactionBossCampaignRank>((int)ranks_size);
                for (uint ranks_i = 0; ranks_i < ranks_size; ++ranks_i) {
                    GFactionBossCampaignRank ranks_v = new GFactionBossCampaignRank();
                    ranks_v = (GFactionBossCampaignRank)__os__.unmarshal(ranks_v);
                    this.ranks.Add(ranks_v);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Text form such as
        /// {GFactionBossChapter:{last_chapter_started_time:0,...,rewards:[],ranks:[]}}; a null list
        /// prints as null, unlike the stream form, which cannot tell null from empty.
        /// </summary>
        public override StringBuilder AppendTo(StringBuilder sb) {
            sb.Append("{GFactionBossChapter:{");

            sb.Append("last_chapter_started_time:").Append(this.last_chapter_started_time);
            sb.Append(",last_setting_time:").Append(this.last_setting_time);
            sb.Append(",last_played_chapter:").Append(this.last_played_chapter);
            sb.Append(",max_chapter:").Append(this.max_chapter);
            sb.Append(",current_chapter:").Append(this.current_chapter);
            sb.Append(",open_weeks:").Append(this.open_weeks);
            sb.Append(",difficult:").Append(this.difficult);
            sb.Append(",challenge_count:").Append(this.challenge_count);
            sb.Append(",increase_challenge_time:").Append(this.increase_challenge_time);
            sb.Append(",setting_role_id:").Append(this.setting_role_id);
            sb.Append(",setting_role_name:").AppendEx(this.setting_role_name);
            sb.Append(",rewards:");
            if (this.rewards != null) {
                sb.Append("[");
                for (int i = 0; i < (this.rewards.Count); i++) {
                    // A comma goes before every element except the first, so two records print as
                    // [a,b] with no trailing comma.
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(this.rewards[i]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append(",ranks:");
            if (this.ranks != null) {
                sb.Append("[");
                for (int i = 0; i < (this.ranks.Count); i++) {
                    if (i != 0) sb.Append(",");
                    sb.AppendEx(this.ranks[i]);
                }
                sb.Append("]");
            } else {
                sb.Append("null");
            }
            sb.Append("}}");
            return sb;
        }
    }
}
