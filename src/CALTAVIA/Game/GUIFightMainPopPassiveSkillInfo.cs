/*
 * Shows a passive skill pop-up with the skill's name, its description and one sprite for each buff
 * effect, then hides it after a configured time. Init reads the skill config, fills the labels and
 * icons from the skill's first effect list, activates the object and restarts the timer. The owner
 * must call Tick every frame; it advances the timer and deactivates the object once the limit
 * passes. If the config's GainUI flag is false, Init returns early, so the pop-up is neither
 * activated nor re-timed.
 */
using System.Collections.Generic;
using CALTAVIA.Unity;
using Client.Character;
using CALTAVIA.Fight;
using Metadata;
using UnityEngine;

namespace CALTAVIA.Game {
    public class GUIFightMainPopPassiveSkillInfo : MonoBehaviour
    {
        public UILabel lbName;
        public UILabel lbDesc;
        public UITransformStatus tsIcon;
        public List<UISprite> spIcons;

        /// <summary>
        /// The limit is read from config when the component is constructed, so later config changes
        /// don't affect this instance.
        /// </summary>
        Unique.Counter _Timer = new Unique.Counter(Config.fight.ui.fightPassiveSkillShowTime);
        private int _PassiveSkillID;
        public void Init(int passiveSkillID)
        {
            _PassiveSkillID = passiveSkillID;
            var confSkill = Config.Get<ConfSkill>(_PassiveSkillID);
            // A missing skill config still activates the pop-up, keeping whatever text and icons
            // it showed before.
            if (confSkill != null)
            {
                if(!confSkill.GainUI)
                    return;

                _SetSkillNameAndDesc(confSkill);

                // Only effect list index 0 of the skill is used for icons.
                var effectId = confSkill.GetEffectDataListID(_PassiveSkillID, 0);
                var effectList = EffectDataManager.Instance.GetEffectList(effectId);
                _SetBuffIcons(effectList);
            }

            gameObject.SetActiveEx(true);
            _Timer.Reset();
        }

        public void Tick(float deltaTime)
        {
            if (_Timer.IsNotExceed())
            {
                _Timer.Increase(deltaTime);
                if (_Timer.IsExceed())
                {
                    gameObject.SetActiveEx(false);
                }
            }
        }

        void _SetSkillNameAndDesc(ConfSkill skillInfo)
        {
            lbName.SetLocalTextEx(skillInfo.name);
            lbDesc.SetLocalTextEx(skillInfo.desc);
        }

        void _SetBuffIcons(List<EffectData> effectList)
        {
            if (effectList == null)
                return;

            // Counts buff effects only, so other effect kinds take no sprite slot; for example,
            // [damage, buff, buff] fills spIcons[0] and spIcons[1] and ends with 2.
            var showSkillIconNum = 0;
            for (int i = 0; i < effectList.Count; ++i)
            {
                EffectData effect = effectList[i];
                var buffEffectData = effect as BuffEffectData;
                if (buffEffectData != null)
                {
                    _SetBuffIcon(buffEffectData.Value, showSkillIconNum);
                    showSkillIconNum++;
                }
            }

            if (tsIcon != null)
            {
                // The status index is the buff count minus one: two buffs select status 1, and no
                // buffs pass -1.
                tsIcon.SetStatus(showSkillIconNum - 1, true);
            }
        }

        void _SetBuffIcon(int buffID, int index)
        {
            var cfgBuff = Config.Get<ConfBuff>(buffID);
            if (cfgBuff == null)
                return;

            // A missing buff config leaves its slot unchanged but the caller still advances the
            // index; buffs beyond the number of sprite slots are counted but not drawn.
            if (spIcons.Count > index)
            {
                spIcons[index].SetSpriteEx(cfgBuff.icon_path);
            }
        }
    }
}
