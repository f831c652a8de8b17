/*
 * Two FFVector3 values, pos and rot, shared by building and decoration rows.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("rendertouiset")]
    public class ConfRenderToUISet
    {
        public FFVector3 pos;
        public FFVector3 rot;
    }
}
