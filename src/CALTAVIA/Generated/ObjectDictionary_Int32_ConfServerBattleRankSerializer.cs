/*
 * Writes an ObjectDictionary from Int32 keys to ConfServerBattleRank values as a presence flag, an
 * entry count, then each key followed by its value from ConfServerBattleRankSerializer.LuaWrite.
 */
using System;
using CALTAVIA;

namespace CALTAVIA.Generated
{
	public class ObjectDictionary_Int32_ConfServerBattleRankSerializer
	{
        public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<System.Int32, CALTAVIA.ConfServerBattleRank> d)
        {
            o.Write(d != null);
            if (d == null)
                return;
            var count = d.Count;
            o.Write(count);
            foreach (var k in d.Keys)
            {
                o.Write(k);
                ConfServerBattleRankSerializer.LuaWrite(o, d[k]);
            }
        }
    }
}
