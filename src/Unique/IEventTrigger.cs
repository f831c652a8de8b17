/*
 * Abstract base for triggers: an active flag plus a condition check that subclasses implement.
 */
namespace Unique
{
    public abstract class IEventTrigger
    {
        public abstract bool Actived { get; set; }

        protected abstract bool _CheckConditions();
    }
}
