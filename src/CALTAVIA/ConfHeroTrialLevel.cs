/*
 * Hero trial level row plus a static builder that indexes every configured level by a combined
 * dungeon and chapter key.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace CALTAVIA
{
    [Serializable]
    [XmlType("herotriallevel")]
    public class ConfHeroTrialLevel
    {
        public int level_id;
        public int chapter_id;
        public int dungeon_id;
        public int modelForDialogue_id;
        public float model_scale;
        public int dialogue_id_before;
        public int dialogue_id_after;
        public string check_point_path;
        public float check_point_scale;
		[Locale]
        public string level_description;
        public string LevelDescription { get { return Locale.L(level_description); } }
	    public int recommond_finghtpower;
	    public float critical_ratio;
        public ConfBonus[] level_bonuses;
        public int difficulty;

        /// <summary>
        /// Builds a fresh dictionary on each call by walking all ConfHeroTrialLevel rows from
        /// Config.ReadFullDict and mapping dungeon_id*1000 + chapter_id to level_id; when two rows
        /// share a key, the one enumerated first is kept and later ones are skipped.
        /// </summary>
        public static Dictionary<int, int> BuildHeroTrialChapterIdAndDungeonIdUnitedKeyToLevelId()
        {
            Dictionary<int, int> retDic = new Dictionary<int, int>();
            ObjectDictionary<int, ConfHeroTrialLevel> dataDic = Config.ReadFullDict<ConfHeroTrialLevel>();
            var values = dataDic.Values.GetEnumerator();
            while (values.MoveNext())
            {
                // Example: dungeon 12 and chapter 3 give 12003; keys stay distinct per pair only
                // while chapter_id is within 0 to 999.
                int unitedKey = values.Current.dungeon_id*1000 + values.Current.chapter_id;
                if (!retDic.ContainsKey(unitedKey))
                    retDic.Add(unitedKey, values.Current.level_id);
            }

            return retDic;
        }
    }
}
