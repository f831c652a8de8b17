/*
 * Event with no payload, of type DeadEffect, for the state machine.
 */
namespace CALTAVIA.Game
{
    public class DeadEffectEvent : GameEvent
    {
        public DeadEffectEvent()
            : base(GameEventType.DeadEffect) { }
    }
}
