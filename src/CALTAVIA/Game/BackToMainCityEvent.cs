/*
 * Event with no payload that signals a return to the main city.
 */
namespace CALTAVIA.Game
{
    public class BackToMainCityEvent : GameEvent
    {
        public BackToMainCityEvent() : base(GameEventType.BackToMainCity) { }
    }
}
