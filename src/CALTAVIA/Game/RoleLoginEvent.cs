/*
 * Reports the outcome of a role login through a success flag.
 */
namespace CALTAVIA.Game
{
    public class RoleLoginEvent : GameEvent
    {
        public readonly bool Succeed;
        public RoleLoginEvent(bool succeed) : base(GameEventType.RoleLogin)
        {
            Succeed = succeed;
        }
    }
}
