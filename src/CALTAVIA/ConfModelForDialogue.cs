/*
 * Configures how character models appear in dialogue scenes and what each sentence shows.
 * ConfModelForDialogue places a ConfCharacterModel with scale, offset and left and right rotation,
 * plus optional per-hero entries in DialogueModelOffset. GetStandAction picks the idle animation
 * and uses the main hero's town stand action instead when the model is the host player.
 * ConfSentence links to one of these models and can branch through SentenceOption entries, and
 * ConfStoryLine lists timed text lines.
 */
using System;
using System.Xml.Serialization;

namespace CALTAVIA
{
    [Serializable]
    public class DialogueModelOffset
    {
        [RefID(dict = typeof(ConfHero))]
        public int	   heroId;

        //摄像机左边坐标偏移
        public float scale;
        public FFVector3 position_offset;
        public float y_axis_angel_left;

        //摄像机右边坐标偏移
        public float y_axis_angel_right;
    }

    [XmlType("modelfordialogue")]
    public class ConfModelForDialogue
    {
        [ID]
        public int   id;
        [RefID(dict = typeof(ConfCharacterModel))]
        public int	 modelID;
        
        //摄像机左边坐标偏移
        public float scale;
        public FFVector3 position_offset;
        public float y_axis_angel_left;
        
        //摄像机右边坐标偏移
        public float y_axis_angel_right;

        [Optional]
        public string idle_action;
        [Optional]
        public string[] talking_actions;
        [Optional]
        public float talking_action_cd;

        /// <summary>
        /// Per-hero entries keyed by heroId, which nothing in this class reads.
        /// </summary>
        [Optional]
        public DialogueModelOffset[] offsets;

        /// <summary>
        /// If the character model is found and is the host player, and the main hero's
        /// ConfCharacterView is found, this returns that view's town_stand_action. In every other
        /// case it returns idle_action, which may be null when omitted.
        /// </summary>
        public string GetStandAction()
        {
            var conModel = Config.Get<ConfCharacterModel>(modelID, true);
            if (conModel != null && conModel.IsHostPlayer)
            {
                // Requires HeroMan to return a main hero, since hero.Conf is read directly.
                var hero = Bean<HeroMan>.Instance.GetMain();
                var view = Config.Get<ConfCharacterView>(hero.Conf.ViewID, true);
                if (view != null)
                    return view.actions.town_stand_action;
            }

            return idle_action;
        }
    }

    [Serializable]
    public class SentenceOption
    {
        public string               optionText;
        /// <summary>
        /// Refers to the ConfSentence that follows when this option is taken.
        /// </summary>
        [Optional]
        [RefID(dict = typeof(ConfSentence))]
        public int                  optionNextSentence; 
    }

    [Serializable, XmlType("sentence")]
    public class ConfSentence
    {
        [ID]
        public int                  id;
        public SentenceRoleType		roleType;
        public int                  roleValue;
        
        [Locale, Optional]
        public string               word;
        
        public string               voice;
		
		[Optional]
        [Sprite(ignorEmpty = true)]
        public string               roleIcon;
        
        [Locale]
        public string               roleName;
        public float                showTime;
        public bool                 left;

        [RefID(dict = typeof(ConfModelForDialogue))]
        public int                  modelId;
        
        [Optional]
        [RefID(dict = typeof(ConfDungeon))]
        public int                  dungeonId;

        [Optional]
        public BattlePositionType   dungeonType;

        [Optional]
        public bool                 showOption;

        [Optional]
        public SentenceOption[]     options;
    }

    [Serializable]
    public class ConfStoryLineSentence
    {
        [Locale]
        public string               line;
        public float                duration;
    }

    [Serializable, XmlType("storyline")]
    public class ConfStoryLine
    {
        [ID]
        public int                  id;
        public ConfStoryLineSentence[] lines;
    }
}
