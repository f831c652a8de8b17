/*
 * Writes an integer-keyed dictionary of ConfHomeLandPetTrainingBuilding values as a presence flag,
 * an Int32 count, then each id followed by its value's
 * ConfHomeLandPetTrainingBuildingSerializer.LuaWrite output.
 */
using LuaInterface;

namespace CALTAVIA.Generated
{
    public class ObjectDictionary_Int32_ConfHomeLandPetTrainingBuildingSerializer
    {
	     
		public static void LuaWrite(System.IO.BinaryWriter o, ObjectDictionary<int, ConfHomeLandPetTrainingBuilding> d)
        {
			o.Write(d != null);
			if (d == null)
				return;
	
			{
				int count = d.Count;
				o.Write(count);
				foreach (int id in d.Keys)
				{
					o.Write (id);
	
					ConfHomeLandPetTrainingBuildingSerializer.LuaWrite (o, d[id]);
				}
			}
        }
    }

}
