/*
 * One record holding an array of animation ids.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("stats")]
    public class ConfStats
    {
        public int[] anim_ids;
    }
}
