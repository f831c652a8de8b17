/*
 * Writes a dictionary of ConfHomeLandFarmRandEvent values keyed by int as a presence flag, an
 * Int32 count, then each key with its ConfHomeLandFarmRandEventSerializer.LuaWrite output.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandFarmRandEventSerializer
    {
	     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandFarmRandEvent> d)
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
	
					ConfHomeLandFarmRandEventSerializer.LuaWrite (o, d[key]);
				}
			}
        }
    }

}
