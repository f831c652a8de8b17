/*
 * Holds equipment data as a dictionary from int keys to long values.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
	
	public class DataEquipmentRun
	{
		public Dictionary<int, long> equipments;
	}
}
