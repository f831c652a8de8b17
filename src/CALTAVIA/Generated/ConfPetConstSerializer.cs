/*
 * Writes ConfPetConst for the Lua side only; there is no Read and no IConfigSerializer
 * implementation. The entries bath, feed and play go through ConfPetConst_ConfPetFeedSerializer,
 * and rename_cost goes through ConfCostSerializer. Scalar fields use whichever BinaryWriter
 * overload matches their declared type.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetConstSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetConst d)
		{
			o.Write(d != null);
			if(d == null)return;
			ConfPetConst_ConfPetFeedSerializer.LuaWrite(o, d.bath);
			ConfPetConst_ConfPetFeedSerializer.LuaWrite(o, d.feed);
			o.Write(d.feed_basic_count);
			o.Write(d.feed_exp);
			o.Write(d.init_panning_slot_count);
			o.Write(d.panning_stiffness_length);
			ConfPetConst_ConfPetFeedSerializer.LuaWrite(o, d.play);
			ConfCostSerializer.LuaWrite(o, d.rename_cost);
			o.Write(d.score_coef);
			ArrayModuleNameSerializer.LuaWrite(o, d.slot_modules);
			o.Write(d.standard_hero_id);
			o.Write(d.sub_coef);
			o.Write(d.troop_window_scale_multiplier);
		}
	}
}
