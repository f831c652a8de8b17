/*
 * Fake activity entry: localized name, type, lower and upper role level bounds, a first_new_id,
 * and optional priority and platform access.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA {
    [Serializable]
    [XmlType("fakeactivity")]
    public class ConfFakeActivity {
        [ID]
        public int id;
        [Locale]
        public string name;
        public FakeActivityType activity_type;
        public int role_level_lowerbound;
        public int role_level_upperbound;
        public int first_new_id;
        [Optional]
        public int priority;
        [Optional]
        public PlatformAccess access;
    }
}
