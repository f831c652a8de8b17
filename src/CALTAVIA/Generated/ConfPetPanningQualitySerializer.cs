/*
 * Lua-only writer for ConfPetPanningQuality: a presence flag, quality, then the transitions list,
 * in the same shape as the count variant.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningQualitySerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningQuality d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.quality);
			ArrayConfPetPanningTransition_TransitionSerializer.LuaWrite(o, d.transitions);
		}
	}
}
