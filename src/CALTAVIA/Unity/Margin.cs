using System;

namespace CALTAVIA.Unity {
    /// <summary>
    /// Space kept on each side of a layout, in pixels.
    /// </summary>
    [Serializable]
    public class Margin {
        public int left;
        public int right;
        public int top;
        public int bottom;
    }
}
