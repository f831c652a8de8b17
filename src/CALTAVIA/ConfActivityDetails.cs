/*
 * Abstract base giving activity detail records an ID and a reference to their ConfActivity entry.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace CALTAVIA {
    public abstract class ConfActivityDetails {
        [ID]
        public int id;
        [RefID (dict = typeof (ConfActivity))]
        public int activity_id;
    }
}
