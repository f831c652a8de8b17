/*
 * A random drop award holds ConfRandomBonus entries, each pairing a bonus with an integer weight.
 */
using System.Xml.Serialization;

namespace CALTAVIA {
    [System.Serializable]
	[XmlType("randombonus")]
	public class ConfRandomBonus {
		public ConfBonus bonus;
		public int weight;
	}

    [System.Serializable]
	[XmlType("randomdropaward")]
	public class ConfRandomDropAward {
		[ID]
		public int id;
		public ConfRandomBonus[] awards;
	}
}
