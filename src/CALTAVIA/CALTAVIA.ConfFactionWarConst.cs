namespace CALTAVIA
{
    /// <summary>
    /// Loaded from the "factionwarconst" XML element; the serializer fills public fields by name,
    /// so renaming a field orphans existing table data.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarconst")]
    public class ConfFactionWarConst 
    {
        /// <summary>
        /// Marked required, so a table without it is expected to fail validation instead of
        /// defaulting to 0.
        /// </summary>
        [Required]
        public int systemOpenWeek;
        public ConfFactionWarRound[] Rounds;

        /// <summary>
        /// Daily window start; paired with warEndTime, which is expected to fall later on the same
        /// day.
        /// </summary>
        public SerializableTimeSpan warOpenTime;            // Begin time for each day
        public SerializableTimeSpan warEndTime;             // End time for each day
        public SerializableTimeSpan groupingTime;           // Begin group faction in this day.
        public SerializableTimeSpan dropDecidingTime;       // Decide which faction occupies the city.
        public int resrcPtOutput;                           // How much faction resource one resource point produce in a unit time..
        public int[] fortOutputs;                            // How much faction resource a city produce in a unit time period.
        public int sectionCount;                            // Divide forts in each guild into groups.
        /// <summary>
        /// Scores at or above this get first grade; it should be higher than secondGradeThrehold or
        /// second grade can never apply.
        /// </summary>
        public int firstGradeThreshold;                     // Points >= this threshold is first grade.
        /// <summary>
        /// The misspelled name is the XML element name; correcting it alone stops the value from
        /// loading.
        /// </summary>
        public int secondGradeThrehold;                     // Points >= this threshold is second grade.
        public int occupiedResourcePointsLimit;             // Each faction can take up to how much resource points?
        public int initialOpenResrcPt;                      // How many resource point will initialy open?
        public SerializableTimeSpan resourceProduceInterval;                // Resource producing peroid.
        public SerializableTimeSpan cityProduceInterval;                    // Forts in city producing period.
        public SerializableTimeSpan attackCountRecoveryInterval;            // Attack count recovery interval.
        [Required]
        public int PVEBattleId;
        public int firstGradeBonusTimes;
        public int secondGradeBonusTimes;
        public int combatTimeEveryday;
        public int maxSnatchedScore;
        public SerializableTimeSpan resrcPtProtectTime;
        public int attackCountShopItemId;
        public int cityFlagThreshold;
        public ConfBonus[] winBonuses;
        /// <summary>
        /// Element name is "loseBonuse"; renaming the field breaks loading of the losers' bonuses.
        /// </summary>
        public ConfBonus[] loseBonuse;                       // For the losers.

        public FactionWarFactionColor[] factionColors;
        /// <summary>
        /// Counted in days from the cross-server start; 0 leaves no delay from this setting.
        /// </summary>
        public int crossServerOpenDays;                     // The factionwar won't launch until this many days after cross server
    }

    [System.Serializable]
    [System.Xml.Serialization.XmlType(TypeName="factionwarfactioncolor")]
    public class FactionWarFactionColor
    {
        public string spriteName;
        public string colorValue;
    }
}
