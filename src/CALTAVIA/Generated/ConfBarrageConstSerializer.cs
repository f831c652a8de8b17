/*
 * Writes ConfBarrageConst in LuaWrite form only: a presence flag, then six numeric fields in a
 * fixed order. This class has no Read method.
 */
using System.IO;
using Anim.Config;

namespace CALTAVIA.Generated
{
	public class ConfBarrageConstSerializer { 
		public static void LuaWrite(BinaryWriter o,  ConfBarrageConst  d) {
		o.Write(d != null);
		if (d == null) return; 
		o.Write(d.lane_internal);
		o.Write(d.max_barrage_count);
		o.Write(d.max_barrage_speed);
		o.Write(d.max_word_count);
		o.Write(d.min_barrage_count_per_time);
		o.Write(d.min_barrage_speed);
		}}
}
