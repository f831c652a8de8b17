/*
 * Icon for one hero skill. It sets the skill's icon and a frame chosen by destiny activation,
 * shows a lock while the skill is locked, and shows a Roman numeral for levels above 1.
 */
using CALTAVIA.Unity;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class UIIconHeroSkill : UIIconCommon
	{
        public GameObject lockObj;
        public UISprite skill_type;
        protected override void SetData(object data)
        {
            HeroSkillData d = data as HeroSkillData;
            if(d == null)
                return;
            
            ConfSkill confSkillData = Config.Get<ConfSkill>(d.SkillId, false);
            // Returns early without changing the icon when the data is not a HeroSkillData or the
            // skill has no config.
            if(confSkillData == null)
                return;

            SetIcon(confSkillData.icon_path);
            SetBgFrame(d.IsDestinyActived ? Config.Get<ConfHeroConst>().icon_path_skill_destined_frame : Config.Get<ConfHeroConst>().icon_path_skill_normal_frame);
			// The level is raised to at least 1, and the numeral shown is the level minus one:
			// level 3 shows the numeral for 2, and level 1 shows none.
			var skillLevel = Mathf.Max(1, d.SkillLevel);
            
            bool isUnlocked = d.IsUnlocked;
            
            bool isUpgraded = isUnlocked && skillLevel > 1;
            
            if(isUpgraded)
            {
                labelCount.SetTextEx(CommonTools.GetRomanNumber(skillLevel - 1));
            }

            lockObj.SetActiveEx(!isUnlocked);
            labelCount.SetActiveEx(isUpgraded);
        }
    }
}
