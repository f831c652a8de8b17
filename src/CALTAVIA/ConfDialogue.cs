/*
 * Holds dialogue settings read from XML: one global record with text speed and auto-advance wait
 * time, and per-dialogue rows that list ConfSentence ids, a show type, an option flag and skip
 * limits.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable, XmlType("dialogconst")]
    public class ConfDialogConst
    {
        public float show_word_peed;
        public float aut_next_sentence_wait_time;
    }

    [Serializable, XmlType("dialogue")]
    public class ConfDialogue
    {
        [ID]
        public int                   id;
        [RefID(dict = typeof(ConfSentence))]
        public int[]                 sentences;
        public DialogueShowType      showType;
        public bool                  showOption;
        public int                   skipMinSentence;
        public float                 skipMinTime;
    }
}
