/*
 * One objective condition: a typed condition with a string key and value, and an optional
 * description that Description passes through Locale.L on each read.
 */
using System.Xml.Serialization;
using UnityEngine;

namespace CALTAVIA {
    [System.Serializable]
    public class ObjectiveCondition {
        public ObjectiveConditionType condition_type;
        public string key;
        [Currency("condition_type", ObjectiveConditionType.OBJECTIVE_CONDITION_LOCAL_CHARGE)]
        public string value;

        [Optional, Locale]
        public string desc;

        public string Description {
            get {
                return Locale.L (desc);
            }
        }
    }
}
