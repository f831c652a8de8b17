/*
 * Drives one combo entry in the fight HUD for a hero's active skill. Init fills the effect icons
 * and the description from the skill config, hides the entry and subscribes to monster spawns;
 * Show and Disappear play the enter and exit animations. Each Tick reads a live number for the
 * combo type, taken from fight statistics or from a summoned monster's HP, and hands it to the
 * GUIFightMainSkillComboText, which animates toward it. IsSkillFinished lets the owner tell when
 * the skill, its summoned monsters and its sub-casters have all ended. Destroy must be called to
 * undo the subscription made in Init.
 */
using UnityEngine;
using System.Collections.Generic;
using Client;
using CALTAVIA.Unity;
using CALTAVIA.Fight;
using Unity = CALTAVIA.Unity;
using CALTAVIA.Game;
using System;
using Client.Character;
using Client.StageUnits;
using Metadata;

namespace CALTAVIA.Game
{
    public class GUIFightMainSkillComboItem : MonoBehaviour
    {
        public Animation animItem;
        public UIUnifiedIcon heroIcon;
        public GameObject[] goEffectIcons;
        public UISprite[] spEffectIcons;
        public GUIFightMainSkillComboText textNum;
        public GameObject goDestinyBG;

        private int                      skillId;
        private Client.Character.Hero    caster;
        /// <summary>
        /// Filled only by OnMonsterSpawn, with monsters raised by this skill for this caster, and
        /// cleared on each Init.
        /// </summary>
        private List<SummonedMonster>    summoneds = new List<SummonedMonster>();
        private List<SubCaster>          subcasters = new List<SubCaster>();
        private SkillComboType           comboType;
        /// <summary>
        /// Last number returned by GetTextValue. It is reused when the caster or its data is
        /// missing, and for Combo_Shield when no summoned monster has time left.
        /// </summary>
        private long                     lastValue;
        /// <summary>
        /// Baseline damage total for Combo_Attack_Up; zero means no baseline has been taken yet.
        /// </summary>
        private long                     startValue;

        private int                      iconRefreshFrame = 0;   // 图标切换会有marerial错误，临时解决方案，延迟一帧刷新一次材质球

        /// <summary>
        /// Returns true when there is no caster or the caster no longer has the skill, so a missing
        /// skill never keeps the entry from finishing.
        /// </summary>
        public bool IsSkillFinished
        {
            get
            {
                if(caster != null)
                {
                    Fight.Skill skill = caster.GetSkill(skillId);
                    if(skill != null)
                    {
                        return
                            !skill.IsEffecting &&                 // 主动释放技能完成
                            IsSummonedMonsterDead() &&       // 召唤怪物全部死亡
                            IsSubcasterAllDisappear();       // 子技全部消失
                    }
                }
                return true;
            }
        }

        public void Init(Hero caster, ConfSkill conf)
        {
            startValue = 0;
            lastValue = 0;
            this.caster = caster;
            this.skillId = conf.id;
            summoneds.Clear();

            UIWidget w = gameObject.GetComponent<UIWidget>();
            // Subscribed before the UI is filled, so spawns raised from this point on are caught.
            // Destroy holds the matching unsubscribe.
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, OnMonsterSpawn);
            if(w != null)
                w.alpha = 1.0f;
            // 根据conf显示连击描述
            for(int i = 0; i < goEffectIcons.Length; ++i)
            {
                goEffectIcons[i].SetActiveEx(false);
            }

            // Counts only the entries that produced a description. It indexes goEffectIcons and
            // spEffectIcons, so the shown icons stay packed from slot 0 whichever config entries
            // are skipped.
            int num = 0;
            for(int i = 0; i < conf.combo_show_infos.Length; ++i)
            {
                SkillComboInfo comboInfo = conf.combo_show_infos[i];
                Player player = caster.GetOwnerPlayer();
                if(player != null)
                {
                    bool is_destiny = player.IsHeroDestinyActive(caster);
                    goDestinyBG.SetActiveEx(is_destiny);
                    string comboDesc = HeroUtils.GetSkillComboDesc(caster.Data, conf, caster.Data.GetSkillLevelById(conf.id), comboInfo, is_destiny);
                    // Entries whose description is empty or exactly "0" get no icon.
                    if(!string.IsNullOrEmpty(comboDesc) && !comboDesc.Equals("0"))
                    {
                        string sprite = comboInfo.combo_effect_sprite;
                        goEffectIcons[num].SetActiveEx(true);
                        spEffectIcons[num].SetSpriteEx(sprite);
                        if(num == 0)    // 暂时只用第一个，来显示文字
                        {
                            comboType = comboInfo.combo_show_type;
                            // The current value is passed as the text's start value, so the label
                            // shows growth since Init: a heal statistic of 300 now and 800 later
                            // displays 500.
                            textNum.Init(comboDesc, GetTextValue(comboInfo.combo_show_type));
                        }
                        ++num;
                    }
                }
            }

            heroIcon.Params.OnlyMain = true;
            if(caster.TransformPresent != null)
                heroIcon.Show(caster.Data, caster.TransformPresent);
            else
                heroIcon.ShowEx(caster.Skin, caster.Data);

