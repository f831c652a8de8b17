/*
 * Reports that a battle ended, with whether the player won.
 */
namespace CALTAVIA.Game
{
    public class CompleteBattleEvent : GameEvent
    {
        public readonly bool Win;
        public CompleteBattleEvent(bool win) : base(GameEventType.CompleteBattle) {
            Win = win;
        }
    }
}
