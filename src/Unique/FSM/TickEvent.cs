/*
 * Declares three events that all pass -1 as their id. TickEvent carries the elapsed time of a
 * step, ResetEvent carries nothing, and FiniteEvent offers one shared instance.
 */
namespace Unique.FSM
{
    public class TickEvent : Event
    {
        public TickEvent(float deltaTime) : base(-1)
        {
            this.DeltaTime = deltaTime;
        }

        public float DeltaTime
        {
            get;
            set;
        }
    }

    public class ResetEvent : Event
    {
        public ResetEvent() : base(-1)
        {
        }

    }

    public class FiniteEvent : Event
    {
        /// <summary>
        /// Instance is one shared object, but the public constructor can still create others.
        /// </summary>
        private static FiniteEvent _instance = new FiniteEvent();

        public static FiniteEvent Instance { get { return _instance; } }

        public FiniteEvent()
            : base(-1)
        {
        }

    }
}
