/*
 * Writes a ConfFortuneWorldBoss as a presence flag, then activity_id, boss_id, the boss_name
 * string, dungeon_id, id and model_id, in that order.
 */
namespace CALTAVIA.Generated {
	using System.IO;

	public class ConfFortuneWorldBossSerializer {
		
    public static void LuaWrite (BinaryWriter o, ConfFortuneWorldBoss d) {
        o.Write(d != null);
        if (d == null)
            return;
        o.Write(d.activity_id);
        o.Write(d.boss_id);
        StringSerializer.LuaWrite(o, d.boss_name);
        o.Write(d.dungeon_id);
        o.Write(d.id);
        o.Write(d.model_id);
    }

    
	}
}
