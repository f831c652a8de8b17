/*
 * Plain models passed to the equipment windows. The development and info models keep an equipment
 * item, and their getter re-fetches it from the equipment bag by uuid once it is flagged
 * abandoned_by_debug_command. CompoundDataItem turns DataItem entries into either a kept item or a
 * bonus entry.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;
	using System.Collections.Generic;
	using UnityEngine;
	public class EquipmentDevelopModel
	{
		DataItemEquipment equipment;

		public DataItemEquipment Equipment {
			get {
				// The re-fetched item replaces the cached reference, so the lookup runs only while
				// the cached one stays flagged. The explicit cast throws if the bag returns a
				// non-equipment item.
				if (equipment != null && equipment.abandoned_by_debug_command) equipment = (DataItemEquipment)Bean<ItemMan>.Instance.GetItem(BagType.EQUIPMENT_PACK, equipment.uuid);
				return this.equipment;
			}

			set {
				this.equipment = value;
			}
		}

		public GUIEquipmentDevelop.TabType tabType;
	}

	public class EquipmentFragmentInfoModel
	{
		public DataItemEquipmentFragment Fragment;

		/// <summary>
		/// 碎片去向依赖当前页，0：进阶页；1：强化页；2：觉醒页。
		/// </summary>
		public int TabIndex;

		public int FragmentId;
	}

	public class EquipmentInfoModel
	{
		public int PosIndex;

		/// <summary>
		/// 碎片去向依赖当前页，0：进阶页；1：强化页；2：觉醒页。
		/// </summary>
		public int TabIndex;
		public int EquipmentId;

		DataItemEquipment equipment;

		public DataItemEquipment Equipment {
			get {
				// Same re-fetch rule as EquipmentDevelopModel.Equipment.
				if (equipment != null && equipment.abandoned_by_debug_command) equipment = (DataItemEquipment)Bean<ItemMan>.Instance.GetItem(BagType.EQUIPMENT_PACK, equipment.uuid);
				return this.equipment;
			}

			set {
				this.equipment = value;
			}
		}
	}

	public class EquipmentListModel
	{
		/// <summary>
		/// 决定筛选器各分级的默认状态。
		/// </summary>
		public int HeroLevel;

		/// <summary>
		/// 决定值锚定器是否启用。
		/// </summary>
		public bool ShowOnlyAvailableEquipments;

		/// <summary>
		/// 决定标签的选中状态。
		/// </summary>
		public int SelectedEquipmentPos;
	}

	public class EquipmentResonanceModel
	{
		/// <summary>
		/// 决定标签的选中状态。
		/// </summary>
		public int SelectedHeroIndex;
	}

	public class CompoundDataItem
	{
		public DataItem dataItem;
		public ConfBonus bounus;

		/// <summary>
		/// An item with a non-zero id is kept as is. An id of 0 becomes a bonus built from its
		/// itemType and count, so a type-only item with count 500 becomes a bonus of 500.
		/// </summary>
		public static CompoundDataItem ToCompoundDataItem(DataItem item)
		{
			var compiitm = new CompoundDataItem ();
			if (item.id != 0) {
				compiitm.dataItem = item;
			} else {
				compiitm.bounus = ItemMan.NewConfBounus (item.itemType, 0, item.count, 0);
			}
			return compiitm;
		}

		/// <summary>
		/// Produces one entry per input item, in the same order.
		/// </summary>
		public static List<CompoundDataItem> ToCompoundDataItems(IList<DataItem> items)
		{
			var dic = new List<CompoundDataItem>();
			for (int i = 0, imax = items.Count; i < imax; ++i) dic.Add (ToCompoundDataItem(items[i]));
			return dic;
		}
	}
}
