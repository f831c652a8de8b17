/*
 * Encodes the top tournament constants as a presence flag followed by sixteen fields in fixed
 * order: six integers, two costs, three time ranges, two bonus arrays, two floats and one time
 * span. Read rebuilds the record in exactly the order Write emits it, and the IConfigSerializer
 * members only forward to those two with a cast. LuaWrite produces the same sequence but passes
 * nested values to the LuaWrite methods of the cost, time range and bonus serializers. No names or
 * lengths of scalar fields are stored, so a field moved in one method must be moved in all three.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentConstSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentConst d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.bet_award_mail_id);
            ConfCostSerializer.LuaWrite(o, d.bet_cost);
            TimeRangeSerializer.LuaWrite(o, d.bet_time);
            o.Write(d.buy_challenge_hideitem_id);
            TimeRangeSerializer.LuaWrite(o, d.challenge_time);
            ConfCostSerializer.LuaWrite(o, d.change_opponent_cost);
            o.Write(d.free_challenge_count);
            ArrayConfBonusSerializer.LuaWrite(o, d.lose_bonuses);
            o.Write(d.lose_score_rate);
            o.Write(d.open_server_day);
            o.Write(d.season_award_mail_id);
            o.Write(d.season_zone_award_mail_id);
            TimeRangeSerializer.LuaWrite(o, d.select_zone_time);
            // The time span goes out as one Int64 equal to Ticks divided by 10,000,000 with
            // integer truncation, so 25,000,000 ticks are written as 2 and read back as
            // 20,000,000; any remainder below that unit is lost.
            o.Write((long)d.statement_time.Ticks / 10000000L);
            ArrayConfBonusSerializer.LuaWrite(o, d.win_bonuses);
            o.Write(d.win_score_rate);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTopTournamentConst)o); }

        public static ConfTopTournamentConst Read(BinaryReader o)
        {
            // A false flag means Write was given null and emitted nothing more, so null is
            // returned after consuming just that byte.
            if(!o.ReadBoolean())
                return (ConfTopTournamentConst)null;
            else
            {
                var d = new ConfTopTournamentConst();
                d.bet_award_mail_id = o.ReadInt32();
                d.bet_cost = ConfCostSerializer.Read(o);
                d.bet_time = TimeRangeSerializer.Read(o);
                d.buy_challenge_hideitem_id = o.ReadInt32();
                d.challenge_time = TimeRangeSerializer.Read(o);
                d.change_opponent_cost = ConfCostSerializer.Read(o);
                d.free_challenge_count = o.ReadInt32();
                d.lose_bonuses = ArrayConfBonusSerializer.Read(o);
                // ReadSingle consumes four bytes, so the field type must make Write emit four
                // bytes here or every later field is read from the wrong offset.
                d.lose_score_rate = o.ReadSingle();
                d.open_server_day = o.ReadInt32();
                d.season_award_mail_id = o.ReadInt32();
                d.season_zone_award_mail_id = o.ReadInt32();
                d.select_zone_time = TimeRangeSerializer.Read(o);
                // Multiplies the stored value back by 10,000,000 to restore ticks; the product is
                // not range-checked, so a stored value above about 922 billion does not fit in a
                // long.
                d.statement_time = new SerializableTimeSpan(o.ReadInt64() * 10000000L);
                d.win_bonuses = ArrayConfBonusSerializer.Read(o);
                d.win_score_rate = o.ReadSingle();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTopTournamentConst d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.bet_award_mail_id);
            ConfCostSerializer.Write(o, d.bet_cost);
            TimeRangeSerializer.Write(o, d.bet_time);
            o.Write(d.buy_challenge_hideitem_id);
            TimeRangeSerializer.Write(o, d.challenge_time);
            ConfCostSerializer.Write(o, d.change_opponent_cost);
            o.Write(d.free_challenge_count);
            ArrayConfBonusSerializer.Write(o, d.lose_bonuses);
            o.Write(d.lose_score_rate);
            o.Write(d.open_server_day);
            o.Write(d.season_award_mail_id);
            o.Write(d.season_zone_award_mail_id);
            TimeRangeSerializer.Write(o, d.select_zone_time);
            // The divisor must equal Read's multiplier; if they differed, each round trip would
            // rescale the statement time.
            o.Write((long)d.statement_time.Ticks / 10000000L);
            ArrayConfBonusSerializer.Write(o, d.win_bonuses);
            o.Write(d.win_score_rate);
        }
    }
}
