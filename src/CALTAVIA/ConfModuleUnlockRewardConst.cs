/*
 * Module unlock reward constants: two probe depths, a default text and sprite, and preview
 * options. condition_preview_count defaults to ushort.MaxValue, which is 65535, when the data
 * omits it.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("moduleunlockrewardconst")]
	public class ConfModuleUnlockRewardConst {

		public int role_level_probe_depth;
		public int dungeon_probe_depth;

		[Locale]
		public string default_text;
		[Sprite]
		public string default_sprite;

		public bool hide_condition_if_available = false;
		public int condition_preview_count = ushort.MaxValue;
	}
}
