/*
 * Describes one bag button and its pages. Each page lists pairs of a bag type and the item types
 * shown from it, with an optional flag to hide counts and an optional pocket type.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("bagshow")]
	public class ConfBagShow {
		[System.Serializable]
		[XmlType("bagitempair")]
		public class BagItemPair {
			public BagType bag_type;
			public ConfItem.Type[] page_type;
		}

		[System.Serializable]
		[XmlType("pageinfo")]
		public class PageInfo {
			public BagItemPair[] pairs;
			public string page_name;

            [Optional] public bool dont_show_count = false;
            [Optional]
            public ConfBagConst.PocketType pocketType;
        }

	    /// <summary>
	    /// Defaults to false, as is_lua below does.
	    /// </summary>
	    public bool showinhomelandonly = false;

        [ID]
		public int id;
		public ModuleName bag_module;
		public string btn_name;
		[Sprite]
		public string btn_sprite;
		public PageInfo[] page_infos;
        public bool is_lua = false;
	}
}
