/*
 * One promotional appeal entry: the activity it targets, its priority, and the sprite and
 * localized text shown for it.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
    [System.Serializable]
	[XmlType("activityappeal")]
	public class ConfActivityAppeal {
		public RegularActivity target_activity;
		public int priority;
		[Sprite]
		public string sprite_path;
		[Locale]
		public string text;
	}
}
