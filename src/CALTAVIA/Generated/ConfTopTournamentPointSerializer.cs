/*
 * Writes a point record through LuaWrite only, as a presence flag then lose_point, min_rank and
 * win_point, with no reader here.
 */
using System.IO;
namespace CALTAVIA.Generated
{
    public class ConfTopTournamentPointSerializer
    {
        public static void LuaWrite(BinaryWriter o, ConfTopTournamentPoint d)
        {
            o.Write(d != null);
            if(d == null)
                return;
            o.Write(d.lose_point);
            o.Write(d.min_rank);
            o.Write(d.win_point);
        }
    }
}
