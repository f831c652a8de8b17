/*
 * Static entry points that create attribute messages for equipment, treasures and gems. Each
 * passes its arguments unchanged to the matching message type's New, which decides whether a
 * pooled instance is reused. There are two families of overloads: one locates the item through a
 * troop provider, a troop index and, for per-slot messages, a slot index; the other takes an
 * equipment, treasure or gem data item directly. No method here keeps state or checks its
 * arguments.
 */
namespace CALTAVIA
{
	// direct by thr user
	public static class AttributeMessageSpawner
	{
		// attention! 
		// below "message" are costly typically, 
		// avoid using "New" method surrounded by the hot function call
		// cache it if possible

        public static EquipmentBasicAttributeMessage NewInstEquipmentBasicAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            // Per-slot messages: the troop provider, troop index and slot index identify the
            // equipment, treasure or gem. Resolving them into item data is left to each message
            // type's New.
            return EquipmentBasicAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static EquipmentStrengthenAttributeMessage NewInstEquipmentStrengthenAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return EquipmentStrengthenAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static EquipmentRefineAttributeMessage NewInstEquipmentRefineAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return EquipmentRefineAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static EquipmentAlchemyAttributeMessage NewInstEquipmentAlchemyAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return EquipmentAlchemyAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static TreasureStrengthenAttributeMessage NewInstTreasureStrengthenAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return TreasureStrengthenAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static TreasureRefineAttributeMessage NewInstTreasureRefineAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return TreasureRefineAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        public static GemLevelAttributeMessage NewInstGemLevelAttributeMessage(TroopDataProvider troop, int troopIndex, int slotIndex)
        {
            return GemLevelAttributeMessage.New(troop, troopIndex, slotIndex);
        }

        /// <summary>
        /// Suit messages cover a whole troop position rather than one slot, so they take no slot
        /// index.
        /// </summary>
        public static EquipmentSuitAttributeMessage NewInstEquipmentSuitAttributeMessage(TroopDataProvider troop, int troopIndex)
        {
            return EquipmentSuitAttributeMessage.New(troop, troopIndex);
        }
        public static GemSuitAttributeMessage NewInstGemSuitAttributeMessage(TroopDataProvider troop, int troopIndex)
        {
            return GemSuitAttributeMessage.New(troop, troopIndex);
        }

        // equipment start
        public static EquipmentBasicAttributeMessage NewInstEquipmentBasicAttributeMessage(DataItemEquipment dataItem)
        {
            // Data-item overloads take the item itself instead of a troop position and slot.
            return EquipmentBasicAttributeMessage.New(dataItem);
        }
        public static EquipmentStrengthenAttributeMessage NewInstEquipmentStrengthenAttributeMessage(DataItemEquipment dataItem)
        {
            return EquipmentStrengthenAttributeMessage.New(dataItem);
        }
        public static EquipmentRefineAttributeMessage NewInstEquipmentRefineAttributeMessage(DataItemEquipment dataItem)
        {
            return EquipmentRefineAttributeMessage.New(dataItem);
        }
        public static EquipmentAlchemyAttributeMessage NewInstEquipmentAlchemyAttributeMEssage(DataItemEquipment dataItem)
        {
            return EquipmentAlchemyAttributeMessage.New(dataItem);
        }
        // treasure start
        public static TreasureStrengthenAttributeMessage NewInstTreasureStrengthenAttributeMessage(DataItemTreasure dataItem)
        {
            // Treasure items come only in strengthen and refine forms; there is no alchemy
            // overload for treasures.
            return TreasureStrengthenAttributeMessage.New(dataItem);
        }
        public static TreasureRefineAttributeMessage NewInstTreasureRefineAttributeMessage(DataItemTreasure dataItem)
        {
            return TreasureRefineAttributeMessage.New(dataItem);
        }
        // gem start
        public static GemLevelAttributeMessage NewInstGemLevelAttributeMessage(DataItemGem dataItem)
        {
            // Gem items have only a level message here. Gem suit messages are available only
            // through the troop form above.
            return GemLevelAttributeMessage.New(dataItem);
        }
    }
}
