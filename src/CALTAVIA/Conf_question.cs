/*
 * Question activity data. It covers questions with a type, level, classification and answers,
 * where each answer may carry text, an icon, a dialog id and bonuses. It also holds per-level
 * score bonus tables, and constants for stay time, reset type, daily times, a count per
 * classification and a weighted bonus list. Three records extend ConfActivityDetails, and none
 * here carry Serializable.
 */
using System.Xml.Serialization;



namespace CALTAVIA {
    [XmlType("questionanswer")]
    public class FortuneQuestionAnswer
    {
        [Optional]
        public string text;

        [Optional]
        public string icon;

        [Optional]
        public int dialog_id; 
		
		[Optional]
		public ConfBonus[] bonuses;
    }

    [XmlType("question")]
    public class ConfFortuneQuestion : ConfActivityDetails
    {
		
		public int level;
		
		public int classification;

		public FortuneQuestionType questionType;
		
        [Optional]
		public string question;
		
		/// <summary>
		/// Sprite-tagged picture name. Both question and questionPic are optional, so either may be
		/// absent.
		/// </summary>
		[Optional]
		[Sprite]
		public string questionPic ;
	
		public FortuneQuestionAnswer[] answers;		
    }

    [XmlType("scorebonus")]
    public class FortuneQuestionScore
    {
        public int score;

        [Optional]
        public string description;
		
		[Optional]
		public ConfBonus[] bonuses;
    }

    [XmlType("questionbonus")]
    public class ConfFortuneQuestionBonus : ConfActivityDetails
    {
        
		public int level;

        [Optional]
        public FortuneQuestionScore[] scores;
    }

    [XmlType("bonusweight")]
    public class BonusWeight
    {
        public int weight;

        [Optional]
        public ConfBonus bonus;
    }

    /// <summary>
    /// Holds a count for one classification value.
    /// </summary>
    [XmlType("questionclass")]
    public class FortuneQuestionClass
    {

        public int classification;

        public int count;
    }

    [XmlType("questionconst")]
    public class ConfFortuneQuestionConst : ConfActivityDetails
    {
        public float stayTime;
        public QuestionResetType reset_type;
        public int dailyTimes;

        [Optional]
        public FortuneQuestionClass[] questionClasses;

        [Optional]
        public ConfBonus[] showBonuses;

        /// <summary>
        /// randomWeight and the weights in bonusList are separate integers, and nothing here totals
        /// or normalises them.
        /// </summary>
        public int randomWeight;

        public BonusWeight[] bonusList;
    }
	
}
