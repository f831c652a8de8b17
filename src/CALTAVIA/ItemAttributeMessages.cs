/*
 * Computes treasure-derived bonuses for a troop member: refine and strengthen stats of the
 * treasure in one slot, plus member-wide relation and resonance bonuses. The abstract
 * TreasureAttributeMessage supplies the slot lookup used when no DataItemTreasure is bound. Refine
 * and strengthen share a linear formula per attribute pack: base count plus a per-level step times
 * the zero-based level, with no star ratio.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class TreasureAttributeMessage : WearableAttributeMessage<DataItemTreasure>
	{
		protected TreasureAttributeMessage (int source, TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) : base (source, troopDataProvider,
			troopIndex, slotIndex)
		{ }

		/// <summary>
		/// Returns null when no provider is set, as for messages bound directly to a treasure item.
		/// </summary>
		protected DataItemTreasure FindTreasure ()
		{
			if (TroopDataProvider == null)
			{ return null; }

			return TroopDataProvider.FindTreasureAt (TroopIndex, SlotIndex);
		}
	}

	public class TreasureRefineAttributeMessage : TreasureAttributeMessage
	{
		private TreasureRefineAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex
		) : base (3011, troopDataProvider, troopIndex, slotIndex)
		{ }

		public static TreasureRefineAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static TreasureRefineAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		public static TreasureRefineAttributeMessage New (DataItemTreasure data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// Refine level 0 adds nothing. Each refine pack adds attrset_count + every_level_add *
		/// (RefineLevel - 1), with the count cast to int first: count 100, step 20 and refine level
		/// 4 give 100 + 20 * 3 = 160.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemTreasure treasure = DataItem ?? FindTreasure ();

			if (treasure == null)
			{ return; }

			// 未精制，从 0 开始计算
			int level = treasure.RefineLevel - 1;
			if (level < 0) { return; }

			int value = 0;
			ConfItemTreasure.RefineAttrPack[] constAttrPacks = treasure.TreasureConf.refine_attrs;
			ConfCommonAttrSetPack attrPack = null;
			foreach (var pack in constAttrPacks)
			{
				attrPack = pack.attr_set_pack;
				value = (int)attrPack.attrset_count + pack.every_level_add * level;
				AddAttributes (map, attrPack.attrset_id, value);
			}

			// Extra attributes are added only when the config lists some, and then only the ones
			// TreasureMan reports as achieved for this treasure.
			var conditionalAttributes = treasure.TreasureConf.refine_attrs_extra;
			if (conditionalAttributes == null || conditionalAttributes.Length == 0) { return; }
			List<ConfItemTreasure.Attribute> achievedAttrs = TreasureMan.Instance.GetTreasureAchievedAttrsExtra (treasure);
			// The value variable is reused here as the number of achieved entries.
			value = achievedAttrs.Count;
			for (int i = 0; i < value; i++)
			{ AddAttributes (map, achievedAttrs [i].attrs); }
		}

		/// <summary>
		/// Gives the shared ReUse helpers access to the private constructor.
		/// </summary>
		private class Spawner : Singleton<Spawner>, ISpawner<TreasureRefineAttributeMessage>
		{
			#region Implementation of ISpawner<out TreasureRefineAttributeMessage>

			public TreasureRefineAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new TreasureRefineAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	public class TreasureStrengthenAttributeMessage : TreasureAttributeMessage
	{
		private TreasureStrengthenAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex
		) : base (3010, troopDataProvider, troopIndex, slotIndex)
		{ }

		public static TreasureStrengthenAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static TreasureStrengthenAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		public static TreasureStrengthenAttributeMessage New (DataItemTreasure data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// Uses the same formula as refine, but driven by StrengthenLevel and with no early return
		/// for level zero; at strengthen level 1 each pack adds exactly its attrset_count.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemTreasure treasure = DataItem ?? FindTreasure ();

			if (treasure == null)
			{ return; }

			// 未强化，从 0 开始计算
			int level = treasure.StrengthenLevel - 1;
			int value = 0;

			ConfItemTreasure.StrengthenAttrPack[] constAttrPacks = treasure.TreasureConf.strengthen_attrs;
			ConfCommonAttrSetPack attrPack = null;
			foreach (var pack in constAttrPacks)
			{
				attrPack = pack.attr_set_pack;
				value = (int)attrPack.attrset_count + pack.every_level_add * level;
				AddAttributes (map, attrPack.attrset_id, value);
			}
		}

		private class Spawner : Singleton<Spawner>, ISpawner<TreasureStrengthenAttributeMessage>
		{
			#region Implementation of ISpawner<out TreasureStrengthenAttributeMessage>

			public TreasureStrengthenAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new TreasureStrengthenAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	/// <summary>
	/// Member-wide treasure relation bonus with no slot; New overwrites only the troop index of a
	/// reused instance.
	/// </summary>
	public class TreasureRelationsAttributeMessage : RelationsAttributeMessage
	{
		private TreasureRelationsAttributeMessage (int troopIndex) : base (3004, troopIndex)
		{ }

		public static TreasureRelationsAttributeMessage New (int troopIndex)
		{
			TreasureRelationsAttributeMessage message = ReUse<TreasureRelationsAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new TreasureRelationsAttributeMessage (troopIndex); }
			return message;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			FillRelationAttributes (map, ConfHeroRelation.HeroRelationType.HRT_TREASURE);
		}
	}

	public class TreasureResonanceAttributeMessage : TroopMemberAttributeMessage
	{
		private TreasureResonanceAttributeMessage (int troopIndex) : base (3012, troopIndex)
		{ }

		public static TreasureResonanceAttributeMessage New (int troopIndex)
		{
			TreasureResonanceAttributeMessage message = ReUse<TreasureResonanceAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new TreasureResonanceAttributeMessage (troopIndex); }
			return message;
		}

		/// <summary>
		/// Gated by CanTreasureResonanceOpen. The strengthen and refine resonance levels each
		/// select a config by resonance level, and each found config contributes its attrs field.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			if (!TreasureMan.Instance.CanTreasureResonanceOpen (TroopIndex))
			{ return; }

			int level = ResonanceMan.Instance.GetTreasureStrengthenResonanceLevel (TroopIndex);
			ConfTreasureStrengthenResonance conf = ResonanceMan.Instance.GetTreasureStrengthenResonanceConfWithResonanceLv (level);
			if (conf != null)
			{ AddAttributes (map, conf.attrs); }

			level = ResonanceMan.Instance.GetTreasureRefineResonanceLevel (TroopIndex);
			ConfTreasureRefineResonance conf2 = ResonanceMan.Instance.GetTreasureRefineResonanceConfWithResonanceLv (level);
			if (conf2 != null)
			{ AddAttributes (map, conf2.attrs); }
		}
	}
}
