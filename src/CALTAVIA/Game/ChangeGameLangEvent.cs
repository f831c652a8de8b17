/*
 * Carries the locale string to switch to, under the ChangeLang event type.
 */
namespace CALTAVIA.Game
{
    public class ChangeGameLangEvent : GameEvent
    {
        public readonly string newLocale;

        public ChangeGameLangEvent(string locale) : base(GameEventType.ChangeLang)
        {
            newLocale = locale;
        }
    }
}
