/*
 * Serializes the tournament constants as a presence flag followed by twenty-two fields in fixed
 * order: three time spans, twelve integers, three floats, one time range array and three integer
 * arrays. Read mirrors Write field for field, and the interface members forward to those two with
 * a cast. Each time span is stored as its tick count divided by 10,000,000 and multiplied back on
 * Read, so only whole multiples of that unit survive a round trip.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentConstSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentConst)o); }

        public static ConfTournamentConst Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentConst)null;
            else
            {
                var d = new ConfTournamentConst();
                // Each of the three time spans is rebuilt by multiplying the stored Int64 by
                // 10,000,000; for example a stored 30 becomes 300,000,000 ticks, and the product
                // is not range-checked.
                d.begin_fight_notice_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
                d.bo3_dungeon_id = o.ReadInt32();
                d.challengeBo3CountShopHideID = o.ReadInt32();
                d.challengeCountShopHideID = o.ReadInt32();
                d.challenge_times = ArrayTimeRangeSerializer.Read(o);
                d.daily_award_mail_id = o.ReadInt32();
                d.daily_awards_statement_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
                d.dungeon_id = o.ReadInt32();
                d.free_challenge_count = o.ReadInt32();
                d.invitation_to_top_tournament_mail_id = o.ReadInt32();
                // The two roll message arrays and the hero model array share ArrayInt32Serializer,
                // so they can sit anywhere in the sequence only as long as Read and Write agree on
                // the position.
                d.local_roll_message_types = ArrayInt32Serializer.Read(o);
                // ReadSingle takes four bytes; Write must emit a four-byte value for this field
                // and for the two matching times below, or every later field shifts.
                d.match_hero_model_probability = o.ReadSingle();
                d.match_hero_models = ArrayInt32Serializer.Read(o);
                d.matching_max_time = o.ReadSingle();
                d.matching_min_time = o.ReadSingle();
                d.number_of_top_tournament = o.ReadInt32();
                d.open_bo3_day = o.ReadInt32();
                d.open_server_day = o.ReadInt32();
                d.rank_protection = o.ReadInt32();
                d.remote_roll_message_types = ArrayInt32Serializer.Read(o);
                d.season_award_mail_id = o.ReadInt32();
                d.statement_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentConst d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Integer division truncates, so 15,000,000 ticks are written as 1 and come back as
            // 10,000,000.
            o.Write((long)d.begin_fight_notice_time.Ticks / 10000000L);
            o.Write(d.bo3_dungeon_id);
            o.Write(d.challengeBo3CountShopHideID);
            o.Write(d.challengeCountShopHideID);
            ArrayTimeRangeSerializer.Write(o, d.challenge_times);
            o.Write(d.daily_award_mail_id);
            o.Write((long)d.daily_awards_statement_time.Ticks / 10000000L);
            o.Write(d.dungeon_id);
            o.Write(d.free_challenge_count);
            o.Write(d.invitation_to_top_tournament_mail_id);
            ArrayInt32Serializer.Write(o, d.local_roll_message_types);
            o.Write(d.match_hero_model_probability);
            ArrayInt32Serializer.Write(o, d.match_hero_models);
            o.Write(d.matching_max_time);
            o.Write(d.matching_min_time);
            o.Write(d.number_of_top_tournament);
            o.Write(d.open_bo3_day);
            o.Write(d.open_server_day);
            o.Write(d.rank_protection);
            ArrayInt32Serializer.Write(o, d.remote_roll_message_types);
            o.Write(d.season_award_mail_id);
            o.Write((long)d.statement_time.Ticks / 10000000L);
        }
    }
}
