/*
 * Base for game events; stores the GameEventType as the integer event id.
 */
namespace CALTAVIA.Game
{
    public class GameEvent : Unique.FSM.Event
    {
        public GameEvent(GameEventType type) : base((int)type) { }
    }
}
