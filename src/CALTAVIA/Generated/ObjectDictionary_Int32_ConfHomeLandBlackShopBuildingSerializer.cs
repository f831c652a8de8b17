/*
 * Writes an integer-keyed dictionary of ConfHomeLandBlackShopBuilding values as a presence flag,
 * an Int32 count, and Int32 keys each followed by that value's
 * ConfHomeLandBlackShopBuildingSerializer.LuaWrite output.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandBlackShopBuildingSerializer
    {
	     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandBlackShopBuilding> d)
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
	
					ConfHomeLandBlackShopBuildingSerializer.LuaWrite (o, d[key]);
				}
			}
        }
    }

}
