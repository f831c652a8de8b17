/*
 * Two flower limits: the maximum number of stored flower records and the maximum number of message
 * letters.
 */
using System;
using System.Xml.Serialization;
namespace CALTAVIA
{
    [Serializable]
    [XmlType("flowerconst")]
    public class ConfFlowerConst
    {
        public int flower_record_max_count;
        public int msg_max_letters;
    }
}
