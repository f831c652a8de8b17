/*
 * Writes ConfPetPanningValueRange for Lua as a presence flag, then max, min and quality in that
 * order.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningValueRangeSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningValueRange d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.max);
			o.Write(d.min);
			o.Write(d.quality);
		}
	}
}
