/*
 * Lua-only writer for ConfPetLevelRule: a presence flag, the primary and fallback panning costs,
 * quality, then the req_exps array.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetLevelRuleSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetLevelRule d)
		{
			o.Write(d != null);
			if(d == null)return;
			ConfCostSerializer.LuaWrite(o, d.panning_cost);
			ConfCostSerializer.LuaWrite(o, d.panning_cost_fallback);
			o.Write(d.quality);
			ArrayInt32Serializer.LuaWrite(o, d.req_exps);
		}
	}
}
