using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A timed rage change: the amount ChangeRageEffectData worked out is added to (or, when
    /// negative, taken from) the receiving hero at every interval of the data (once, at the
    /// start, when the interval is 0).
    /// </summary>
    public class ChangeRageEffect : Effect
    {
        public float ChangeValue;

        public override void OnStateStart()
        {
            if (Data.IntervalTime <= 0f)
            {
                _ApplyChange();
            }
        }

        public override void OnStateInterval()
        {
            _ApplyChange();
        }

        public override void OnPreRecycle()
        {
            ChangeValue = 0f;
            base.OnPreRecycle();
        }

        private void _ApplyChange()
        {
            Hero hero = _receiver as Hero;
            if (hero == null)
                return;
            if (ChangeValue > 0)
            {
                hero.AddRage(ChangeValue);
            }
            else if (ChangeValue < 0)
            {
                hero.MinusRage(-ChangeValue);
            }
        }
    }
}
