/*
 * Holds an integer ID for a state-machine event, set once.
 */
namespace Unique.FSM{
    public class Event{
        public int ID{
            get;
            private set;
        }

        public Event(int id) {
            ID = id;
        }

    }
}
