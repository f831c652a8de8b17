/*
 * Writes one ConfPetPanningAttrs.MaxValue for Lua as a presence flag, quality and value.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningAttrs_MaxValueSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningAttrs.MaxValue d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.quality);
			o.Write(d.value);
		}
	}
}
