/*
 * Animates one reel digit by moving two labels: the lower one shows the current symbol and the
 * upper one the next. Update runs a phase machine. StartRolling leaves NOT_WORK, START speeds up
 * along the first half of rollingCurve, and WAITING_FOR_RESULT coasts until SetTarget supplies a
 * digit. After a delay, AdjustToTarget rescales the rest of the curve so ROLL_TO_END lands on that
 * digit, ADJUST wobbles around it, and COMPLETE fires OnRollComplete. Each phase change goes
 * through CurrentPhrase, which forwards it with index to lightGroup.
 */
using UnityEngine;

namespace CALTAVIA.Game
{
    [RequireComponent(typeof(UIPanel))]
    [RequireComponent(typeof(UIPanel))]
    public class GUIRollingNumber : MonoBehaviour
    {
        /// <summary>
        /// Seconds for one full pass of rollingCurve. START uses progress up to about 0.5, and
        /// ROLL_TO_END continues from there to 1.
        /// </summary>
        [SerializeField]
        float totalTime = 3f;

        [SerializeField]
        int totalDigits = 10;

        [SerializeField]
        int totalCycles = 3;

        [SerializeField]
        float delaySeconds = 1f;

        /// <summary>
        /// Must hold at least totalDigits entries, because SetTo indexes it modulo totalDigits.
        /// </summary>
        [SerializeField]
        string[] texts = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        [SerializeField]
        UILabel upperNumber;

        [SerializeField]
        UILabel lowerNumber;

        [SerializeField]
        UILabel inspector;

        [SerializeField]
        AnimationCurve rollingCurve;

        [SerializeField]
        AnimationCurve adjustCurve;

        [SerializeField]
        GUIRollingLightGroup lightGroup;

        [SerializeField]
        int index;

        public enum RollPhrase
        {
            NOT_WORK = 0,
            DELAY_FOR_START = 1,
            START = 2,
            WAITING_FOR_RESULT = 3,
            DELAY_FOR_END = 4,
            ROLL_TO_END = 5,
            ADJUST = 6,
            COMPLETE = 7
        }

        /// <summary>
        /// Recomputed in Start and StartRolling as totalCycles × totalDigits; the defaults give 30.
        /// </summary>
        int totalCycleNum = 30;

        /// <summary>
        /// The reel value at which the final curve is anchored. After a roll, ClearState sets it to
        /// the digit on display.
        /// </summary>
        float startValue = 0;

        float s2tDistance = 0f;

        float targetValue = 0;

        /// <summary>
        /// The reel value reached during START, which AdjustToTarget uses to rescale the remaining
        /// curve.
        /// </summary>
        float middleValue = 0;

        float currentValue = 0;

        int currentText = 0;

        /// <summary>
        /// -1 means no result yet, and WAITING_FOR_RESULT stays in that phase until it changes.
        /// </summary>
        int targetText = -1;

        float digitHeight;

        /// <summary>
        /// Digits per second from the last START frame, used to coast at a steady speed while
        /// waiting.
        /// </summary>
        float currentVelocity = 0;

        /// <summary>
        /// Normalised progress along the curves. It is not reset between START and ROLL_TO_END.
        /// </summary>
        float timerPercent = 0;

        float phraseTimer = 0;

        RollPhrase currentPhrase = RollPhrase.NOT_WORK;

        public RollPhrase CurrentPhrase
        {
            get { return currentPhrase; }
            // Every assignment is forwarded, even a repeated one; GUIRollingLightGroup ignores
            // repeats itself.
            private set
            {
                currentPhrase = value;
                if(lightGroup != null)
                {
                    lightGroup.SetPhrase(value, index);
                }
            }
        }

        // Use this for initialization
        void Start()
        {
            totalCycleNum = totalCycles * totalDigits;

            var anchor = GetComponent<UIPanel>();

            // The panel height is the vertical step between two adjacent symbols.
            digitHeight = anchor.height;
            CurrentPhrase = RollPhrase.NOT_WORK;
        }

        public void StartRolling()
        {
            // Calls made while a roll is already running are ignored.
            if(CurrentPhrase == RollPhrase.NOT_WORK)
            {
                currentValue = currentText;
                CurrentPhrase = RollPhrase.DELAY_FOR_START;
                timerPercent = 0;
                totalCycleNum = totalCycles * totalDigits;
                targetValue = startValue + totalCycleNum;
            }
        }

        public void SetTarget(int digit)
        {
            targetText = digit;
        }

        public void AdjustToTarget()
        {
            if(CurrentPhrase == RollPhrase.DELAY_FOR_END)
            {
                var pt = timerPercent;

                // With 30 cycles and target 7, targetValue is 37. startValue is moved back so
                // that, when rollingCurve reaches 1 at progress 1, the value ends at 37. For
                // example, a start of 0, middle value 15 and progress 0.5 give a new start of 37 −
                // 15 / 0.5 = 7 and a distance of 30.
                targetValue = totalCycleNum + targetText;
                startValue = targetValue - (middleValue - startValue) / pt;

                SetTo(currentValue);

                var adjust = 0;

                s2tDistance = targetValue - startValue + adjust;
            }
        }

