/*
 * Incident type row keyed by an IncidentType enum value, with Locale name and description, a
 * priority and a path find setting.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("incidenttype")]
    public class ConfIncidentType
    {
        [ID]
        public IncidentType incident_type;
        [Locale]
        public string name;
        [Locale]
        public string desc;
        public int priority;
        public ConfPathFind path_find;
    }
}
