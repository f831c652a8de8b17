namespace Unique {

    /// <summary>
    /// A set of bits taken apart one at a time: RemoveGetLowestValue hands back the lowest bit
    /// still set (as its value, 1 << n) and clears it, until IsEmpty.
    /// </summary>
    public struct BitFlag {
        private uint value;

        public BitFlag(uint value) {
            this.value = value;
        }

        public bool IsEmpty() {
            return value == 0;
        }

        public uint RemoveGetLowestValue() {
            uint lowest = value & (~value + 1);
            value &= ~lowest;
            return lowest;
        }
    }
}
