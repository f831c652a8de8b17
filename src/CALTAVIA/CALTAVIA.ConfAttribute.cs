/*
 * Pairs one attribute type, marked as the entry's ID, with an sdouble value read from XML.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName="attribute")]
    public class ConfAttribute {
        [ID]
        public AttributeType attribute_type;
        public sdouble value;
    }
}
