using System.Xml.Serialization;
using ME;

namespace CALTAVIA
{
    /// <summary>
    /// Slot count for decorations.
    /// </summary>
    public class ConfHomeLandDecorationConst
    {
        public int slot_count;
    }
}
