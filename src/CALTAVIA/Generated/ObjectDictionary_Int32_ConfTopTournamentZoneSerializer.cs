/*
 * Writes an int-keyed dictionary of ConfTopTournamentZone values as a presence flag, a 32-bit
 * count, then each key followed by its value from the value serializer's LuaWrite; no read path
 * exists here.
 */
namespace CALTAVIA.Generated
{
    using System.IO;

    public class ObjectDictionary_Int32_ConfTopTournamentZoneSerializer
        {

            public static void LuaWrite(BinaryWriter o, ObjectDictionary<int, ConfTopTournamentZone> d)
            {
                o.Write(d != null);
                if (d == null) return;
                int n = d.Count;
                o.Write(n);
                foreach (int key in d.Keys)
                {
                    o.Write(key);
                    ConfTopTournamentZoneSerializer.LuaWrite(o, d[key]);
                }
            }

        } 
}
