/*
 * Writes one ConfPetPanningTransition.Transition for Lua as a presence flag, lot_weight, then
 * quality.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningTransition_TransitionSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningTransition.Transition d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.lot_weight);
			o.Write(d.quality);
		}
	}
}
