/*
 * Per-pocket bag limits: each BagSetting pairs a PocketType with a client warning count and a
 * server count.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("bagconst")]
	public class ConfBagConst {
        [System.Serializable]
        public enum PocketType {
			/// <summary>
			/// Values start at 1, so a pocket_type of 0 matches no named pocket.
			/// </summary>
			ITEM_COMMON_POCKET = 1,
			MAGIC_STONE_POCKET = 2,//魔法石口袋
			ITEM_MAGIC_POCKET = 3,//魔法道具口袋
			ITEM_EQUIPMENT_POCKET = 4,//武装口袋
			ITEM_TREASURE_POCKET = 5,//传奇魔导器口袋
			ITEM_GEM_POCKET = 6, //宝珠口袋
            ITEM_SUPER_WEAPON_POCKET = 7,//超级武装
			ITEM_HOMELAND_POCKET = 8,
		}

		[System.Serializable]
		[XmlType("bag_setting")]
		public class BagSetting {
			public PocketType pocket_type;
			public int client_warn_count;
			public int server_count;
		}

		public BagSetting[] bag_settings;
	}
}
