/*
 * Passes tutorial triggers to the IFightTutorialSystem set by Setup, either by explicit id or by a
 * trigger type with two integer parameters; Setup must be called first.
 */
using CALTAVIA.Fight;

namespace CALTAVIA
{
    public class FightTutorialManager : Singleton<FightTutorialManager>
    {
        private IFightTutorialSystem system;
        
        public void Setup(IFightTutorialSystem system)
        {
            this.system = system;
        }
        
        public void TriggerTutorial(int id)
        {
            system.TriggerTutorial(id);
        }
        
        public void TriggerTutorial(TutorialTrigger trigger, int param1, int param2)
        {
            system.TriggerTutorial(trigger, param1, param2);
        }
    }
}
