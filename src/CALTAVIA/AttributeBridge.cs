/*
 * Identifies an attribute source by target, source code and an extra long value. It also supplies
 * shared comparers: one orders bridges, and the other tests equality on all three fields and
 * hashes with the struct's default hash.
 */
using CALTAVIA;
using System;
using System.Collections.Generic;

namespace CALTAVIA
{
    public class AttributeBridgeComparer : Singleton<AttributeBridgeComparer>, IComparer<AttributeBridge>
    {
        public int Compare(AttributeBridge x, AttributeBridge y)
        {
            // Orders by Source, then by Extra, and ignores Target. Two bridges that differ only in
            // Target therefore compare as 0 here, while the equality comparer calls them
            // different.
            int count = x.Source - y.Source;
            if (count != 0)
                return count;
            return x.Extra.CompareTo(y.Extra);
        }
    }

    public class AttributeBridgeEqualityComparer : Singleton<AttributeBridgeEqualityComparer>, IEqualityComparer<AttributeBridge>
    {
        public bool Equals(AttributeBridge x, AttributeBridge y)
        {
            return x.Target == y.Target && x.Source == y.Source && x.Extra == y.Extra;
        }

        public int GetHashCode(AttributeBridge obj)
        {
            return obj.GetHashCode();
        }
    }

    public struct AttributeBridge
    {
        public AttributeTarget Target { get; set; }
        public int Source { get; set; }
        public long Extra { get; set; }
        public override string ToString()
        {
            return string.Format("Target {0} Source {1} Extra {2}", Target, Source, Extra);
        }
    }
}
