/*
 * Empty DataItem subclass used as the base of change cards and EXP medicines.
 */
namespace CALTAVIA
{
	using System;
	
	[Serializable]
	public class DataItemProp : DataItem
	{

	}
}
