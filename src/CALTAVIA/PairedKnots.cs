using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// A table of knots (a, b) in rising order of a; Pair looks up the b for any a. Between two
    /// knots it blends their b with the interpolater, or without one takes the lower knot's b
    /// (stepped) or the nearer knot's. Outside the knots the bound policies apply: Nearest gives
    /// the end knot's b, Default gives default(TB).
    /// </summary>
    public class PairedKnots<TA, TB>
    {
        public enum UltraBoundPolicy
        {
            Default,
            Nearest,
        }

        public interface IExtractor<T>
        {
            TA ExtractA(T t);
            TB ExtractB(T t);
        }

        private readonly IKnotter<TA> _knotter;
        private readonly IInterpolater<TB> _interpolater;
        private readonly bool _stepped;
        private readonly UltraBoundPolicy _lower;
        private readonly UltraBoundPolicy _upper;
        private readonly List<TA> _a = new List<TA>();
        private readonly List<TB> _b = new List<TB>();

        public PairedKnots(IKnotter<TA> knotter, bool stepped, UltraBoundPolicy lower, UltraBoundPolicy upper)
        {
            _knotter = knotter;
            _stepped = stepped;
            _lower = lower;
            _upper = upper;
        }

        public PairedKnots(IKnotter<TA> knotter, IInterpolater<TB> interpolater, UltraBoundPolicy lower, UltraBoundPolicy upper)
        {
            _knotter = knotter;
            _interpolater = interpolater;
            _lower = lower;
            _upper = upper;
        }

        /// <summary>
        /// Replaces the knots with one per non-null item, in the items' order.
        /// </summary>
        public void SetKnots<T>(IEnumerable<T> items, IExtractor<T> extractor)
        {
            _a.Clear();
            _b.Clear();
            if (items == null)
            {
                return;
            }
            foreach (T item in items)
            {
                if (item == null)
                {
                    continue;
                }
                _a.Add(extractor.ExtractA(item));
                _b.Add(extractor.ExtractB(item));
            }
        }

        public TB Pair(TA a)
        {
            int n = _a.Count;
            if (n == 0)
            {
                return default(TB);
            }
            if (_knotter.Compare(a, _a[0]) < 0)
            {
                return _lower == UltraBoundPolicy.Nearest ? _b[0] : default(TB);
            }
            if (_knotter.Compare(a, _a[n - 1]) > 0)
            {
                return _upper == UltraBoundPolicy.Nearest ? _b[n - 1] : default(TB);
            }

            // The last knot at or below a.
            int lo = 0, hi = n - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (_knotter.Compare(_a[mid], a) <= 0)
                {
                    lo = mid;
                }
                else
                {
                    hi = mid - 1;
                }
            }
            if (lo == n - 1 || _knotter.Compare(_a[lo], a) == 0)
            {
                return _b[lo];
            }

            double knot = _knotter.Knot(_a[lo], _a[lo + 1], a);
            if (_interpolater != null)
            {
                return _interpolater.Inpterpolate(_b[lo], _b[lo + 1], knot);
            }
            if (_stepped || knot < 0.5)
            {
                return _b[lo];
            }
            return _b[lo + 1];
        }
    }

    /// <summary>
    /// Orders ints; the knot of m between x and y is its share of the way from x to y.
    /// </summary>
    public class Int32Knotter : Singleton<Int32Knotter>, IKnotter<int>
    {
        public int Compare(int x, int y)
        {
            return x.CompareTo(y);
        }

        public double Knot(int x, int y, int m)
        {
            return x == y ? 0.0 : (double)(m - x) / ((double)y - x);
        }
    }

    /// <summary>
    /// Orders longs; the knot of m between x and y is its share of the way from x to y.
    /// </summary>
    public class Int64Knotter : Singleton<Int64Knotter>, IKnotter<long>
    {
        public int Compare(long x, long y)
        {
            return x.CompareTo(y);
        }

        public double Knot(long x, long y, long m)
        {
            return x == y ? 0.0 : (double)(m - x) / ((double)y - x);
        }
    }

    /// <summary>
    /// Straight-line blend of two doubles.
    /// </summary>
    public class DoubleInterpolater : Singleton<DoubleInterpolater>, IInterpolater<double>
    {
        public double Inpterpolate(double a, double b, double knot)
        {
            return a + (b - a) * knot;
        }
    }
}
