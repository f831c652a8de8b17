/*
 * Base for equipment attribute messages that adds a lookup of the equipment a troop holds at a
 * given slot. FindEquipment returns null when no TroopDataProvider is set, so callers must handle
 * a missing item.
 */
namespace CALTAVIA
{
	public abstract class EquipmentAttributeMessage : WearableAttributeMessage<DataItemEquipment>
	{
		#region Members
		
		protected EquipmentAttributeMessage(
			int source,
			TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			: base(source, troopDataProvider, troopIndex, slotIndex)
		{
			
		}
		
		#endregion
		
		#region Methods

		protected DataItemEquipment FindEquipment()
		{
			if (this.TroopDataProvider == null)
			{
				return null;
			}

			return this.TroopDataProvider.FindEquipmentAt(this.TroopIndex, this.SlotIndex);
		}
		
		#endregion
	}
}
