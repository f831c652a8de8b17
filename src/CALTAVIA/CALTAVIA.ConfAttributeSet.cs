/*
 * Defines an attribute set read from XML: an id, its ConfAttribute entries, a localized
 * description key, optional prefix and postfix text, and an optional point shift.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName="attributeset")]
    public class ConfAttributeSet {
        public string Name { get { return Locale.L(desc); } }
        /// <summary>
        /// Leaves a literal {0} in the result for a later string.Format to fill. With Name
        /// "Attack", prefix "+" and postfix "%", the result is "Attack +{0}%".
        /// </summary>
        public string Desc { get { return string.Format("{0} {1}{2}{3}", Name, prefix, "{0}", postfix); } }

        [ID]
        public int id;
        public ConfAttribute[] attributes;

        [Locale]
        public string desc;

        [Optional]
        public string prefix;
        [Optional]
        public string postfix;

        [Optional]
        public int point_shift;
    }
}
