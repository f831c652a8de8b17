/*
 * Keeps one multicast delegate per stage event type and passes each event only to the handlers of
 * its own type. Subscribing, unsubscribing and firing all use one dictionary with no locking.
 */
using System;
using System.Collections.Generic;

namespace Client
{
    /// <summary>
    /// Handlers by stage event type; FireEvent calls those of the event's type in the order they
    /// subscribed.
    /// </summary>
    public class StageEventSource
    {
        private readonly Dictionary<Metadata.StageEventType, Action<StageEvent>> _handlers = new Dictionary<Metadata.StageEventType, Action<StageEvent>>();

        public void SubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            Action<StageEvent> handlers;
            _handlers.TryGetValue(type, out handlers);
            // A missing entry combines to just handler. Subscribing the same handler twice makes
            // it fire twice.
            _handlers[type] = handlers + handler;
        }

        public void UnsubscribeEvent(Metadata.StageEventType type, Action<StageEvent> handler)
        {
            Action<StageEvent> handlers;
            if (_handlers.TryGetValue(type, out handlers))
            {
                // Removing the last handler stores null instead of deleting the key, and
                // FireEvent's null check covers that.
                _handlers[type] = handlers - handler;
            }
        }

        public void FireEvent(StageEvent value)
        {
            Action<StageEvent> handlers;
            if (_handlers.TryGetValue(value.type, out handlers) && handlers != null)
            {
                // The handlers run one after another, so a handler that throws stops the ones
                // after it.
                handlers(value);
            }
        }
    }
}
