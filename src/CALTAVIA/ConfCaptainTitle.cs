/*
 * Captain title data: an effect index, localized names and description, an optional color vector,
 * an icon, a flag for the evolve effect UI, and a prestige value.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
	[System.Serializable]
	[XmlType("captaintitle")]
	public class ConfCaptainTitle {
		[ID]
		public int id;
		public int effect_index;
		[Locale]
		public string name;
		[Locale, Optional]
		public string huge_grade_name;
		[Locale, Optional]
		public string desc;
		[NoMacroSwitch, Optional]
		public FFVector3 huge_sprite_color;
		[NoMacroSwitch]
		public bool show_in_evolve_effect_ui;
		[NoMacroSwitch, Sprite]
		public string icon_path;
		public int prestige;
	}
}
