/*
 * Emits a zone record through LuaWrite only: a presence flag, five scalar fields, then the name
 * through StringSerializer.LuaWrite, with no reader here.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentZoneSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentZone d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.buff_id);
            o.Write(d.client_buff_id);
            o.Write(d.dungeon_id);
            o.Write(d.factor);
            o.Write(d.id);
            StringSerializer.LuaWrite(o, d.name);
        }
    }
}
