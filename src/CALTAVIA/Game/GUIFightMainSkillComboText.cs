/*
 * Animates a combo number inside a description label. Init stores the text, a baseline and the
 * transition time. SetValue sets a new target relative to that baseline, with a speed chosen to
 * reach it in the transition time. Each Tick steps the shown number toward the target and rewrites
 * "#0#" in the text.
 */
using UnityEngine;
using CALTAVIA.Unity;
using Unity = CALTAVIA.Unity;
using Client;
using GameObject = UnityEngine.GameObject;

namespace CALTAVIA.Game
{
    public class GUIFightMainSkillComboText : MonoBehaviour
    {
        public GameObject goTextRoot;
        public UILabel lbComboValue;

        private long    startValue;
        private long    targetValue;
        private long    currentValue;
        private long    addSpeed;
        private float   transTime;
        private string  desc;

        private Vector3 normalScale     = Vector3.zero;

        public void Init(string desc, long startValue)
        {
            this.desc = desc;
            this.startValue = startValue;
            currentValue = 0;
            targetValue = 0;
            transTime = Config.fight.ui.skillComboTextTransTime;
            lbComboValue.SetTextEx(desc.Replace("#0#", currentValue.ToString()));
            // The label's scale is captured once, on the first Init, and restored on every later
            // one.
            if(normalScale.Equals(Vector3.zero))
            {
                normalScale = lbComboValue.transform.localScale;
            }
            lbComboValue.transform.localScale = normalScale;
        }

        public void SetValue(long value)
        {
            long n = value - startValue;
            if(targetValue != n)
            {
                targetValue = n;
                // Example: a target of 1000 from 0 with transTime 0.5 gives 2000 per second, about
                // 32 per 0.016-second tick.
                addSpeed = (long)((targetValue - currentValue) / transTime);
            }
        }

        public void Tick(float deltaTime)
        {
            if(targetValue != currentValue)
            {
                long step = (long)(addSpeed * deltaTime);
                if(step == 0)
                {
                    // A step that truncates to zero still moves one unit, and the clamps below
                    // stop any overshoot.
                    step = (targetValue > currentValue) ? 1 : -1;
                }
                currentValue += step;
                if(step > 0)
                {
                    currentValue = (currentValue > targetValue) ? targetValue : currentValue;
                }
                else
                {
                    currentValue = (currentValue < targetValue) ? targetValue : currentValue;
                }
                lbComboValue.SetTextEx(desc.Replace("#0#", currentValue.ToString()));
            }
        }
    }
}
