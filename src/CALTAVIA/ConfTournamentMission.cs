/*
 * ConfTournamentMission holds the mission fields: an id, a localized name, a type, a frequency, a
 * count and awards. The normal and peak subclasses add nothing, and both map to XML type mission.
 */
using System;

namespace CALTAVIA
{
    [Serializable, System.Xml.Serialization.XmlType("mission")]
    public class ConfNormalTournamentMission:ConfTournamentMission
    {
        
    }
    [Serializable, System.Xml.Serialization.XmlType("mission")]
    public class ConfPeakTournamentMission : ConfTournamentMission
    {
        
    }
    public class ConfTournamentMission
    {
        [ID]
        public int id;
        [Locale]
        public string name;
        public ETounrnamentMissionType type;
        public ETounrnamentMissionFrequency frequency;
        public int count;
        public ConfBonus[] awards;
    }
}
