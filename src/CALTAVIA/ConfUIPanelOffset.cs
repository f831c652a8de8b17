/*
 * An XML-serializable list of per-device panel offsets. Each record element pairs a device model
 * string with integer left, top, right and bottom offsets.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
    public class ConfUIPanelOffset
    {
        [XmlType("record")]
        public class DeviceRecord
        {
            public string deviceModel;
            public int offset_left;
            public int offset_top;
            public int offset_right;
            public int offset_bottom;

            public DeviceRecord()
            {
            }
        }

        public DeviceRecord[] records;

        public ConfUIPanelOffset()
        {
        }
    }
}
