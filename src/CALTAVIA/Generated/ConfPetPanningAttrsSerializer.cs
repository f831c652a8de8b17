/*
 * Lua-only writer for ConfPetPanningAttrs: a presence flag, attr_set_id, id, lot_weight, the
 * max_values array, then slot.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetPanningAttrsSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetPanningAttrs d)
		{
			o.Write(d != null);
			if(d == null)return;
			o.Write(d.attr_set_id);
			o.Write(d.id);
			o.Write(d.lot_weight);
			ArrayConfPetPanningAttrs_MaxValueSerializer.LuaWrite(o, d.max_values);
			o.Write(d.slot);
		}
	}
}
