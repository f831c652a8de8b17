/*
 * Faction war rewards per faction, keyed by group type: a localized title and a list of entries
 * that each pair a rank with bonuses.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarfactionreward")]
    public class ConfFactionWarFactionReward
    {
        [ID]
        public FactionWarGroupType groupType;
        [Locale]
        public string rewardTitle;
        public ConfFactionWarFactionBonus[] factionBonuses;
    }

    /// <summary>
    /// One rank paired with the bonuses configured for that rank.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarfactionbonus")]
    public class ConfFactionWarFactionBonus
    {
        public int rank;
        public ConfBonus[] bonuses;
    }
}
