/*
 * Hero trial chapter row: chapter id, round and count, a Locale chapter name read translated
 * through ChapterName, a theme hero, an icon and a first-pass bonus list.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("herotrialchapter")]
    public class ConfHeroTrialChapter
    {
        public int chapter_id;
        public int round;
        public int chapter_count;
        [Locale]
        public string chapter_name;
        public string ChapterName { get { return Locale.L(chapter_name); } }
        public int theme_hero_id;
        public int rode_type;
        public int unlocked_level;
        [Sprite]
        public string hero_icon_path;
        public List<ConfBonus> first_pass_bonus;
    }
}
