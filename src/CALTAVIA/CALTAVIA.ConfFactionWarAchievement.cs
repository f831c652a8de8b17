/*
 * A faction war achievement: its ID, the score it requires, and a bonus list marked Required.
 */
namespace CALTAVIA
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarachievement")]
    public class ConfFactionWarAchievement
    {
        [ID]
        public int id;
        public int requiredScore;
        [Required]
        public ConfBonus[] bonuses;
    }
}
