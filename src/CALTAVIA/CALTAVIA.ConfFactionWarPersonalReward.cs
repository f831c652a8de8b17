/*
 * Personal faction war rewards keyed by group type, with a localized title and tiers that pair a
 * rank threshold with bonuses.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarfactionpersonalrewards")]
    public class ConfFactionWarPersonalReward
    {
        [ID]
        public FactionWarGroupType groupType;
        [Locale]
        public string rewardTitle;
        public ConfFactionWarPersonalBonus[] personalBonuses;
    }

    /// <summary>
    /// One personal tier: a rank threshold and the bonuses tied to it.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarpersonalbonus")]
    public class ConfFactionWarPersonalBonus
    {
        public int rankThreshold;
        public ConfBonus[] bonuses;
    }
}
