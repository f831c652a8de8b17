/*
 * Reports the outcome of a user login through a success flag.
 */
namespace CALTAVIA.Game
{
    public class UserLoginEvent : GameEvent
    {
        public readonly bool succeed;
        public UserLoginEvent(bool succeed) : base(GameEventType.UserLogin)
        {
            this.succeed = succeed;
        }
    }
}
