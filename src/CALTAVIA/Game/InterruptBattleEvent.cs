/*
 * Event with no payload, signalling that the current battle is interrupted.
 */
namespace CALTAVIA.Game
{
    public class InterruptBattleEvent : GameEvent
    {
        public InterruptBattleEvent() : base(GameEventType.InterruptBattle) {}
    }
}
