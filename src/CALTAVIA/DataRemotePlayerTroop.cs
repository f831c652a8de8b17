/*
 * Extends the remote player record with troop details: faction, eidolon, pet, hero summaries and
 * marriage state. The constructor only passes the player id to the base class, and all other
 * properties start at their defaults until set.
 */
using UnityEngine;
using CALTAVIA;



namespace CALTAVIA
{
	public class DataRemotePlayerTroop : DataRemotePlayer {
		public DataRemotePlayerTroop(PlayerId playerId) : base(playerId) {

		}
		public bool HasXedServer { get; set; }
		public long FactionId { get; set; }
		public int EidolonId { get; set; }
		public int PetId { get; set; }
		public DataSimpleHeroInfo[] Heroes { get; set; }

		public bool Married { get; set;} //是否已婚
		public PlayerId MarriedMate { get; set;}//伴侣id,如果伴侣没查到，只留id
		public string MarriedMateName { get; set;}//如果查到了伴侣名称
		public int MarriedRank { get; set; } //结婚形象
		public int MarryRingExp { get; set; } //婚戒经验值
		public int MarriedMateRingExp { get; set; } //伴侣婚戒经验值
	}
}
