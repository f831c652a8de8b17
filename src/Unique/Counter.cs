namespace Unique
{
    /// <summary>
    /// Counts elapsed time up to a total. An infinite total never runs out; a negative one has
    /// run out from the start.
    /// </summary>
    public class Counter
    {
        private float _total;
        private float _current;

        public Counter(float total)
        {
            Redefine(total);
        }

        public float Total
        {
            get { return _total; }
        }

        public float Current
        {
            get { return _current; }
        }

        public float Remain
        {
            get { return _total - _current; }
        }

        public float CurrentNormalized
        {
            get
            {
                if (_total <= 0f)
                {
                    return 1f;
                }
                return System.Math.Min(1f, _current / _total);
            }
        }

        public float RemainNormalized
        {
            get { return 1f - CurrentNormalized; }
        }

        /// <summary>
        /// Sets a new total and starts counting again from zero.
        /// </summary>
        public void Redefine(float total)
        {
            _total = total;
            _current = 0f;
        }

        public void Reset()
        {
            _current = 0f;
        }

        public void Exceed()
        {
            _current = _total;
        }

        public void Infinity()
        {
            Redefine(float.PositiveInfinity);
        }

        /// <summary>
        /// Returns true once the total has been reached.
        /// </summary>
        public bool Increase(float deltaTime)
        {
            _current += deltaTime;
            return IsExceed();
        }

        public bool IsExceed()
        {
            return _current >= _total;
        }

        public bool IsNotExceed()
        {
            return !IsExceed();
        }

        public bool IsInfinity()
        {
            return float.IsPositiveInfinity(_total);
        }

        public bool IsFinity()
        {
            return !IsInfinity();
        }

        public bool IsZero()
        {
            return _total == 0f;
        }
    }
}
