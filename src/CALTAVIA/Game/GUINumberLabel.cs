/*
 * Animates a label's number toward a target over a fixed duration. Init sets both the current
 * value and the target, then prints at once. SetNext sets a new target and a constant rate. Update
 * moves the current value by that rate each frame and reprints it through the stored format until
 * it reaches the target.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    public enum UILableNumberAnimType
    {
        Duration_Increase, // 几秒钟内增长到
    }

    public class GUINumberLabel : MonoBehaviour
    {
        public UILabel label = null;
        UILableNumberAnimType animType = UILableNumberAnimType.Duration_Increase;

        string format = "{0}";
        float duration = 0.3f;
        float current = 0;
        float next = 0;
        float acc = 0;

        public void Init(float start, float dur = 0.3f, string format = "{0}", UILableNumberAnimType type = UILableNumberAnimType.Duration_Increase)
        {
            this.duration = dur;
            this.animType = type;
            this.current = start;
            this.next = start;
            this.format = format;
            label.text = string.Format(format, current);
        }

        public void SetNext(float next)
        {
            // A target within 1e-7 of the previous one is ignored, so any running animation goes
            // on unchanged.
            float isDif = this.next - next;
            if (isDif < 0.0000001f && isDif > -0.0000001f)
                return;

            this.next = next;

            // Durations of about one frame or less jump straight to the target.
            if (IsDif() && duration > 0.033f)
            {
                // The rate covers the whole gap within the duration: going from 0 to 30 over 0.3
                // seconds gives 100 per second, so after a 1/30 second frame the label reads about
                // 3.3.
                this.acc = (next - current) / duration;
            }
            else
            {
                this.current = next;
                label.text = string.Format(format, current);
            }
        }

        void Update()
        {
            if(IsDif())
            {
                float deltaTime = Time.deltaTime;

                switch(animType)
                {
                    case UILableNumberAnimType.Duration_Increase:
                        DurationIncrease(deltaTime);
                        break;
                }
            }
        }

        bool IsDif()
        {
            float isDif = (next - current);
            if (isDif > 0.000001 || isDif < -0.000001)
            {
                return true;
            }

            return false;
        }

        void DurationIncrease(float deltaTime)
        {
            float calc = acc * deltaTime;
            float distance = next - current;

            // When the next step would overshoot, the value snaps to the target, and IsDif then
            // stops further updates.
            if (Mathf.Abs(distance) < Mathf.Abs(calc))
                this.current = next;
            else
                this.current += acc * Time.deltaTime;

            label.text = string.Format(format, current);
        }
    }
}
