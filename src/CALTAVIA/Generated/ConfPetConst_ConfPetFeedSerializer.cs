/*
 * Writes a nested ConfPetConst.ConfPetFeed for Lua: a presence flag, its feed_cost through
 * ConfCostSerializer, then feed_exp.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetConst_ConfPetFeedSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetConst.ConfPetFeed d)
		{
			o.Write(d != null);
			if(d == null)return;
			ConfCostSerializer.LuaWrite(o, d.feed_cost);
			o.Write(d.feed_exp);
		}
	}
}
