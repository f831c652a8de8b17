/*
 * Writes ConfPetGallery for Lua as a presence flag, its attribute packs, id, name and the two pet
 * ids. This type has no reader.
 */
using System.IO;

namespace CALTAVIA.Generated
{
	public class ConfPetGallerySerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfPetGallery d)
		{
			o.Write(d != null);
			if(d == null)return;
			ArrayConfCommonAttrSetPackSerializer.LuaWrite(o, d.attr_packs);
			o.Write(d.id);
			StringSerializer.LuaWrite(o, d.name);
			o.Write(d.pet_id_1);
			o.Write(d.pet_id_2);
		}
	}
}
