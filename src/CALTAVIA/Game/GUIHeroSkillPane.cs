/*
 * Holds only scene references for a hero skill panel: skill tab icons and toggles, a top-level
 * view, a normal current-versus-next view, a level-up button, cost icons and a reason label. It
 * has no behaviour.
 */
using CALTAVIA.Game;
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
    public class GUIHeroSkillPane : GUIView
    {
        public UILabel skill_name;
        public UIUnifiedIcon[] skills;

        public UIToggle[] tab_skills;

        //转职刚解锁时的展示UI
        public GameObject toplevel_root;
        public GUIHeroSkillRelation top_relation;
        public GUIHeroSkillDetail top_skill;

        //从1级开始的UI
        public GameObject norm_root;
        public GUIHeroSkillDetail current_skill;
        public GUIHeroSkillDetail next_skill;
        public GUIHeroSkillRelation addictive_relation;

        public GameObject btnLevelup;
        public UIUnifiedIcon[] costItems;

        public UILabel canntLevelupReason;
    }
}
