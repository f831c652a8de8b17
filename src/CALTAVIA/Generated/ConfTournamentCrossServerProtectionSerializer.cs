/*
 * Serializes cross-server protection as a presence flag and four 32-bit day bounds, max before min
 * for match days and then for role days. Read consumes exactly 17 bytes for a present record, and
 * the interface members forward to Read and Write with a cast.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTournamentCrossServerProtectionSerializer : IConfigSerializer
    {
        public ConfigFieldInfo[] Fields { get { return null; } }
        object IConfigSerializer.Read(BinaryReader reader) { return Read(reader); }
        void IConfigSerializer.Write(BinaryWriter writer, object o) { Write(writer, (ConfTournamentCrossServerProtection)o); }

        public static ConfTournamentCrossServerProtection Read(BinaryReader o)
        {
            if(!o.ReadBoolean())
                return (ConfTournamentCrossServerProtection)null;
            else
            {
                var d = new ConfTournamentCrossServerProtection();
                // Read assigns max before min exactly as Write emits them; swapping one side alone
                // would silently exchange the bounds, because both are the same width and no error
                // would follow.
                d.match_server_days_max = o.ReadInt32();
                d.match_server_days_min = o.ReadInt32();
                d.role_server_days_max = o.ReadInt32();
                d.role_server_days_min = o.ReadInt32();
                return d;
            }
        }
        public static void Write(BinaryWriter o, ConfTournamentCrossServerProtection d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.match_server_days_max);
            o.Write(d.match_server_days_min);
            o.Write(d.role_server_days_max);
            o.Write(d.role_server_days_min);
        }
    }
}
