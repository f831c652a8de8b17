/*
 * Exposes an equipment fragment's config, looked up by id on each read.
 */
namespace CALTAVIA
{
	using System;
	
	[Serializable]
	public class DataItemEquipmentFragment : DataItem
	{
		public ConfItemEquipmentFragment ConfFragment {
			get{ return Config.Get<ConfItemEquipmentFragment>(id); }
		}
        
	}

}
