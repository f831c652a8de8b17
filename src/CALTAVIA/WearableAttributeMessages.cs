/*
 * Base classes for messages tied to one troop member's slot, identified by troop index, slot index
 * and a TroopDataProvider, with the slot index exposed as Extra. Subclasses are created through
 * two ReUse helpers: one targets a slot, the other binds a concrete data item and clears the
 * provider. The Lua-backed WearableDataItemAttributeMessage computes its attributes in script and
 * lets callers choose the source code.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
	public abstract class WearableAttributeMessage : TroopMemberAttributeMessage
	{
		protected WearableAttributeMessage (int source, TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) : base (source, troopIndex)
		{
			TroopDataProvider = troopDataProvider;
			SlotIndex = slotIndex;
		}

		private TroopDataProvider _TroopDataProvider;
		public TroopDataProvider TroopDataProvider
		{
			get { return _TroopDataProvider; }
			set { _TroopDataProvider = value; }
		}

		public int SlotIndex { get; set; }

		public override long Extra { get { return SlotIndex; } }

		protected interface ISpawner<TM> where TM : WearableAttributeMessage
		{
			TM Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex);
		}

		/// <summary>
		/// Takes the instance AttributeMessage.ReUse returns, or else asks the spawner. All three
		/// targeting fields are then assigned in either case, so a reused message keeps none of its
		/// previous slot.
		/// </summary>
		protected static TM ReUse<TM> (ISpawner<TM> spawner, TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) where TM : WearableAttributeMessage
		{
			TM message = AttributeMessage.ReUse<TM> ();

			if (message == null)
			{ message = spawner.Spawn (troopDataProvider, troopIndex, slotIndex); }

			message.TroopIndex = troopIndex;
			message.SlotIndex = slotIndex;
			message.TroopDataProvider = troopDataProvider;

			return message;
		}
	}

	public abstract class WearableAttributeMessage<TD> : WearableAttributeMessage where TD : DataItem
	{
		protected WearableAttributeMessage (int source, TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) : base (source, troopDataProvider, troopIndex,
			slotIndex)
		{ }

		public TD DataItem { get; set; }

		/// <summary>
		/// Spawns with a null provider and zero indices, then binds the data and clears the
		/// provider, so slot lookups in subclasses find nothing and only the bound item is read.
		/// </summary>
		protected static TM ReUse<TM> (ISpawner<TM> spawner, TD data) where TM : WearableAttributeMessage<TD>
		{
			TM message = AttributeMessage.ReUse<TM> ();

			if (message == null)
			{ message = spawner.Spawn (null, 0, 0); }

			message.DataItem = data;
			message.TroopDataProvider = null;

			return message;
		}

		/// <summary>
		/// After base cleanup, drops the provider and data item references held at this level.
		/// </summary>
		protected override void StripOffReferences ()
		{
			base.StripOffReferences ();

			TroopDataProvider = null;
			DataItem = null;
		}
	}

	public class WearableDataItemAttributeMessage : WearableAttributeMessage<DataItem>
	{
		public WearableDataItemAttributeMessage (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex) : base (1001, troopDataProvider, troopIndex,
			slotIndex)
		{ }

		#region Override Implementation

		/// <summary>
		/// Delegates the computation to the Lua function FillCurrentAttributes, passing the map.
		/// </summary>
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			this.CallLua ("FillCurrentAttributes", map);
		}

		#endregion

		/// <summary>
		/// Source and DataItem are set after the slot reuse, so they replace the 1001 given at
		/// construction and any earlier binding.
		/// </summary>
		public static WearableDataItemAttributeMessage ReUse (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex, int source, DataItem dataItem)
		{
			WearableDataItemAttributeMessage message = ReUse<WearableDataItemAttributeMessage> (Spawner.Instance, troopDataProvider, troopIndex, slotIndex);
			message.Source = source;
			message.DataItem = dataItem;
			return message;
		}

		private class Spawner : Singleton<Spawner>, ISpawner<WearableDataItemAttributeMessage>
		{
			#region Implementation of ISpawner<out WearableDataItemAttributeMessage>

			public WearableDataItemAttributeMessage Spawn (TroopDataProvider troopDataProvider, int troopIndex, int slotIndex)
			{
				return new WearableDataItemAttributeMessage (troopDataProvider, troopIndex, slotIndex);
			}

			#endregion
		}
	}
}
