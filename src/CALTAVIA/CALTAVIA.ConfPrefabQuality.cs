/*
 * Chooses a PrefabQuality level for each kind of model by mode: PvE avatar, partner, monster and
 * boss; PvP characters and monsters; and co-op avatar, partner, shadows, monsters and boss, split
 * into two and more variants.
 */
namespace CALTAVIA
{
	[System.Serializable]
	[System.Xml.Serialization.XmlType(TypeName = "prefabquality")]
	public class ConfPrefabQuality 
	{
        public PrefabQuality pve_avatar;
        public PrefabQuality pve_partner;
        public PrefabQuality pvp_all;
        public PrefabQuality coop_avatar;
        public PrefabQuality coop_partner;
        public PrefabQuality coop_two_shadow;
        public PrefabQuality coop_more_shadow;
        public PrefabQuality coop_two_monster;
        public PrefabQuality coop_two_boss;
        public PrefabQuality coop_more_monster;
        public PrefabQuality pve_monster;
        public PrefabQuality pve_boss;
        public PrefabQuality pvp_monster;
	}
}
