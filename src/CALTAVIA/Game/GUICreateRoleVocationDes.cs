/*
 * The right-hand detail panel of the vocation step: it shows the career's name, description and
 * icon, and a list of skill rows. SetSkillInfos fills the first realCount rows and hides the rest.
 * Each row's button calls OnSkillTip, which asks the role model to cast that skill and opens that
 * foldout entry. SkillDescProcess removes placeholder lines from skill descriptions before they
 * are shown.
 */
using System;
using UnityEngine;
using CALTAVIA;

using CALTAVIA.Unity;
using System.Text;
using System.Text.RegularExpressions;

namespace CALTAVIA.Game
{
	public class GUICreateRoleVocationDes : GUIView
	{
        [Serializable]
        public class SkillInfo
        {
            public GameObject root;
            public Collider btn;
            public UISprite icon;
            public UISprite nameBg;
            public UILabel name;
            public UILabel des;
            public UISprite desBg;
        }
        public SkillInfo[] skills;
		public UILabel vocationName;
		public UILabel vocationDesc;
		public UISprite vocationNameBg;
        public UISprite vocationIcon;
        public UIFoldout foldout;

        private CreateRoleModel roleModel;

        public void SetRoleModel (CreateRoleModel roleModel)
        {
            this.roleModel = roleModel;
        }
        /// <summary>
        /// Rows below realCount are shown even when their skill is null, and such rows keep their
        /// old text. ResetOnClick runs before OnClick, so repeated calls do not stack handlers, and
        /// temp gives each closure its own row index.
        /// </summary>
        public void SetSkillInfos(ConfSkill[] skillInfos, int realCount, string nameBgSprite, string skilldesBgSprite)
        {
            for (int i = 0; i < skills.Length; i++)
            {
                if(i<realCount)
                {
                    skills[i].root.SetActive(true);
                    if (skillInfos[i] != null)
                    {
                        string name = Locale.L(skillInfos[i].name);
                        string iconPath = skillInfos[i].icon_path;
                        string desc = Locale.L(skillInfos[i].desc);

                        skills[i].name.SetTextEx(name);
                        skills[i].nameBg.SetSpriteEx(nameBgSprite);
                        skills[i].icon.SetSpriteEx(iconPath);
                        skills[i].des.SetTextEx(SkillDescProcess (desc));
                        skills[i].desBg.SetSpriteEx(skilldesBgSprite);
                    }
                    skills[i].btn.ResetOnClick();
                    var temp = i;
                    skills[i].btn.OnClick(() => OnSkillTip(temp));
                }
				else
				{
					// A hidden row also has its description label turned off.
					skills[i].root.SetActive(false);
                    skills[i].des.SetActiveEx(false);
				}
            }
        }

        public void SetVocationInfo (string name, string desc, string iconPath, Color nameColor, string nameBgSprite, Color nameeffectColor)
        {
			this.vocationName.SetTextEx (name);
            // The outline colour is set directly on the label, while the text colour goes through
            // SetColorEx.
            vocationName.effectColor = nameeffectColor;
            this.vocationName.SetColorEx (nameColor);
            this.vocationNameBg.SetSpriteEx(nameBgSprite);
            this.vocationDesc.SetTextEx (desc);
			this.vocationIcon.SetSpriteEx(iconPath);
        }
        public void ResetSkillToggle()
        {
            for (int i = 0; i < skills.Length; i++)
            {
                // The toggle sits on the row's root: row 0 is switched on and all others off, and
                // rows without a UIToggle are skipped.
                UIToggle toggle = skills[i].root.GetComponent<UIToggle>();
                if(null!=toggle)
                    toggle.value = i == 0;
            }
        }

        /// <summary>
        /// index is the skill slot, so 0 casts the ultimate skill in the order
        /// GUICreateRoleVocation fills the array; the model is only asked when one has been set.
        /// </summary>
        private void OnSkillTip (int index)
        {
            if (roleModel != null)
                roleModel.CastSkillWithInterruption (index);
            foldout.currentIndex = index;
        }

        /// <summary>
        /// Splits the text on '\n' and drops every line that contains a {number} placeholder. If a
        /// dropped line starts with "[-]", that marker is kept and appended with no newline. For
        /// example, "A\n[-]dmg {0}\nB" becomes "A[-]\nB".
        /// </summary>
        private string SkillDescProcess(string desc)
        {
            StringBuilder sb = new StringBuilder();
            string[] des = desc.Split('\n');

            Regex findColorNum = new Regex(".*{\\d+}.*");
            bool isNotFirst = false;
            foreach (var item in des)
            {
                if(findColorNum.IsMatch(item))
                {
                    if(item.StartsWith("[-]", StringComparison.Ordinal))
                    {
                        sb.Append("[-]");
                    }
                }
                else
                {
                    if (isNotFirst)
                        sb.Append('\n');
                    sb.Append(item);
                    isNotFirst = true;
                }
            }
            return sb.ToString();
        }
    }
}
