/*
 * Computes the bonus that an equipment item's alchemy level grants, scaled by the item's star
 * lifting. An instance is bound either to an item directly or to a troop and slot through a
 * TroopDataProvider. The New overloads hand the shared Spawner to the base ReUse, which builds new
 * instances through it. FillCurrentAttributes resolves the item at fill time, so it reads whatever
 * equipment sits in that slot when called.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class EquipmentAlchemyAttributeMessage : EquipmentAttributeMessage
	{
		#region Members

		private EquipmentAlchemyAttributeMessage(
			TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			: base(AttributeSource.EquipmentAlchemy, troopDataProvider, troopIndex, slotIndex)
		{
			
		}

		/// <summary>
		/// Singleton factory that lets the generic reuse path in the base class construct this type
		/// through its private constructor.
		/// </summary>
		private class Spawner : Singleton<Spawner>, WearableAttributeMessage.ISpawner<EquipmentAlchemyAttributeMessage>
		{
			public EquipmentAlchemyAttributeMessage Spawn(TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new EquipmentAlchemyAttributeMessage(troopDataProvider, troopIndex, slotIndex);
			}
		}

		#endregion

		#region Methods

		public static EquipmentAlchemyAttributeMessage New(int troopIndex, int slotIndex)
		{
			// Without a provider, the default self troop provider is used.
			return New(SelfTroopDataProvider.Default, troopIndex, slotIndex);
		}
		public static EquipmentAlchemyAttributeMessage New(TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{
			return ReUse(Singleton<Spawner>.Instance, troopDataProvider, troopIndex, slotIndex);
		}

		public static EquipmentAlchemyAttributeMessage New(DataItemEquipment data)
		{
			return ReUse(Singleton<Spawner>.Instance, data);
		}

		#region implemented abstract members of AttributeMessage

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// A message made from an item uses that item directly; otherwise the item is looked up
			// by troop and slot, and no item means no bonus.
			var data = this.DataItem ?? FindEquipment();
			if (data == null)
			{
				return;
			}
			
			// Alchemy levels start at 1, so level 3 reads index 2 of the alchemy list, while level
			// 0 gives -1 and adds nothing.
			int lv = data.AlchemyLevel - 1;
			if (lv < 0)
			{
				return;
			}
			
			// also affected by star-lifting
            double alchemyRatio = 1d + EquipmentMan.GetEquipmentStarLiftingAddtionalRatio(data);
			ConfItemEquipment confData = data.EquipmentConf;
			// Levels past the end of the configured alchemy list add nothing. A star-lifting extra
			// of 0.25 gives a ratio of 1.25, which is passed with every attribute set of that
			// alchemy level.
			if (lv < confData.alchemys.Length)
			{
                ConfEquipmentAlchemy confEquipmentAlchemy = Config.Get<ConfEquipmentAlchemy>(confData.alchemys[lv]);
                if (confEquipmentAlchemy == null)
                    return;
                foreach (var item in confEquipmentAlchemy.attrs)
                {
                    AddAttributes(map, item, alchemyRatio);
                }
			}
		}

		#endregion

		#endregion
	}
}
