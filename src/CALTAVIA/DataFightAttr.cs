/*
 * Two plain attribute holders: DataFightAttr pairs an AttributeType with a value, and
 * DataFightAttrForDisplay formats a RealAttributeType for the UI, using attrDisplayName when it is
 * set and otherwise leaving both name and value formatting to RealAttrTool.
 */
using UnityEngine;

namespace CALTAVIA
{
    public class DataFightAttr
    {
        public AttributeType type;
        public double value;
    }

    public class DataFightAttrForDisplay
    {
        public RealAttributeType type;
        public double value;
        public string attrDisplayName;

        public string GetDisplayType()
        {
            if (attrDisplayName != null)
            { 
                return attrDisplayName;
            }
            else
            {
                return RealAttrTool.GetDisplayName(type);
            }
        }

        /// <summary>
        /// With a custom name the value is printed raw, so 0.25 shows as "0.25".
        /// </summary>
        public string GetDisplayValue()
        {
            if (attrDisplayName != null)
            { 
                return value.ToString();
            }
            else
            {
                return RealAttrTool.GetDisplayValue(type, value);
            }
        }
    }
}
