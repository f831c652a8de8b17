    using System.Xml.Serialization;
    
    namespace CALTAVIA
    {
        [XmlTypeAttribute("testhero")]
        public class ConfTestHero
        {
            /// <summary>
            /// 实例ID
            /// </summary>
            public int id;

            /// <summary>
            /// 模板英雄实例ID
            /// </summary>
            public int heroId;

            /// <summary>
            /// 英雄等级
            /// </summary>
            public int level;

            /// <summary>
            /// 英雄阶数
            /// </summary>
            public int grade;

            /// <summary>
            /// 英雄升星数
            /// </summary>
            public int upStar;

            /// <summary>
            /// 英雄技能等级
            /// </summary>
            public int[] skillLevels;

            /// <summary>
            /// 队长技等级
            /// </summary>
            public int captainLevel;

            /// <summary>
            /// 自定义属性
            /// </summary>
            [Optional]
            public HeroTestAttribute[] attrs;
            
            /// <summary>
            /// Extra skill ids added to the test hero.
            /// </summary>
            public int[] additionSkillIds;
        }
    }
