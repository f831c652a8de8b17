/*
 * Shows a combo panel for the host player's equipped eidolon skill, driven by cast, monster-spawn
 * and damage stage events. When the host player's hero casts that skill, the panel opens, counts
 * up the damage dealt since then, and hides once the skill's effects have ended. OnSpawnEidolon
 * records a monster summoned by that skill and OnCastEidolonSkill marks when that monster casts;
 * IsFinished reads both to decide when Tick moves from Playing to Showing, then to End after the
 * exit clip's length. In coop battles the number comes from damage summed in OnDamage; otherwise
 * it comes from fight statistics minus a baseline taken in Show.
 */
using Client;
using CALTAVIA.Fight;
using UnityEngine;
using Unique;
using Client.Character;
using Client.StageUnits;
using Metadata;
using System.Collections.Generic;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
    public class GUIFightMainEidolonCombo : MonoBehaviour
    {
        public UIUnifiedIcon icon;
        public UILabel lbName;
        public GUINumberLabel numberLabel;
        public Animation anim;
        public GameObject eidolon_root;

        /// <summary>
        /// States move WaitForCast to Playing (set by Show), Playing to Showing (set by Tick when
        /// IsFinished is true), and Showing to End (set by Hide); Init resets to WaitForCast, and
        /// Show does not check the state, so a later Show restarts at Playing from any state.
        /// </summary>
        enum Step
        {
            WaitForCast,
            Playing,		// 播放中
            Showing,		// 显示结果中
            End,			// 完成，可隐藏
        }

        /// <summary>
        /// Timer for the Showing phase: Tick redefines its limit to the exit clip length or the
        /// configured default, and Hide runs once Increase returns true.
        /// </summary>
        Counter disappear = new Counter(0);

        /// <summary>
        /// Limit of 3 for the wait in IsFinished when the eidolon has cast but the statistics have
        /// no first skill id yet; Show resets it so each combo gets a fresh wait.
        /// </summary>
        Counter errorWaitTime = new Counter(3);

        /// <summary>
        /// Damage baseline read in Show; Tick subtracts it so the label counts only damage since
        /// this combo began, e.g. a baseline of 1200 and a current total of 1950 show 750.
        /// </summary>
        long damage;

        Step step = Step.WaitForCast;

        /// <summary>
        /// Host skill captured by OnCastEidolonSkill; IsFinished watches its IsEffecting flag and
        /// its sub-casters when no summoned monster was recorded.
        /// </summary>
        Skill summonedSkill;

		/// <summary>
		/// Monster summoned by the host's eidolon skill, set by OnSpawnEidolon; Show clears it, so
		/// only a monster whose spawn event arrives after the cast event is tracked.
		/// </summary>
		Client.StageUnits.Monster eidolon;

		/// <summary>
		/// Set when the recorded monster's npc casts; until then IsFinished keeps returning false
		/// on the monster path.
		/// </summary>
		bool eidolonHasCastSkill;

        //--coop
        long coop_damage;

        /**
         * 仅窗口创建时，需要调用一次
         */
        public void Init()
        {
            // The three handlers stay subscribed for the window's life; Destroy removes the same
            // three.
            StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.CastSkill, OnCastEidolonSkill);
			StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.MonsterSpawn, OnSpawnEidolon);
			StageEventManager.Instance.SubscribeEvent(Metadata.StageEventType.Damage, OnDamage);
            this.SetActiveEx(false);
            disappear.Exceed();
            step = Step.WaitForCast;
        }

         /// <summary>
         /// Resolves the hero behind a damage event. A negative CasterID is a negated hero id; a
         /// non-negative one is looked up as a stage unit, which is either a hero unit or a
         /// summoned monster whose MasterID names a hero. isMySkill compares the skill id (for a
         /// summon, the skill that summoned it) with the owner's equipped eidolon skill.
         /// </summary>
         void OnDamage(StageEvent e)
        {
            // Outside coop, Tick reads damage from fight statistics instead, so nothing is
            // collected here.
            if (!StageManager.Instance.IsCoopBattle())
                return;
            var damageEventData = e as DamageEvent;
            if (damageEventData == null) return;
            var damageInfo = damageEventData.damage;

            bool isMySkill = false;
            Hero hero = null;
            Player player = null;
            // E.g. a CasterID of -7 looks up hero 7 directly.
            if(damageInfo.CasterID < 0)
            {
                hero = HeroManager.Instance.GetHero(-damageInfo.CasterID);
                if(hero != null)
                {
                    player = hero.GetOwnerPlayer();
                    if(player != null)
                        isMySkill = damageInfo.SkillID == player.GetEquipedEidolonSkillId();
                }
            }
            else
            {
                var stageUnit = Unique.StageUnits.StageUnitManager.Instance.GetStageUnitByCharacterID(damageInfo.CasterID);
                if (stageUnit != null)
                {
                    if (stageUnit.type == Unique.StageUnits.UnitType.UnitTypeHero)
                    {
                        var heroUnit = stageUnit as HeroUnit;
                        if (heroUnit != null)
                            hero = heroUnit.hero;
                        if (hero!=null)
                            player = hero.GetOwnerPlayer();
                        if (player!=null)
                            isMySkill = damageInfo.SkillID == player.GetEquipedEidolonSkillId();
                    }
                    else if (stageUnit.type == Unique.StageUnits.UnitType.UnitTypeMonster)
                    {
                        var monsterUnit = stageUnit as SummonedMonster;
                        if(monsterUnit != null)
                        {
                            // MasterID may be stored negated or plain; both map to the same hero,
                            // e.g. -4 and 4 both look up hero 4.
                            hero = monsterUnit.MasterID < 0 ? HeroManager.Instance.GetHero(-monsterUnit.MasterID) : HeroManager.Instance.GetHero(monsterUnit.MasterID);
                            if (hero != null)
                            {
                                player = hero.GetOwnerPlayer();
                                // The player here is checked for null, as in the other branches.
                                if (player != null)
                                    isMySkill = monsterUnit.SummonedSkillId == player.GetEquipedEidolonSkillId();
                            }
                        }
                    }
                }
            }

            // Damage is dropped when the resolved hero fails IsHostPlayerHero; otherwise it is
            // added only when the skill matched.
            if(hero!=null)
            {
                if (!hero.IsHostPlayerHero())
                {
                    return;
                }
                if(isMySkill)
                {
                    coop_damage += damageInfo.EffectiveDamage;
                }
            }
        }

		/// <summary>
		/// Must be called every frame. In Playing it pushes the running total to the number label
		/// and, once IsFinished is true, starts the exit clip and switches to Showing; in Showing
		/// it waits out the disappear timer, then hides.
		/// </summary>
		public void Tick(float deltaTime)
		{
			if (step == Step.Playing)
			{
                if(StageManager.Instance.IsCoopBattle())
                {
                    numberLabel.SetNext(coop_damage);
                    
                }
                else
                {
                    PlayerFightStatistic data = Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic();
                    EidolonFightStatistic es = data.eidolonFightStatistics;
                    if (es != null)
                    {
                        // Shows damage since Show, e.g. a total of 5000 minus a baseline of 3000
                        // gives 2000; with no eidolon statistics the label keeps its last value.
                        numberLabel.SetNext(es.GetEidolonSkillAndFirstSkillDamage() - damage);
                    }
                }

				// 是否完成
				if (IsFinished())
				{
					// 播放离开动画
					AnimationState st = anim["a_ui_eidolon_combo_exit"];
					// Ties the hide delay to the exit clip length so the panel hides after the
					// clip ends; without the clip, the configured default time is used.
					if (st != null)
						disappear.Redefine(st.length);
					else
						disappear.Redefine(Config.fight.ui.eidolonComboDefaultTime);

					anim.Play("a_ui_eidolon_combo_exit");

					step = Step.Showing;

					LogMan.Info("Eidolon combo finished!");
				}
			}
			else if (step == Step.Showing)
			{
				// 完成状态
				if (disappear.Increase(deltaTime))
				{
					LogMan.Info("Eidolon combo Hide!");

					// 隐藏！
					Hide();
				}
			}
		}
			

        public void Destroy()
        {
            StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.CastSkill, OnCastEidolonSkill);
			StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.MonsterSpawn, OnSpawnEidolon);
			StageEventManager.Instance.UnsubscribeEvent(Metadata.StageEventType.Damage, OnDamage);
        }

        /// <summary>
        /// A cast by the recorded monster only sets eidolonHasCastSkill. Any other cast opens the
        /// panel only when its hero belongs to the host player and the skill is the equipped
        /// eidolon skill; a repeat match while Playing restarts the combo through Show.
        /// </summary>
        void OnCastEidolonSkill(StageEvent e)
        {
            Fight.CastSkillEvent data = e as Fight.CastSkillEvent;
            if(data != null)
            {
				// 是否为召唤的怪物
				if (eidolon != null && eidolon.npc != null)
				{
					// Matching npc ID against CasterID tells a monster cast apart from a hero
					// cast, and it is checked before the hero lookup.
					if (eidolon.npc.ID == data.CasterID)
					{
						// 召唤怪物释放技能
						OnEidolonCastSkill();

						return;
					}
				}

				Hero hero = null;
                if(data.CasterID < 0 )
                    // the main hero
                    hero = HeroManager.Instance.GetHero(-data.CasterID);
                else
                    // partner
                    hero = HeroManager.Instance.GetHero(data.CasterID);

                if (hero == null) return;

                Player player = hero.GetOwnerPlayer();
                // 只要主角,并且是圣灵技能
                if (player != PlayerManager.Instance.GetHostPlayer() || data.Skill == null) return;

                // 只要第一个技能对应的圣灵技能
                if (data.Skill.ID != player.GetEquipedEidolonSkillId()) return;

                summonedSkill = data.Skill;

                Show();
            }
        }

		/// <summary>
		/// Records a summoned monster as the eidolon only when the equipped eidolon skill summoned
		/// it and its master hero belongs to the host player; other spawns are ignored.
		/// </summary>
		void OnSpawnEidolon(StageEvent e)
		{
			HostPlayer player = PlayerManager.Instance.GetHostPlayer();
			if (player == null) return;

			MonsterSpawnEvent data = e as MonsterSpawnEvent;
			if (data != null)
			{
				// 是否为召唤的怪物
				if (data.monster is SummonedMonster)
				{
					Hero hero = null;
					SummonedMonster monster = data.monster as SummonedMonster;

					// 英雄还是召唤怪物
					if (monster.MasterID < 0)
						hero = HeroManager.Instance.GetHero(-monster.MasterID);
					else
						hero = HeroManager.Instance.GetHero(monster.MasterID);

					if (hero == null) return;

					Player owner = hero.GetOwnerPlayer();

					// 是否为主玩家的，并且为
					if ((monster.SummonedSkillId == player.GetEquipedEidolonSkillId()) &&
						owner == player)
					{
						// 召唤怪物
						eidolon = monster;
					}
				}
			}
		}

        /// <summary>
        /// Does nothing without a host player or without the eidolon config behind
        /// player.EidolonID. Otherwise it fills the icon and name, restarts the label at 0, plays
        /// the enter clip, clears monster tracking, resets errorWaitTime, takes the damage
        /// baseline, zeroes the coop sum and hides the exclusive UI.
        /// </summary>
        void Show()
        {
            HostPlayer player = PlayerManager.Instance.GetHostPlayer();
            if (player == null) return;

            ConfEidolonSkillSet confSet = Config.Get<ConfEidolonSkillSet>(player.EidolonID);
            if(confSet != null)
            {
                ConfEidolon eidolon = Config.Get<ConfEidolon>(confSet.eidolon_id);
                if(eidolon != null)
                {
                    // 显示详细信息
                    icon.Params.OnlyMain = true;
                    icon.Show(eidolon);
                    lbName.SetLocalTextEx(eidolon.name);
                    numberLabel.Init(0, 0.3f, "{0:F0}", UILableNumberAnimType.Duration_Increase);
                    this.SetActiveEx(true);
                    anim.Play("a_ui_eidolon_combo_enter");
                    disappear.Exceed();

					this.eidolon = null;
					eidolonHasCastSkill = false;

					errorWaitTime.Reset();
                    step = Step.Playing;

                    // The baseline is taken here so that Tick shows only damage dealt after this
                    // cast.
                    PlayerFightStatistic data = Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic();
                    EidolonFightStatistic es = data.eidolonFightStatistics;
                    if (es != null)
                    {
                        damage = es.GetEidolonSkillAndFirstSkillDamage();
                    }
                    else
                    {
                        damage = 0;
                    }
                    coop_damage = 0;
                    HideExclusive(true);
                }
            }
        }

        /// <summary>
        /// Restores what HideExclusive hid and sets End; Tick then does nothing until the next
        /// Show.
        /// </summary>
        void Hide()
        {
            this.SetActiveEx(false);
            HideExclusive(false);
            step = Step.End;
        }

        /// <summary>
        /// Without a recorded monster, returns true when summonedSkill is null, or when it is not
        /// effecting and the sub-caster scan left wait true. With a monster, returns true if its
        /// npc is gone, false until that npc has cast, true once errorWaitTime runs out while
        /// statistics lack a first skill id, and true if that skill is missing on the npc.
        /// Otherwise it applies the same effecting and scan test to that skill.
        /// </summary>
        bool IsFinished()
        {
			HostPlayer player = PlayerManager.Instance.GetHostPlayer();

			bool wait = true;

			List<SubCaster> casters = SubCasterManager.Instance.Casters;

			// 召唤怪物
			if (eidolon == null)
			{
				// 范围技能，需要等待技能效果完成
				for (int i = 0; i < casters.Count; i++)
				{
					SubCaster caster = casters[i];
					if (caster != null && caster.Skill.ID == summonedSkill.ID)
					{
						if (!caster.IsDisapper())
						{
							wait = false;
							break;
						}
					}
				}

                return (summonedSkill == null || (!summonedSkill.IsEffecting) && wait);
            }
			else
			{
				// 还没有判定正确，开始技能
				NPC npc = eidolon.npc;
				if (npc == null)
					// boss已经消亡
					return true;

				// 正确判定释放的技能
				if (!eidolonHasCastSkill)
					return false;

				PlayerFightStatistic data = Bean<FightStatisticMan>.Instance.GetSelfPlayerStatistic();
				EidolonFightStatistic es = data.eidolonFightStatistics;
				if (es == null || es.GetFirstSkillId() == 0)
				{
					// Counts with Time.deltaTime rather than the deltaTime given to Tick, and
					// returns true once the counter's limit of 3 is reached.
					return errorWaitTime.Increase(Time.deltaTime);
				}

				Skill skill = npc.GetSkill(es.GetFirstSkillId());
				if (skill == null)
					// 肯定有错误，跳过
					return true;

				for (int i = 0; i < casters.Count; i++)
				{
					SubCaster caster = casters[i];
					if (caster != null && caster.Skill.ID == skill.ID)
					{
						if (!caster.IsDisapper())
						{
							wait = false;
							break;
						}
					}
				}

				return (!skill.IsEffecting) && wait;
			}
        }

		void OnEidolonCastSkill()
		{
			eidolonHasCastSkill = true;
		}

        /// <summary>
        /// true hides eidolon_root and the public simple chat window if it is active; false shows
        /// both again, so Show and Hide call it as a pair.
        /// </summary>
        void HideExclusive(bool isShow)
        {
            if(isShow)
            {
                eidolon_root.SetActiveEx(false);
                //隐藏对话框
                GUIWindow window = Bean<UIMan>.Instance.GetWindow(WindowID.WinChatPublicSimple);
                if (window != null && window.gameObject.activeInHierarchy)
                {
                    window.gameObject.SetActiveEx(false);
                }

            }else
            {
                eidolon_root.SetActiveEx(true);
                //显示对话框
                GUIWindow window = Bean<UIMan>.Instance.GetWindow(WindowID.WinChatPublicSimple);
                if (window != null && !window.gameObject.activeInHierarchy)
                {
                    window.gameObject.SetActiveEx(true);
                }
            }
        }
    }
}
