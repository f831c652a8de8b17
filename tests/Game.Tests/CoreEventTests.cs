/*
 * Checks EventDispatcher with a one-event listener. Ping hands itself to Listener.Heard, which
 * records the event's parameter and can run a hook mid-dispatch. This lets a test change the
 * listener list while an event is being delivered.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using Xunit;

namespace Game.Tests
{
    // The game's event dispatcher handing events to its listeners.
    public class CoreEventTests
    {
        private class Ping : EventBase
        {
            public Ping(object param) : base("ping", param) { }

            /// <summary>
            /// The dispatcher calls this for each listener. The cast holds because the dispatcher
            /// is typed on Listener.
            /// </summary>
            public override void Dispatch(IEventListener listener)
            {
                ((Listener)listener).Heard(this);
            }
        }

        private class Listener : IEventListener
        {
            public readonly List<object> heard = new List<object>();
            /// <summary>
            /// Runs after the parameter is recorded, so a test can change the dispatcher during
            /// delivery.
            /// </summary>
            public Action onHeard;

            public void Heard(Ping evt)
            {
                heard.Add(evt.ObjectParam);
                if (onHeard != null) onHeard();
            }
        }

        [Fact]
        public void EveryListenerHearsTheEvent_OnceForEachTimeItWasAdded()
        {
            var dispatcher = new EventDispatcher<Listener>();
            var a = new Listener();
            var b = new Listener();
            dispatcher.AddListener(a);
            dispatcher.AddListener(b);
            // b is added twice and null once. b must hear the event twice, and the null entry must
            // be passed over without throwing.
            dispatcher.AddListener(b);
            dispatcher.AddListener(null);

            dispatcher.DispatchEvent(new Ping(7));

            Assert.Equal(new object[] { 7 }, a.heard);
            Assert.Equal(new object[] { 7, 7 }, b.heard);
        }

        [Fact]
        public void ListenerRemovedDuringDispatch_IsSkipped_AndAddedOneHearsTheSameEvent()
        {
            var dispatcher = new EventDispatcher<Listener>();
            var first = new Listener();
            var removed = new Listener();
            var added = new Listener();
            // The hook clears itself, so the list changes only during the first dispatch. The
            // removed listener must then miss even event 1, and the added one must already hear
            // it.
            first.onHeard = () =>
            {
                dispatcher.RemoveListener(removed);
                dispatcher.AddListener(added);
                first.onHeard = null;
            };
            dispatcher.AddListener(first);
            dispatcher.AddListener(removed);

            dispatcher.DispatchEvent(new Ping(1));
            dispatcher.DispatchEvent(new Ping(2));

            Assert.Equal(new object[] { 1, 2 }, first.heard);
            Assert.Empty(removed.heard);
            Assert.Equal(new object[] { 1, 2 }, added.heard);
        }
    }
}
