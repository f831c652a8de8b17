/*
 * Serializes the top tournament eligibility record as a presence flag followed by three integers,
 * in the same order in Read, Write and LuaWrite. Read consumes 13 bytes for a present record: one
 * flag byte and three four-byte integers. The interface members forward to the static methods, and
 * the write cast throws InvalidCastException for an object of another type.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentEligibilitySerializer : IConfigSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentEligibility d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.max_servers_count);
            o.Write(d.number_of_eligible);
            o.Write(d.zone_size);
        }
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTopTournamentEligibility)o); }

        public static ConfTopTournamentEligibility Read(BinaryReader o)
        {
            // On a false flag only that single byte is consumed, leaving the stream positioned at
            // whatever follows.
            if(!o.ReadBoolean())
                return (ConfTopTournamentEligibility)null;
            else
            {
                var d = new ConfTopTournamentEligibility();
                d.max_servers_count = o.ReadInt32();
                d.number_of_eligible = o.ReadInt32();
                d.zone_size = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTopTournamentEligibility d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.max_servers_count);
            o.Write(d.number_of_eligible);
            o.Write(d.zone_size);
        }
    }
}
