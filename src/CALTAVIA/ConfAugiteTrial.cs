/*
 * One augite trial: the augite and dungeons it points to, a challenge count, and separate normal
 * and triple lists of costs and bonuses. Its XML element name is augitetrail.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
	[Serializable]
	[XmlType("augitetrail")]
	public class ConfAugiteTrial {
		[ID]
		public int id;
		[RefID(dict = typeof(ConfAugite))]
		public int augite_id;
		[RefID(dict = typeof(ConfDungeon))]
		public int[] dungeon_ids;
		public string background_texture;
		public int challenge_count;
		public ConfCost[] costs;
		public ConfCost[] triple_costs;
		public ConfBonus[] bonuses;
		public ConfBonus[] triple_bonuses;
	}
}