        /// <summary>
        /// Wraps any value into 0 to totalDigits. For example, with 10 digits, 23.25 becomes 3.25:
        /// the lower label shows "3" shifted down by 0.25 digitHeight, and "4" sits one digit above
        /// it. A value of −0.5 becomes 9.5.
        /// </summary>
        void SetTo(float targetNumber)
        {
            //** set up panel positions
            while(targetNumber < 0)
                targetNumber +=  totalDigits;

            targetNumber %= totalDigits;

            var candidate = Mathf.FloorToInt(targetNumber);

            var delta = targetNumber - candidate;

            // Label text is rewritten only when the whole digit changes; positions are updated
            // every call.
            if (currentText != candidate)
            {
                currentText = candidate;

                upperNumber.text = texts[(currentText + 1) % totalDigits];

                lowerNumber.text = texts[currentText];

            
            }

            lowerNumber.transform.localPosition = Vector3.down * digitHeight * delta;

            upperNumber.transform.localPosition =
                lowerNumber.transform.localPosition + Vector3.up * digitHeight;
        }

        public void Update()
        {
            switch (CurrentPhrase)
            {
                case RollPhrase.NOT_WORK:
                    break;

                case RollPhrase.DELAY_FOR_START:
                    phraseTimer += Time.deltaTime;
                    if (phraseTimer >= delaySeconds)
                    {
                        phraseTimer = 0;
                        CurrentPhrase = RollPhrase.START;
                    }
                    break;

                case RollPhrase.START:
                    timerPercent += Time.deltaTime / totalTime;
                    // The phase switch is checked before the move is applied, so the frame that
                    // crosses 0.5 still advances the reel.
                    if (timerPercent > 0.5f)
                    {
                        CurrentPhrase = RollPhrase.WAITING_FOR_RESULT;
                    }

                    // The per-frame step is the change in rollingCurve between the previous and
                    // current progress, scaled by the number of digits in the whole roll.
                    var delta = totalCycleNum * (rollingCurve.Evaluate(timerPercent) - rollingCurve.Evaluate(timerPercent - Time.deltaTime / totalTime));

                    currentValue += delta;

                    currentVelocity = delta / Time.deltaTime;

                    middleValue = currentValue;

                    SetTo(currentValue);

                    break;

                case RollPhrase.WAITING_FOR_RESULT:
                    currentValue += currentVelocity * Time.deltaTime;
                    SetTo(currentValue + currentVelocity * Time.deltaTime);
                    // A target supplied earlier ends the wait after a single frame.
                    if (targetText != -1)
                    {
                        CurrentPhrase = RollPhrase.DELAY_FOR_END;
                        phraseTimer = 0;
                    }
                    break;

                case RollPhrase.DELAY_FOR_END:

                    phraseTimer += Time.deltaTime;

                    if (phraseTimer >= delaySeconds)
                    {
                        // Must run before the phase changes, because AdjustToTarget acts only
                        // during DELAY_FOR_END.
                        AdjustToTarget();
                        CurrentPhrase = RollPhrase.ROLL_TO_END;
                        phraseTimer = 0;
                    }
                    else
                    {
                        currentValue += currentVelocity * Time.deltaTime;
                        SetTo(currentValue + currentVelocity * Time.deltaTime);
                    }
                    break;

                case RollPhrase.ROLL_TO_END:

                    //**start moving

                    timerPercent += Time.deltaTime / totalTime;

                    if (timerPercent < 1f)
                    {
                        currentValue = startValue + s2tDistance * rollingCurve.Evaluate(timerPercent);

                        SetTo(currentValue);

                        break;
                    }

                    // Progress is reset so that ADJUST runs its own one-second timeline.
                    CurrentPhrase = RollPhrase.ADJUST;

                    timerPercent = 0;

                    break;

                case RollPhrase.ADJUST:
                    
                    timerPercent += Time.deltaTime / 1f;
                    
                    if (timerPercent >= 1f)
                    {
                        // Snaps exactly onto the target at the end, whatever offset adjustCurve
                        // gives at 1.
                        SetTo(targetValue);
                        CurrentPhrase = RollPhrase.COMPLETE;
                        phraseTimer = 0;
                    }
                    else
                    {
                        // adjustCurve supplies an offset in digits around the target, for example
                        // a small overshoot and settle.
                        currentValue = targetValue + adjustCurve.Evaluate(timerPercent);
                        SetTo(currentValue);
                    }
                    break;

                // COMPLETE lasts one frame: the state is cleared and the reel returns to idle,
                // ready for the next StartRolling.
                case RollPhrase.COMPLETE:
                    ClearState();
                    CurrentPhrase = RollPhrase.NOT_WORK;
                    break;
            }
        }

        private void ClearState()
        {
            targetText = -1;
            // Anchors the next roll at the digit on display, so its rough targetValue continues
            // from there.
            startValue = currentText ;

            if (OnRollComplete != null)
            {
                OnRollComplete();
            }
        }

        /// <summary>
        /// Raised once per roll from ClearState after the target has been cleared, so handlers can
        /// immediately set a new target or start again.
        /// </summary>
        public FFAction OnRollComplete;
    }
}
