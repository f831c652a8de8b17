using CALTAVIA;
using CALTAVIA.Fight;
using CALTAVIA.Game;

namespace CALTAVIA
{
    /// <summary>
    /// Sends tutorial triggers to TutorialMan when it exists and silently does nothing otherwise.
    /// An id forces that tutorial, while a trigger type and its two parameters go to
    /// TryTriggerAnyTutorial.
    /// </summary>
    public class UnityFightTutorialSystem : Singleton<UnityFightTutorialSystem>, IFightTutorialSystem
    {
        public void TriggerTutorial(int id)
        {
            if (Bean<TutorialMan>.Instance != null)
                Bean<TutorialMan>.Instance.ForceTriggerTutorial(id, true);
        }

        public void TriggerTutorial(TutorialTrigger trigger, int param1, int param2)
        {
            if (Bean<TutorialMan>.Instance != null)
                Bean<TutorialMan>.Instance.TryTriggerAnyTutorial(trigger, param1, param2);
        }
    }
}
