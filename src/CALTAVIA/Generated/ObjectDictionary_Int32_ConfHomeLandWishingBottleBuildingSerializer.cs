/*
 * Writes an integer-keyed dictionary of ConfHomeLandWishingBottleBuilding values as a presence
 * flag, an Int32 count, and each key followed by
 * ConfHomeLandWishingBottleBuildingSerializer.LuaWrite of its value.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandWishingBottleBuildingSerializer
    {
	     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandWishingBottleBuilding> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int length = d.Count;
				o.Write(length);
				foreach (int key in d.Keys)
				{
					o.Write (key);
	
					ConfHomeLandWishingBottleBuildingSerializer.LuaWrite (o, d[key]);
				}
			}
        }
    }

}
