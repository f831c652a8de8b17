/*
 * Serializable pair of two integers, first and second, for reuse across config tables.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("intintpair")]
    public class ConfIntIntPair
    {
        public int first;

        public int second;
    }
}
