namespace CALTAVIA.Game
{
    /// <summary>
    /// Flags the screens share while one of them holds the player (a room, a raffle): whether the
    /// main contents menu may take the player back, and whether the common currency bar may jump
    /// out to another screen. Both are allowed until a screen says otherwise.
    /// </summary>
    public class UIBlackboard : Singleton<UIBlackboard>
    {
        public bool CanMainContentsMenuReturn = true;
        public bool CanCommonCurrencyJumpOut = true;
    }
}
