/*
 * Research constants: localized help texts, icon spacing on x and y, an award time string and an
 * award mail id.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("factionresearchconst")]
	public class ConfFactionResearchConst
	{
		[LocaleAttribute()]
		public string[] helps;
		[Min(0)]
		public int tech_icon_space_x;
		[Min(0)]
		public int tech_icon_space_y;

		public string award_time;
		public int award_mail;
	}
}
