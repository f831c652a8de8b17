/*
 * Placeholder class with only an empty constructor and no state.
 */
namespace Unique
{
    class EventTriggerManager
    {

        public EventTriggerManager()
        {
            

        }
       
    }
}
