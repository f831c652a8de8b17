/*
 * Event with no payload, raised when an award step is complete.
 */
namespace CALTAVIA.Game
{
    public class CompleteAwardEvent : GameEvent
    {
        public CompleteAwardEvent() : base(GameEventType.CompleteAward) {}
    }
}
