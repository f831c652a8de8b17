/*
 * Robot configuration records with no logic. ConfRobotMain names a troop and a feature by id and
 * sets a grow-up type, a parameter and a base level. The troop lists career ids, partner and
 * assist heroes, arena heroes and optional eidolons. The feature holds male and female hair, hair
 * colour and face ids. The other tables map ranks, days, levels or fight power to robot ids,
 * levels, star levels, skill levels and attributes.
 */
using System;	
using System.Xml.Serialization;
using System.Collections.Generic;



namespace CALTAVIA {
    /// <summary>
    /// Attribute list for one level, collected per robot in ConfRobotHeroAttribute.level_attrs.
    /// </summary>
    [XmlType("datarobotheroattoflevel")]
    [Serializable]
    public class ConfDataRobotHeroAttOfLevel {
        public int level;
        public ConfAttribute[] attributes; 
    }

    /// <summary>
    /// Robot ids for one arena rank.
    /// </summary>
    [XmlType("robotarena")]
    [Serializable]
    public class ConfRobotArena
    {
        public int rank;
        public int[] robotIds;
    }
    /// <summary>
    /// Pairs a number of days with a level.
    /// </summary>
    [XmlType("robotarenagrowUp")]
    [Serializable]
    public class ConfRobotArenaGrowUp
    {
        public int days;
        public int level;
    }
    [XmlType("robotdefaultheroattributevalues")]
    [Serializable]
    public class ConfRobotDefaultHeroAttributeValue
    {
        public ConfAttribute[] attris;
    }
    /// <summary>
    /// Array of level and star_level pairs.
    /// </summary>
    [XmlType("roboteidolonstarlevelgrowupdatas")]
    [Serializable]
    public class ConfRobotEidolonStarLevelGrowUpData
    {
        public ConfRobotEidolonStarLevelData[]  dataArray;
    }
    [XmlType("roboteidolonstarleveldata")]
    [Serializable]
    public class ConfRobotEidolonStarLevelData
    {
        public int level;
        public int star_level;
    }
    [XmlType("robotfeature")]
    [Serializable]
    public class ConfRobotFeature {
        public int id;
        public ConfRobotGenderFeature male;
        public ConfRobotGenderFeature female;
    }
    [XmlType("robotgenderfeature")]
    [Serializable]
    public class ConfRobotGenderFeature {
        /// <summary>
        /// The name is optional, and the three id fields below carry no reference tag.
        /// </summary>
        [Optional]
        public string robot_name;
        public int hair_id;
        public int hair_color_id;
        public int faceId;
    }
    [XmlType("robotheroattribute")]
    [Serializable]
    public class ConfRobotHeroAttribute
    {
        public int id;
        public ConfDataRobotHeroAttOfLevel[] level_attrs;
    }
    [XmlType("robotmain")]
    [Serializable]
    public class ConfRobotMain {
        [ID] public int id;
        [RefID(dict = typeof(ConfRobotTroop))] public int troop_id;
        public ERobotGrowUpType grow_up_type;
        public int grow_up_param;
        public int base_level;
         /// <summary>
         /// Only troop_id and feature_id are tagged as references; grow_up_param and base_level are
         /// plain numbers.
         /// </summary>
         [RefID(dict = typeof(ConfRobotFeature))]
        public int feature_id;
    }
    [XmlType("robotskilllevel")]
    [Serializable]
    public class ConfRobotSkillLevel
    {
        public int minHeroLevel;
        public int grade;
		public int[] skillLevels;
		public int star;

        public int captain_grade;
        public int[] captain_prestige_level;
    }

    [XmlType("robottowergrowup")]
    [Serializable]
    public class ConfRobotTowerGrowUp
    {
        public int id;
        /// <summary>
        /// A List rather than an array, holding pairs of minimum fight power and level.
        /// </summary>
        public List<ConfRobotTowerGrowUpData> fight_power_grow_up_data;
    }

    /// <summary>
    /// One step: a minimum fight power and the level that goes with it.
    /// </summary>
    [XmlType("robottowergrowupdata")]
    [Serializable]
    public class ConfRobotTowerGrowUpData
    {
        public int min_fight_power;
        public int level;
    }

    [XmlType("robottroop")]
    [Serializable]
    public class ConfRobotTroop {
        [ID] public int id;
        public int[] mainHeroCareerIds;
        public List<int> mainHeroPassiveSkills;
        public int mainHeroFightIndex;
        /// <summary>
        /// partnerHeroDatas and topArenaOtherHeros share the ConfRobotPartnerData shape: a hero id,
        /// optional passive skills and a fight index.
        /// </summary>
        public ConfRobotPartnerData[] partnerHeroDatas;
        public int[] assistHeroId;
        public ConfRobotPartnerData[]   topArenaOtherHeros;

        [Optional]
        public int[] eidolonIds;
    }
    [XmlType("robotpartnerdata")]
    [Serializable]
    public class ConfRobotPartnerData{
        public int heroId;
        /// <summary>
        /// Optional, so a partner entry may list no passive skills.
        /// </summary>
        [Optional]
        public List<int> heroPassiveSkills;
        public int fightIndex;
    }

    [XmlType("towerbuff")]
    [Serializable]
    public class ConfTowerBuff
    {
        public int id;
        public int passiveSkillId;
        public HeroFeatureType[] fitHeroFeatureTypes;
    }

    [XmlType("robottower")]
    [Serializable]
    public class ConfRobotTower
    {
        public int id;
        public int robotId;
        /// <summary>
        /// The min and max difficulty bound the range this row covers for robotId.
        /// </summary>
        public int min_difficultyRange;
        public int max_difficultyRange;
    }
    
}
