/*
 * Per word id, a list of exp ranges, each holding an exp value with a min and a max.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    [XmlType(TypeName = "fortunedrawherowordexp")]
    public class ConfFortuneDrawHeroWordExp
    {
        public class WordExpRange
        {
            public int exp;
            public int min;
            public int max;
        }
        [ID]
        public int id;
        public WordExpRange[] wordExpRanges;
    }
}
