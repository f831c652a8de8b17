/*
 * Computes the attribute bonuses a troop member gets from equipment: basic, strengthen and refine
 * stats of one slot, plus relation and suit bonuses for the whole member. Each class writes into a
 * caller-supplied map through the inherited AddAttributes and passes its own source code to its
 * base. Instances come from static New methods, which take an instance from ReUse when it returns
 * one and otherwise build one; slot-based types build through a nested Spawner. A message bound to
 * a DataItemEquipment reads that item directly; otherwise the item is looked up by troop and slot.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class EquipmentBasicAttributeMessage : EquipmentAttributeMessage
	{
		private EquipmentBasicAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex
		) : base (3005, troopDataProvider, troopIndex, slotIndex)
		{ }

		/// <summary>
		/// Falls back to SelfTroopDataProvider.Default, so the slot is looked up in the default
		/// troop data.
		/// </summary>
		public static EquipmentBasicAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static EquipmentBasicAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		/// <summary>
		/// Binds one equipment item and no provider, so FillCurrentAttributes reads this item
		/// instead of searching a slot.
		/// </summary>
		public static EquipmentBasicAttributeMessage New (DataItemEquipment data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// An explicitly bound DataItem wins over the slot lookup, and with neither nothing is
		/// added. Basic stats are scaled by one plus the star-lifting ratio, so a ratio of 0.2
		/// multiplies them by 1.2.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemEquipment equipment = DataItem ?? FindEquipment ();

			if (equipment == null)
			{ return; }

			double starLiftingAddtionalRatio = 1 + EquipmentMan.GetEquipmentStarLiftingAddtionalRatio (equipment);

			AddAttributes (map, equipment.EquipmentConf.basic_attr, starLiftingAddtionalRatio);
		}

		/// <summary>
		/// Lets the shared ReUse helper construct this type despite its private constructor.
		/// </summary>
		private class Spawner : Singleton<Spawner>, ISpawner<EquipmentBasicAttributeMessage>
		{
			#region Implementation of ISpawner<out EquipmentBasicAttributeMessage>

			public EquipmentBasicAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new EquipmentBasicAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	public class EquipmentRefineAttributeMessage : EquipmentAttributeMessage
	{
		private EquipmentRefineAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex
		) : base (3007, troopDataProvider, troopIndex, slotIndex)
		{ }

		public static EquipmentRefineAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static EquipmentRefineAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		public static EquipmentRefineAttributeMessage New (DataItemEquipment data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// Refine level 0 adds nothing. Level N reads refine_attrs[N-1], scaled by the star ratio,
		/// only when that index exists. Extra packs are added unscaled when unlock_refine_level is
		/// at most N, so at refine level 3 packs unlocking at 1, 2 and 3 apply and one at 4 does
		/// not.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemEquipment equipment = DataItem ?? FindEquipment ();

			if (equipment == null)
			{ return; }

			// 未精制，从 0 开始计算
			int level = equipment.RefineLevel - 1;
			if (level < 0) { return; }

			double starLiftingAddtionalRatio = 1 + EquipmentMan.GetEquipmentStarLiftingAddtionalRatio (equipment);
			ConfItemEquipment equipmentConf = equipment.EquipmentConf;

			if (level < equipmentConf.refine_attrs.Length)
			{ AddAttributes (map, equipmentConf.refine_attrs [level].attr_adds, starLiftingAddtionalRatio); }

			ConfItemEquipment.RefineExtraAttrPack[] conditionalAttributes = equipmentConf.refine_attrs_extra;
			if (conditionalAttributes != null)
			{
				// Turns the zero-based index back into the refine level before comparing unlock
				// thresholds.
				int refineLevel = level + 1;
				foreach (ConfItemEquipment.RefineExtraAttrPack pack in conditionalAttributes)
				{
					if (pack.unlock_refine_level <= refineLevel)
					{ AddAttributes (map, pack.attr_adds); }
				}
			}
		}

		private class Spawner : Singleton<Spawner>, ISpawner<EquipmentRefineAttributeMessage>
		{
			#region Implementation of ISpawner<out EquipmentRefineAttributeMessage>

			public EquipmentRefineAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new EquipmentRefineAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	public class EquipmentStrengthenAttributeMessage : EquipmentAttributeMessage
	{
		private EquipmentStrengthenAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex
		) : base (3006, troopDataProvider, troopIndex, slotIndex)
		{ }

		public static EquipmentStrengthenAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static EquipmentStrengthenAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		public static EquipmentStrengthenAttributeMessage New (DataItemEquipment data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// Adds one flat value to the attribute set of basic_attr, so strengthening grows the same
		/// stat as the basic bonus. Before the star ratio the value is (StrengthenLevel - 1) *
		/// strengthen_attr_val: level 5 with 10 per level gives 40, and level 1 gives 0.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemEquipment equipment = DataItem ?? FindEquipment ();

			if (equipment == null)
			{ return; }

			// 未强化，从 0 开始计算
			int value = (equipment.StrengthenLevel - 1) * equipment.EquipmentConf.strengthen_attr_val;
			double starLiftingAddtionalRatio = 1 + EquipmentMan.GetEquipmentStarLiftingAddtionalRatio (equipment);

			AddAttributes (map, equipment.EquipmentConf.basic_attr.attrset_id, value, starLiftingAddtionalRatio);
		}

		private class Spawner : Singleton<Spawner>, ISpawner<EquipmentStrengthenAttributeMessage>
		{
			#region Implementation of ISpawner<out EquipmentStrengthenAttributeMessage>

			public EquipmentStrengthenAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new EquipmentStrengthenAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	/// <summary>
	/// Relation bonuses depend only on the troop member, so this type carries no slot or provider.
	/// </summary>
	public class EquipmentRelationsAttributeMessage : RelationsAttributeMessage
	{
		private EquipmentRelationsAttributeMessage (int troopIndex) : base (3003, troopIndex)
		{ }

		public static EquipmentRelationsAttributeMessage New (int troopIndex)
		{
			EquipmentRelationsAttributeMessage message = ReUse<EquipmentRelationsAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new EquipmentRelationsAttributeMessage (troopIndex); }
			return message;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			FillRelationAttributes (map, ConfHeroRelation.HeroRelationType.HRT_EQUIPMENT);
		}
	}

	public class EquipmentSuitAttributeMessage : TroopMemberAttributeMessage
	{
		/// <summary>
		/// Keeps its own provider property, because this type derives from
		/// TroopMemberAttributeMessage rather than the wearable base.
		/// </summary>
		private EquipmentSuitAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex) : base (3009, troopIndex)
		{ TroopDataProvider = troopDataProvider; }

		public TroopDataProvider TroopDataProvider { get; set; }

		public static EquipmentSuitAttributeMessage New (int troopIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex); }

		/// <summary>
		/// A reused instance gets both troop index and provider overwritten, so no earlier caller's
		/// values remain.
		/// </summary>
		public static EquipmentSuitAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex)
		{
			EquipmentSuitAttributeMessage message = ReUse<EquipmentSuitAttributeMessage> ();
			if (message != null)
			{
				message.TroopIndex = troopIndex;
				message.TroopDataProvider = troopDataProvider;
			} else
			{ message = new EquipmentSuitAttributeMessage (troopDataProvider, troopIndex); }
			return message;
		}

		/// <summary>
		/// Gets the number of equipped pieces per suit id and skips suits without config. For each
		/// suit it steps from that count down to 0 and adds the first condition whose need_count
		/// equals the step: with 4 pieces and tiers at 2 and 4, both apply, while a tier needing 5
		/// does not.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			TempDictionary<int, int> dict = EquipmentMan.Instance.GetEquipmentSuitCountDict (TroopDataProvider, TroopIndex);
			foreach (var pair in dict)
			{
				int suitId = pair.Key;
				var conf = Config.Get<ConfEquipmentSuit> (suitId, true);

				if (conf == null)
				{ continue; }

				int equipmentCount = pair.Value;
				for (int j = equipmentCount; j >= 0; j--)
				{
					int index = conf.conditions.IndexOfEx (x => x != null && x.need_count == j);
					if (index >= 0) { AddAttributes (map, conf.conditions [index].suit_attrs); }
				}
			}

			// Disposes the temporary dictionary once the loop is finished with it.
			dict.Dispose ();
		}
	}
}
