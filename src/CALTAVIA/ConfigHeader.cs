/*
 * Describes a binary config file's layout: header and body sizes, plus each section's mode,
 * body-relative offset, byte size and per-key element offsets.
 */
using System.Collections.Generic;

namespace CALTAVIA
{
    public class ConfigHeader
    {
        public class FieldLayout
        {
            public ConfigFieldInfo.Mode mode;
            public int offset;
            public int size;
            public Dictionary<int, int> elemOffset;
        }

        public int headerSize;
        public int bodySize;
        public FieldLayout[] contents;
    }
}
