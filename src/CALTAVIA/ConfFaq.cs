/*
 * FAQ data: an enabled flag and groups, each with a title, a description and question-answer
 * items.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	[XmlType("faq")]
	public class ConfFaq
	{
		public bool enabled;

		public ConfFaqItemGroup[] groups;
	}

	public class ConfFaqItemGroup
	{
		public string desc;
		public string title;
		public ConfFaqItem[] items;
	}

	public class ConfFaqItem
	{
		public string question;
		public string answer;
	}
}
