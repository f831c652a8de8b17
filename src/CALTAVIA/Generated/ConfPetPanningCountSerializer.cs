/*
 * Lua-only writer for ConfPetPanningCount: a presence flag, current_count, then its transitions
 * list.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningCountSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningCount d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.current_count);
			ArrayConfPetPanningTransition_TransitionSerializer.LuaWrite(o, d.transitions);
		}
	}
}
