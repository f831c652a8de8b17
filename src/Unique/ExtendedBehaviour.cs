/*
 * Null-tolerant helpers for a Behaviour's enabled flag: setting it on null does nothing, and
 * reading it from null returns false.
 */
namespace Unique {
    using UnityEngine;

    static public class ExtendedBehaviour {
        static public void SetEnabledEx(this Behaviour behaviour, bool enabled) {
            if (null != behaviour) {
                behaviour.enabled = enabled;
            }
        }

        static public bool GetEnabledEx(this Behaviour behaviour) {
            if (null != behaviour) {
                return behaviour.enabled;
            }
            return false;
        }
    }
}
