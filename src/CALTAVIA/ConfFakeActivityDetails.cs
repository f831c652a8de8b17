/*
 * Abstract base giving fake activity detail records an ID and a reference to a ConfFakeActivity
 * entry.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace CALTAVIA {
    public abstract class ConfFakeActivityDetails {
        [ID]
        public int id;
        [RefID (dict = typeof (ConfFakeActivity))]
        public int fake_activity_id;
    }
}
