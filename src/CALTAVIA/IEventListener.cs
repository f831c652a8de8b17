namespace CALTAVIA
{
    /// <summary>
    /// A listener an EventDispatcher hands events to; each event's Dispatch calls its own method
    /// on the listener kinds it knows.
    /// </summary>
    public interface IEventListener
    {
    }
}