            // The entry stays hidden until Show is called.
            gameObject.SetActiveEx(false);
        }

        void Start()
        {
            // Arms the countdown used in Tick, so the icon is toggled off and on once, in the
            // fifth Tick after Start.
            iconRefreshFrame = 5;
        }

        public void Show()
        {
            gameObject.SetActiveEx(true);
            animItem.Play("a_ui_skill_combo_enter");
        }

        public void Disappear()
        {
            // Only plays the exit animation; the object is not deactivated here.
            animItem.Play("a_ui_skill_combo_exit");
        }

        public void Tick(float deltaTime)
        {
            // The value is read again on every tick. SetValue recomputes the animation speed only
            // when the value differs from its current target.
            long n = GetTextValue(comboType);
            textNum.SetValue(n);
            textNum.Tick(deltaTime);

            if(iconRefreshFrame > 0)
            {
                --iconRefreshFrame;
                if(iconRefreshFrame == 0)
                {
                    heroIcon.SetActiveEx(false);
                    heroIcon.SetActiveEx(true);
                }
            }
        }


        public void Destroy()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, OnMonsterSpawn);
        }

        private long GetTextValue(SkillComboType type)
        {
            // With no caster data, the previous value is returned and lastValue is left untouched.
            if(caster == null || caster.Data == null)
            {
                return lastValue;
            }

            SkillFightStatistic stat = Bean<FightStatisticMan>.Instance.GetSelfHeroSkillStatistic(skillId, caster.Data.uuid);
            long ret = 0;
            if(type == SkillComboType.Combo_Shield)
            {
                // 召唤怪物血量
                ret = lastValue;
                // Shows the HP of the first summoned monster only while it has time left;
                // otherwise the last shown value stays.
                if(summoneds.Count > 0 && summoneds[0].npc != null && summoneds[0].LeftTime > 0)
                {
                    ret = (long)summoneds[0].npc.GetCurrentHP(true);
                }
            }
            else if(type == SkillComboType.Combo_Attack_Up)
            {
                PlayerFightStatistic pStat = Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic();
                // 整个主动技过程中伤害的累计
                var now = pStat.GetHeroStatistic(caster.Data.uuid, FightStatisticsType.Damage);
                // The first reading taken while startValue is zero becomes the baseline: readings
                // of 5000 and then 7200 give 0 and then 2200.
                if(startValue == 0)
                    startValue = now;
                ret = now - startValue;
            }   // 治疗增加 & 伤害增加 & 镜像伤害 
            else if(stat != null)
            {
                // The remaining types read the per-skill statistic. When that statistic is null,
                // or the type matches no case, ret stays 0.
                switch(type)
                {
                case SkillComboType.Combo_Heal:              // 治疗增加
                case SkillComboType.Combo_Mirror_Heal:       // 镜像治疗
                    ret = stat.GetStatistic(FightStatisticsType.Heal, false);
                    break;
                case SkillComboType.Combo_Mirror_Attack:      // 镜像伤害
                case SkillComboType.Combo_Summon_Stone_Attack:// 召唤石造成伤害增加
                case SkillComboType.Combo_Damage:             // 伤害增加
                    ret = stat.GetStatistic(FightStatisticsType.Damage, false);
                    break;
                }
            }
            // Stored so the fallbacks above can repeat it on the next call.
            lastValue = ret;
            return ret;
        }

        void OnMonsterSpawn(StageEvent e)
        {
            MonsterSpawnEvent ms = e as MonsterSpawnEvent;
            if(ms != null)
            {
                // 防止额外召唤出来的怪物，加到summoned列表里
                SummonedMonster m = ms.monster as SummonedMonster;
                // Accepts only summoned monsters raised by this skill whose master resolves to
                // this entry's hero.
                if(m != null && m.SummonedSkillId == skillId && caster == Singleton<HeroManager>.Instance.GetHero(m.MasterID))
                {
                    summoneds.Add(m);
                }
            }
        }

        /// <summary>
        /// 召唤技能只考虑在子弹攻击完成后，召唤出来的物体是否已经死亡，或已经切换到下一技能了
        /// </summary>
        /// <returns></returns>
        private bool IsSummonedMonsterDead()
        {
            // No summons counts as all dead, so skills that summon nothing are not held up.
            if(summoneds.Count == 0)
                return true;
            for(int i = 0; i < summoneds.Count; ++i)
            {
                // A monster counts as gone once its remaining time is at most 0.000001.
                if(summoneds[i].LeftTime > 0.000001f)
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsSubcasterAllDisappear()
        {
            // Scans the global sub-caster list and matches on skill ID alone, not on the owning
            // hero.
            List<SubCaster> casters = SubCasterManager.Instance.Casters;
            for(int i = 0; i < casters.Count; ++i)
            {
                SubCaster caster = casters[i];
                if(caster != null && caster.Skill.ID == skillId && !caster.IsDisapper())
                {
                    return false;
                }
            }
            return true;
        }
    }
}
