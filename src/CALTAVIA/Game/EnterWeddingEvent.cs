/*
 * Event with no payload, of type EnterWedding, for the game state machine.
 */
namespace CALTAVIA.Game
{
    public class EnterWeddingEvent : GameEvent
    {
        public EnterWeddingEvent() : base(GameEventType.EnterWedding) { }
    }
}
