/*
 * Fires each stage event type at most once per instance through StageEventManager and ignores
 * later requests for a type that has already fired. _fireEvents records for each type whether it
 * has fired. The forceFire flag would bypass that check, but FireEventOneshot always passes false.
 */
using System.Collections.Generic;
using CALTAVIA;
using Metadata;

namespace Client
{
    public class StageEventOneshot
    {
        private readonly Dictionary<StageEventType, bool> _fireEvents = new Dictionary<StageEventType, bool>();

        public void FireEventOneshot(StageEventType type, StageEventManager.Usage usage = StageEventManager.Usage.Immediate)
        {
            FireEvent(new StageEvent(type), false, usage);
        }

        private void FireEvent(StageEvent value, bool forceFire = false, StageEventManager.Usage usage = StageEventManager.Usage.Immediate)
        {
            if (!_fireEvents.ContainsKey(value.type))
            {
                _fireEvents[value.type] = false;
            }

            bool fired = _fireEvents[value.type];

            if (!fired || forceFire)
            {
                // The type is marked as fired before dispatch, so a handler that asks for the same
                // type again during dispatch is ignored.
                _fireEvents[value.type] = true;

                Singleton<StageEventManager>.Instance.FireEvent(value, usage);
            }
        }
    }
}
