/*
 * Training gossip lines and assist-accept lines, with a duration that defaults to 5 and an
 * interval that defaults to 0.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{

	[System.Serializable]
	[XmlType("factiontraininggossip")]
	public class ConfFactionTrainingGossip
	{
		public string[] phrases;
		public string[] accept_assist_phrases;
		public float duration = 5.0f;
		public float interval = 0.0f;
	}
}
