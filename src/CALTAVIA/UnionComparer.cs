using System.Collections.Generic;

namespace CALTAVIA
{
    /// <summary>
    /// Compares by each added comparer in turn; the first that tells the two apart decides.
    /// </summary>
    public class UnionComparer<T> : IComparer<T>
    {
        private readonly List<IComparer<T>> comparers = new List<IComparer<T>>();

        public UnionComparer<T> Add(IComparer<T> comparer)
        {
            comparers.Add(comparer);
            return this;
        }

        public int Compare(T x, T y)
        {
            for (int i = 0; i < comparers.Count; ++i)
            {
                int result = comparers[i].Compare(x, y);
                if (result != 0)
                    return result;
            }
            return 0;
        }
    }
}
