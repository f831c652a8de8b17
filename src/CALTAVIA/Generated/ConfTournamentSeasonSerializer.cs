/*
 * Serializes a tournament season as a presence flag, two dates, a 32-bit id, a name string, the
 * next season number and the season type as an integer. Read mirrors Write and backs the
 * interface; LuaWrite matches Write except that the name goes through StringSerializer.LuaWrite.
 * Dates are converted by TimeUtil on both sides, so whatever TimeUtil.DateToCTime returns is what
 * Read expects to decode with TimeUtil.CTimeToDate.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentSeasonSerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTournamentSeason d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            // Read decodes each date with ReadInt64, so this value must occupy eight bytes on the
            // stream for the following fields to line up.
            o.Write(TimeUtil.DateToCTime(d.begin_date));
            o.Write(TimeUtil.DateToCTime(d.end_date));
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
            o.Write(d.next_season);
            o.Write((int)d.season_type);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentSeason)o); }

        public static ConfTournamentSeason Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentSeason)null;
            else
            {
                var d = new ConfTournamentSeason();
                d.begin_date = TimeUtil.CTimeToDate(o.ReadInt64());
                d.end_date = TimeUtil.CTimeToDate(o.ReadInt64());
                d.id = o.ReadInt32();
                d.name = StringSerializer.Read(o);
                d.next_season = o.ReadInt32();
                // The cast to SeasonType does no range check, so any stored integer becomes a
                // SeasonType value even when no named member has it.
                d.season_type = (SeasonType)o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentSeason d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(TimeUtil.DateToCTime(d.begin_date));
            o.Write(TimeUtil.DateToCTime(d.end_date));
            o.Write(d.id);
            StringSerializer.Write(o, d.name);
            o.Write(d.next_season);
            o.Write((int)d.season_type);
        }
    }
}
