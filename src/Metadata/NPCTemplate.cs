/*
 * Holds shared NPC configuration and finds an NPC's presentation and AI data through related
 * templates. For a MonsterTemplate, both come through its logicId from a MonsterLogicTemplate's
 * presentId and aiInfo. A TalkingNPCTemplate supplies its own presentId and aiInfo. Present caches
 * what it finds, while AIInfo looks the data up again on every read. PresentId turns a missing
 * presentation into 0, and BuildNpcPresentToNPCId uses that to leave such templates out of its map
 * from presentation id to NPC id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using CALTAVIA;


namespace Metadata
{
    /// <summary>
    /// NPCTemplate.AIInfo hands out the instance held by the logic or talking template, not a copy,
    /// so a change made through it reaches that template.
    /// </summary>
    [Serializable]
    public class NPCAIInfo
    {
        public float aiOnTimerTime;
        [RefID(dict = typeof(AITemplate))]
        public int aiChangeAIStrategyAIID;
        [Optional]
        public float[] aiCustomFloat;
        public float aiSearchShadowUnitProb;

        [RefID(dict = typeof(AITemplate))]
        public int AI = 0;
    }

    [Serializable]
    public class NPCTemplate: Template, IDisplayInfoTemplate
    {
        [Optional]
        [Locale("monster_{id}_name")]
        public string name;

        [Optional]
        [Locale("monster_{id}_desc")]
        public string description;

        public int level;

        public MonsterType monsterType = MonsterType.Monster;

        /// <summary>
        /// 否只在铸剑台显示
        /// </summary>
        public bool onlyCastScene;

        public bool collideWithHero;

        public bool showName;

        /// <summary>
        /// 怪物属性
        /// </summary>
        [CALTAVIA.RefID(dict = typeof(CALTAVIA.ConfMonsterAttribute))]
        public int monster_attribute_id;

        /// <summary>
        /// 怪物盘面属性配置
        /// </summary>
        [CALTAVIA.RefID(dict = typeof(CALTAVIA.ConfMonsterAttributeRatio))]
        public int monster_attribute_ratio_id;

        /// <summary>
        /// alive阵营
        /// </summary>
        public int camp = 2;

        /// <summary>
        /// 警戒半径
        /// </summary>
        public float viewFieldRadius = 3;

        /// <summary>
        /// 战斗状态下怪物警戒半径
        /// </summary>
        public float viewFieldRadiusInFight = 5;

        /// <summary>
        /// 视野扇形角度
        /// </summary>
        public float viewFieldDegree = 1;

        /// <summary>
        /// 怪物分享视野的半径
        /// </summary>
        public float viewShareRadius = 3;

        /// <summary>
        /// 主鼠标点击选到的怪物是否是高亮
        /// </summary>
        public bool selectable = true;

        public bool showDamage = false;

        /// <summary>
        /// 最大追击距离
        /// </summary>
        public float chaseFieldRadius = 10;

        /// <summary>
        /// 此怪物是否使用模板怪物(办伪装怪)的等级
        /// </summary>
        public bool use_template_level;

        /// <summary>
        /// Caches the result of Present; only a non-null lookup result is kept.
        /// </summary>
        private NPCPresentTemplate present = null;
        public NPCPresentTemplate Present
        {
            get
            {
                // A null result is not cached, so a lookup that finds nothing is repeated on the
                // next read.
                if(present == null)
                {
                    // Monsters go through logicId to the logic template's presentId, while talking
                    // NPCs use their own presentId. Any other NPCTemplate subclass gets null.
                    if(this is MonsterTemplate)
                    {
                        MonsterTemplate mt = this as MonsterTemplate;
                        MonsterLogicTemplate logic = Config.Get<MonsterLogicTemplate>(mt.logicId, true);
                        if (logic != null)
                            present = Config.Get<NPCPresentTemplate>(logic.presentId, true);
                    }else if(this is TalkingNPCTemplate)
                    {
                        TalkingNPCTemplate mt = this as TalkingNPCTemplate;
                        present = Config.Get<NPCPresentTemplate>(mt.presentId, true);
                    }
                }

                return present;
            }
        }

        /// <summary>
        /// 自适应等级差
        /// </summary>
        [Optional]
        public int adaptive_level_difference;

        /// <summary>
        /// 自适应战力差
        /// </summary>
        [Optional]
        public float adaptive_fight_power_difference;



        /// <summary>
        /// Nothing here is cached, so each read repeats the logic-template lookup for a monster.
        /// </summary>
        public NPCAIInfo AIInfo
        {
            get
            {
                if(this is MonsterTemplate)
                {
                    MonsterTemplate mt = this as MonsterTemplate;
                    MonsterLogicTemplate logic = Config.Get<MonsterLogicTemplate>(mt.logicId, true);
                    if (logic != null)
                        return logic.aiInfo;
                }
                // Also reached when a monster's logicId resolves to nothing; for a template that
                // is not a TalkingNPCTemplate, the result is null.
                TalkingNPCTemplate tt = this as TalkingNPCTemplate;
                return tt != null ? tt.aiInfo : null;
            }
        }

        /// <summary>
        /// Returns 0 when Present is null, so 0 stands for "no presentation" in
        /// BuildNpcPresentToNPCId.
        /// </summary>
        public int PresentId
        {
            get
            {
                if(this.Present != null)
                {
                    return this.Present.id;
                }
                return 0;
            }
        }

        public string GetDisplayInfo()
        {
            // The name is used as the locale key; when no entry exists, the raw name is shown.
            if (Locale.Has(name))
                return Locale.L(name);
            else
                return name;
        }

        //表现id反查怪物或者称呼
        public static Dictionary<int, int> BuildNpcPresentToNPCId()
        {
            Dictionary<int, int> npcPresentIDToNPCID = new Dictionary<int, int>();
			var monsterPresent = Config.ReadFullDict<NPCTemplate>();
            foreach (int key in monsterPresent.Keys)
            {
                // Leaves out templates without a presentation and every affix variant, so only
                // ordinary templates can represent a presentation id.
                if(monsterPresent[key].PresentId == 0 || monsterPresent[key] is AffixMonsterTemplate)
                {
                    continue;
                }
                else if (npcPresentIDToNPCID.ContainsKey(monsterPresent[key].PresentId))
                    continue;

                npcPresentIDToNPCID[monsterPresent[key].PresentId] = key;
            }

            return npcPresentIDToNPCID;
        }
    }
}
