/*
 * Adds a recommended batch count and one bonus to the item row.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("itemaddvalue")]
    public class ConfItemAddValue : ConfItem
    {
        public int recommend_batch_count;
        public ConfBonus bonus;
    }
}
