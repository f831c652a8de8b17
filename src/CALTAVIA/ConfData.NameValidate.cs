/*
 * Lists character ranges for a validation entry keyed by id, grouped into half-width and
 * full-width sets. Each range is given by start and end strings.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("namevalidate")]
    public class ConfNameValidate
    {
        [XmlType("charwidth")]
        [Serializable]
        public class CharWidth
        {
            public string start;
            public string end;
        }

        [ID]
        public int id;
        public CharWidth[] halfwidthfields;
        public CharWidth[] fullwidthfields;
    }
}
