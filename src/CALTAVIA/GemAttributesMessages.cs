/*
 * Computes gem-derived bonuses for a troop member: per-gem level stats for one slot, plus
 * member-wide relation, resonance and suit bonuses. Every type is created through static New
 * methods that reuse an instance from ReUse when one is returned. The slot-based type builds
 * through a nested Spawner and can instead be bound to a DataItemGem. Results go into the caller's
 * map through the inherited AddAttributes.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public class GemLevelAttributeMessage : WearableAttributeMessage<DataItemGem>
	{
		private GemLevelAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) : base (3013, troopDataProvider, troopIndex,
			slotIndex)
		{ }

		public static GemLevelAttributeMessage New (int troopIndex, int slotIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex, slotIndex); }

		public static GemLevelAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
		{ return ReUse (Spawner.Instance, troopDataProvider, troopIndex, slotIndex); }

		public static GemLevelAttributeMessage New (DataItemGem data)
		{ return ReUse (Spawner.Instance, data); }

		/// <summary>
		/// Entry i of attr_values pairs its attribute set with gem.GetBaseAttrValue(i), so config
		/// entries and base values line up by index. Unlike equipment, no star ratio applies. A
		/// missing gem, gem config or attribute list adds nothing.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataItemGem gem = DataItem ?? FindGem ();
			if (gem == null || gem.GemConf == null)
			{ return; }

			ConfGemAttribute[] attributes = gem.GemConf.attr_values;
			if (attributes == null)
			{ return; }

			ConfGemAttribute attribute = null;
			int i = 0;
			int n = attributes.Length;
			for (; i < n; i++)
			{
				attribute = attributes [i];
				AddAttributes (map, attribute.attr_set_pack.attrset_id, gem.GetBaseAttrValue (i));
			}
		}

		/// <summary>
		/// With no provider, as for a message bound to a DataItemGem, there is no slot to search.
		/// </summary>
		private DataItemGem FindGem ()
		{
			if (TroopDataProvider == null)
			{ return null; }

			return TroopDataProvider.FindGemAt (TroopIndex, SlotIndex);
		}

		private class Spawner : Singleton<Spawner>, ISpawner<GemLevelAttributeMessage>
		{
			#region Implementation of ISpawner<out GemLevelAttributeMessage>

			public GemLevelAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new GemLevelAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}

	public class GemRelationAttributeMessage : RelationsAttributeMessage
	{
		private GemRelationAttributeMessage (int troopIndex) : base (3016, troopIndex)
		{ }

		public static GemRelationAttributeMessage New (int troopIndex)
		{
			GemRelationAttributeMessage message = ReUse<GemRelationAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new GemRelationAttributeMessage (troopIndex); }
			return message;
		}

		/// <summary>
		/// Uses the gem relation type of the shared relation logic.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			FillRelationAttributes (map, ConfHeroRelation.HeroRelationType.HRT_GEM);
		}
	}

	public class GemResonanceAttributeMessage : TroopMemberAttributeMessage
	{
		private GemResonanceAttributeMessage (int troopIndex) : base (3014, troopIndex)
		{ }

		public static GemResonanceAttributeMessage New (int troopIndex)
		{
			GemResonanceAttributeMessage message = ReUse<GemResonanceAttributeMessage> ();
			if (message != null) { message.TroopIndex = troopIndex; }
			else { message = new GemResonanceAttributeMessage (troopIndex); }
			return message;
		}

		/// <summary>
		/// Unlike equipment and treasure resonance, no open check is made. The member's gem
		/// strengthen resonance level selects a config, and a missing config adds nothing.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			int level = ResonanceMan.Instance.GetHeroGemStrengthenResonanceLevel (TroopIndex);
			var conf = ResonanceMan.Instance.GetConfGemStrengthenResonance (level);
			if (conf != null)
			{ AddAttributes (map, conf.resonance_attrs); }
		}
	}

	public class GemSuitAttributeMessage : TroopMemberAttributeMessage
	{
		private GemSuitAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex) : base (3015, troopIndex)
		{ TroopDataProvider = troopDataProvider; }

		public TroopDataProvider TroopDataProvider { get; set; }

		public static GemSuitAttributeMessage New (int troopIndex)
		{ return New (SelfTroopDataProvider.Default, troopIndex); }

		public static GemSuitAttributeMessage New (TroopDataProvider troopDataProvider, int troopIndex)
		{
			GemSuitAttributeMessage message = ReUse<GemSuitAttributeMessage> ();
			if (message != null)
			{
				message.TroopIndex = troopIndex;
				message.TroopDataProvider = troopDataProvider;
			} else
			{ message = new GemSuitAttributeMessage (troopDataProvider, troopIndex); }
			return message;
		}

		/// <summary>
		/// Uses the same descending count scan as equipment suits, matched on need_suit: with 3
		/// gems of one suit, the first condition needing 3, 2, 1 or 0 is added for each count that
		/// has one.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			var dict = ItemGemMan.Instance.GetGemSuitCountDict (TroopDataProvider, TroopIndex);
			foreach (var kvPair in dict)
			{
				int suitId = kvPair.Key;
				var conf = Config.Get<ConfItemGemSuit> (suitId);

				if (conf == null)
				{ continue; }

				int equipmentCount = kvPair.Value;
				for (int j = equipmentCount; j >= 0; j--)
				{
					int index = conf.suit_conditions.IndexOfEx (x => x != null && x.need_suit == j);
					if (index >= 0) { AddAttributes (map, conf.suit_conditions [index].suit_attrs); }
				}
			}
		}
	}
}
