/*
 * Keeps the team's fight power: attribute-change messages are queued, processed at once, applied
 * to the heroes they target, and the total is then recomputed from the heroes in the troop slots.
 * Public Post and Refresh methods and the login, debug-command, logout, fashion-equip and
 * captain-unlock handlers either build messages or set per-hero skill attribute factors.
 * ProcessAttributeChangeMessages drains the queue, records touched heroes in dirtyHeroList and
 * touched troop positions in a bit mask, digests those heroes and, when a troop position changed,
 * calls UpdateFightPower. That call raises the static FightPowerChange event and may commit a new
 * historical maximum to the server, unless a bulk rebuild has suppressed this. Nested types
 * provide pooled skill-condition checks against a shared troop snapshot, a watcher for the captain
 * module unlock, and a grader that maps fight power to a color.
 */
using JetBrains.Annotations;
using LuaInterface;
using System;
using System.Collections.Generic;



namespace CALTAVIA
{
    /// <summary>
    /// Other code reaches this manager through Bean&lt;FightPowerMan&gt;.Instance, the same way it
    /// reaches HeroMan, EquipmentMan and the other managers used below; all the state listed under
    /// Members lives on that instance.
    /// </summary>
    public class FightPowerMan : Bean<FightPowerMan>
    {
        #region Public APIs

        const int MaxMessageBatchCount = 20;
        
        /// <summary>
        /// Lua class name passed to every CallStaticLuaFunc hook in this class, so Lua code can add
        /// its own messages or factors at fixed points of the rebuild and deck-change sequences.
        /// </summary>
        const string LuaExtendedClazz = "FF.FightPowerMan";

        /// <summary>
        /// Allocates the reusable working collections once; they are cleared and refilled on every
        /// pass rather than reallocated. affectedAttributes is built with a dedicated comparer for
        /// AttributeType keys.
        /// </summary>
        public FightPowerMan()
            : base()
        {
            this.messageQ = new Queue<AttributeMessage>();
            this.affectedHeroList = new List<DataHero>();
            this.troopChangeList = new List<DeckChange>();
            this.assistsChangelist = new List<DeckChange>();

            this.dirtyHeroList = new Queue<DataHero>();
            this.affectedAttributes = new Dictionary<AttributeType, double>(Singleton<AttributeTypeEqualityComparer>.Instance);
        }

        /// <summary>
        /// Both lengths are read from config on each access; they bound every troop and assist slot
        /// loop here, and TroopLength also sets the width of the change bit mask in
        /// MarkAllPositions.
        /// </summary>
        public static int TroopLength { get { return Config.heroconst.hero_count_per_troop; } }
        public static int AssistsLength { get { return Config.heroconst.hero_assist_count_per_troop;} }

        /// <summary>
        /// Flushes any pending messages before answering, so readers never see a total that lags
        /// behind posted messages.
        /// </summary>
        public long FightPower
        {
            get
            {
                this.ProcessAttributeChangeMessages();

                return this.fightPower;
            }
        }

        /// <summary>
        /// Hooks the events that trigger full rebuilds (login, debug command), the reset on logout,
        /// and the fashion refresh; until login happens no messages are built by these handlers.
        /// </summary>
        public override void OnInit()
        {
            base.OnInit();

            var userMan = Bean<UserMan>.Instance;
            userMan.OnRoleLoginSuccess += this.OnRoleLoginSuccess;
            userMan.OnDebugCommandSuccessOver += this.OnDebugCommandSuccessOver;
            userMan.OnUserLogout += this.OnUserLogout;

            var heroFashionMan = Bean<HeroFashionMan>.Instance;
            heroFashionMan.OnEquipDone += this.OnHeroFashionEquipDone;
        }

        /// <summary>
        /// Delegates to the nested FightPowerGrader, which picks a color from the configured grade
        /// thresholds.
        /// </summary>
        public FFColor Dye(long fightPower)
        {
            return Singleton<FightPowerGrader>.Instance.Grade(fightPower);
        }

        /// <summary>
        /// Stores the server's value for a one-shot comparison; CheckAgainstServerValue runs it
        /// after the next login or debug-command rebuild and then clears the flag.
        /// </summary>
        public void CheckFightPower(long fightpower)
        {
            this.serverFightPower = fightpower;
            this.shouldCompareAgainstServer = true;
        }

        /// <summary>
        /// Enqueues and then drains the whole queue synchronously, so after this call the message
        /// has been applied and recycled; callers must not keep using a message they posted.
        /// </summary>
        public void PostAttributeMessage(AttributeMessage message)
        {
            this.messageQ.Enqueue(message);
            //暂时不用异步
            this.ProcessAttributeChangeMessages();
        }

        /// <summary>
        /// Suit skill ratios depend on the items in the slot, so after reposting the item messages
        /// the wearable suit factors are recomputed for the same slot; the Treasure and Gem
        /// variants below follow the same pattern.
        /// </summary>
        public void RefreshEqupmentsAt(int troopIndex)
        {
            this.PostEquipmentAttributeMessages(troopIndex);
            this.PostWearablesSkillAttributeFactors(troopIndex);
        }

        public void RefreshTreasuresAt(int troopIndex)
        {
            this.PostTreasureAttributeMessages(troopIndex);
            this.PostWearablesSkillAttributeFactors(troopIndex);
        }

        public void RefreshGemsAt(int troopIndex)
        {
            this.PostGemAttributeMessages(troopIndex);
            this.PostWearablesSkillAttributeFactors(troopIndex);
        }

        /// <summary>
        /// Recomputes the hero's skill fight power; an assist hero also changes troop heroes
        /// through assist resonance, so the resonance message is reposted before the total is
        /// recomputed.
        /// </summary>
        public void PostSkillLevelMessage(DataHero hero)
        {
            if (hero == null) return;

            hero.UpdateSkillFightPower();

            if (Bean<HeroMan>.Instance.IsInAssists(hero))
            {
                this.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
            }

            this.UpdateFightPower();
        }

        /// <summary>
        /// Overwrites the hero's EQUIPMENT_SUIT and ORNAMENT_SUIT factors with the current suit
        /// ratio sums for this slot; an empty slot returns early and leaves everything untouched.
        /// </summary>
        public void PostWearablesSkillAttributeFactors(int troopIndex)
        {
            var hero = Bean<HeroMan>.Instance.GetTroopHero(troopIndex);
            if (hero == null) return;

            // equipment
            var equipmentSuitSkillRatio = Bean<EquipmentMan>.Instance.GetPassiveSkillRatioSumOfAHeroByTroopIndex(troopIndex);

            // gem
            var gemSkillRatio = Bean<ItemGemMan>.Instance.GetPassiveSkillRationSumOfGemSuitByTroopIndex(troopIndex, SelfTroopDataProvider.Default);

            // Factors are keyed by the BattleSkillType cast to long, so setting a key again
            // replaces the earlier value instead of adding to it.
            hero.SetSkillAttributeFactor((long)BattleSkillType.EQUIPMENT_SUIT, equipmentSuitSkillRatio);
            hero.SetSkillAttributeFactor((long)BattleSkillType.ORNAMENT_SUIT, gemSkillRatio);

            this.UpdateFightPower();
        }

        /// <summary>
        /// Takes a fresh troop snapshot, sums the captain's active skill factors against it and
        /// stores the sum under SOLDIER_SKILL on the hero with the captain's config id; returns
        /// without changes if no such hero exists.
        /// </summary>
        public void PostCaptainSkillAttributeFactor(DataCaptain captain)
        {
            var factor = 0d;
            var troopStatus = TroopStatus.Sample();
            var hero = Bean<HeroMan>.Instance.GetHeroByCfgId(captain.CaptainId);

            if (hero == null) return;

            factor = this.SumCaptainSkillAttributeFactors(captain, troopStatus);
            hero.SetSkillAttributeFactor((long)BattleSkillType.SOLDIER_SKILL, factor);

            // An assist hero's factors reach the troop through resonance, so the resonance message
            // must be reposted for the change to show in the total.
            if (Bean<HeroMan>.Instance.IsInAssists(hero))
            {
                this.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
            }

            this.UpdateFightPower();
        }
        
        /// <summary>
        /// Sums the main hero's captain skills that are unlocked by its star count and stores the
        /// result under HERO_SKILL. If the hero, its config or its skill list is missing, or no
        /// skill qualifies, the method returns early and the stored HERO_SKILL factor is left as it
        /// was.
        /// </summary>
        public void PostMainHeroCaptainSkillAttributeFactors()
        {
            var skillCount = 0;
            var factor = 0d;
            DataHero main = null;
            TempList<int> validSkills = null;
            TroopStatus troopStatus = null;
            ConfHero conf = null;
            ConfHero.CaptainSkill[] skills = null;

            main = Bean<HeroMan>.Instance.GetMain();
            if (main == null) return;

            conf = main.Conf;
            if (conf == null) return;

            skills = conf.captain_skills;
            if (skills == null || skills.Length == 0) return;

            #region Collecting what skill should be take into action

            // A skill counts once Star reaches its unlockGrade: with Star 3 and unlock grades 1, 3
            // and 5, the first two skill ids are collected.
            skillCount = main.Star;
            validSkills = TempList<int>.Alloc();

            foreach (var skill in skills)
            {
                if (skill == null) continue;
                if (skillCount < skill.unlockGrade) continue;
                validSkills.Add(skill.id);
            }

            // Nothing qualified, so the pooled list is returned here because the normal path that
            // disposes it is skipped.
            if (!(validSkills.Count > 0))
            {
                validSkills.Dispose();
                return;
            }

            #endregion

            troopStatus = TroopStatus.Sample();
            factor = this.SumSkillAttributeFactors(validSkills, troopStatus);

            // The sum came from the skills that are currently unlocked and satisfied by the troop
            // snapshot taken just above.
            main.SetSkillAttributeFactor((long)BattleSkillType.HERO_SKILL, factor);

            validSkills.Dispose();

            this.UpdateFightPower();
        }

        /// <summary>
        /// Looks up the ratio config for the active eidolon's current couple skill and writes it to
        /// every occupied troop slot. With no active eidolon or skill the id stays 0; if no ratio
        /// config is found the factor stays 0, and that 0 is written, replacing any earlier value.
        /// </summary>
        public void PostEidolonCoupleSkill()
        {
            var skillId = 0;
            var troopCount = 0;
            var factor = 0d;
            DataHero hero = null;
            DataEidolon activeEidolon = null;
            DataEidolonCoupleSkill activeSkill = null;
            ConfSkillFightPowerRatio ratioConf = null;

            activeEidolon = Bean<EidolonMan>.Instance.ActiveEidolon;
            if (activeEidolon != null)
            {
                activeSkill = activeEidolon.CurrentCoupleSkill;
            }

            if (activeSkill != null)
            {
                skillId = activeSkill.SkillId;
            }

            // The second argument is false here, unlike the other Config.Get calls in this class;
            // a null result is handled by keeping the factor at 0.
            ratioConf = Config.Get<ConfSkillFightPowerRatio>(skillId, false);
            if (ratioConf != null)
            {
                factor = ratioConf.ratio;
            }

            troopCount = TroopLength;

            // 覆盖式地为同阵容杀将赋值新的战斗力系数，由于此类原因引起的战力变更需要发起战力刷新请求
            for (int troopPosition = 0; troopPosition < troopCount; troopPosition++)
            {
                hero = Bean<HeroMan>.Instance.GetTroopHero(troopPosition);
                if (hero == null) continue;

                // Only troop heroes receive this factor; assist heroes are not touched by this
                // loop.
                hero.SetSkillAttributeFactor((long)BattleSkillType.EIDOLON_RELATION_SKILL, factor);
            }

            this.UpdateFightPower();
        }
        
        /// <summary>
        /// Reposts the skill message for whichever deck list holds the hero (troop is checked
        /// first), resets its intrinsic factor, reposts its basic attributes and finishes through
        /// PostSkillLevelMessage, which recomputes the total.
        /// </summary>
        public void PostHeroAugiteChanged(DataHero hero)
        {
            if (hero == null) return;

            if (Bean<HeroMan>.Instance.IsInTroop(hero))
            {
                this.PostAttributeMessage(TroopSkillAttributeMessage.New(hero));
            }
            else if (Bean<HeroMan>.Instance.IsInAssists(hero))
            {
                this.PostAttributeMessage(AssistSkillAttributeMessage.New(hero));
            }

            // Done before the basic attribute message and the skill fight power update, so both
            // see the new intrinsic factor.
            hero.SetIntrinsicSkillAttributeFactor();

            this.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
            this.PostSkillLevelMessage(hero);
        }

        /// <summary>
        /// Always stores the factor; the total is recomputed only when the hero is in the troop or
        /// the assists, since heroes outside the deck do not contribute to it.
        /// </summary>
        public void SetHeroSkillAttibuteFactor(DataHero hero, long identifier, double factor)
        {
            if (hero == null) return;

            hero.SetSkillAttributeFactor(identifier, factor);

            bool factorChanged = false;

            if (Bean<HeroMan>.Instance.IsInAssists(hero))
            {
                factorChanged = true;
                this.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
            }

            // Short-circuit keeps the assist result; for an assist hero the troop check is
            // skipped.
            factorChanged = factorChanged || Bean<HeroMan>.Instance.IsInTroop(hero);
            if (factorChanged)
            {
                this.UpdateFightPower();
            }
        }

        /// <summary>
        /// Takes the largest possible factor across several skills. The ids come through
        /// InterpreteSkillIds, so entries that cannot be read as numbers are skipped, and an empty
        /// or null array gives 0.
        /// </summary>
        public double FindSkillMaxFactor(object[] supposedSkillIds)
        {
            var exception = 0;
            var max = 0d;
            TempList<int> skills = null;

            skills = this.InterpreteSkillIds(supposedSkillIds);

            exception = skills.Count;
            for (int i = 0; i < exception; ++i)
            {
                max = Math.Max(max, this.FindSkillMaxFactor(skills[i]));
            }

            skills.Dispose();

            return max;
        }

        /// <summary>
        /// A missing skill config makes the private overload return 0.
        /// </summary>
        public double FindSkillMaxFactor(int skillId)
        {
            return FindSkillMaxFactor(Config.Get<ConfSkill>(skillId));
        }

        /// <summary>
        /// Sums each skill's current factor against a fresh troop snapshot; unreadable ids are
        /// dropped as in FindSkillMaxFactor.
        /// </summary>
        public double FindSkillCurrentFactor(object[] supposedSkillIds)
        {
            var total = 0d;
            TempList<int> skills = null;

            skills = this.InterpreteSkillIds(supposedSkillIds);
            total = this.SumSkillAttributeFactors(skills, TroopStatus.Sample());

            skills.Dispose();

            return total;
        }

        public double FindSkillCurrentFactor(int skillId)
        {
            return this.FindSkillCurrentFactor(skillId, TroopStatus.Sample());
        }

        /// <summary>
        /// troopStatus is typed object so non-C# callers can pass anything; anything that is not a
        /// TroopStatus, including null, is replaced by a fresh snapshot.
        /// </summary>
        public double FindSkillCurrentFactor(int skillId, object troopStatus)
        {
            ConfSkill skill = Config.Get<ConfSkill>(skillId);
            if (skill == null)
            {
                return 0d;
            }
            // Snapshot is taken only after the skill config is found, so a missing skill returns 0
            // without sampling the troop.
            return this.FindSkillCurrentFactor(skill, troopStatus as TroopStatus ?? TroopStatus.Sample());
        }

        #region Deck change messages
        /// <summary>
        /// All four lists must hold at least TroopLength or AssistsLength entries, because
        /// CompareDeckLists indexes them by position. Both change lists are filled before
        /// ProcessDeckChange reads them.
        /// </summary>
        public void PostDeckChangeMessage([NotNull]IList<long> prevTroop,
            [NotNull]IList<long> prevAssists,
            [NotNull]IList<long> troop,
            [NotNull]IList<long> assists)
        {
            this.CompareDeckLists(prevTroop, troop, this.troopChangeList, FightPowerMan.TroopLength, true);
            this.CompareDeckLists(prevAssists, assists, this.assistsChangelist, FightPowerMan.AssistsLength, false);
            this.ProcessDeckChange();
        }
        #endregion

        #endregion

        #region Event handlers

        /// <summary>
        /// 战力变动事件
        /// </summary>
        public static event System.Action FightPowerChange;

        /// <summary>
        /// FightPowerChange is static, so subscribers are shared by all instances; it fires only
        /// when UpdateFightPower sees the total actually change.
        /// </summary>
        protected virtual void OnFightPowerChange()
        {
            if (FightPowerChange != null)
            {
                FightPowerChange();
            }
        }

        /// <summary>
        /// Full rebuild after login: the captain watch is set up first, then every attribute
        /// message is posted and every skill factor set, and only then is the result compared with
        /// a pending server value.
        /// </summary>
        void OnRoleLoginSuccess(NetRoleData income)
        {
            //关卡解锁引起的招募副将战力变化
            this.InstantiateCaptainModuleWatchIfNecessary();
            this.PostAllAttributeMessages();
            this.SetAllSkillAttributeFactors();

            this.CheckAgainstServerValue();
        }

        /// <summary>
        /// Same rebuild as login, but an existing captain watch is destroyed first, so the
        /// re-creation does not hit the double-login warning.
        /// </summary>
        void OnDebugCommandSuccessOver(NetRoleData income)
        {
            //关卡解锁引起的招募副将战力变化
            this.DestroyCaptainModuleWatchIfExists();
            this.InstantiateCaptainModuleWatchIfNecessary();
            this.PostAllAttributeMessages();
            this.SetAllSkillAttributeFactors();

            this.CheckAgainstServerValue();
        }

        /// <summary>
        /// Clears pending messages and the cached total; hero data and the server comparison flag
        /// are not reset here.
        /// </summary>
        void OnUserLogout()
        {
            this.Clear();
            this.DestroyCaptainModuleWatchIfExists();
        }

        /// <summary>
        /// Runs once the captain module unlocks: reposts captain prestige and captain messages,
        /// then tears down the watch, which also unsubscribes this handler.
        /// </summary>
        void OnModuleCaptainUnlock()
        {
            this.PostAllCaptainElementPrestigeAttributeMessages();
            this.PostCaptainAttributeMessages();
            DestroyCaptainModuleWatchIfExists();
        }
        
        /// <summary>
        /// Ignores callbacks that did not change fashion; the main hero's basic and fashion
        /// messages are reposted, then troop skill and aura messages for every slot, since those
        /// also depend on the main hero.
        /// </summary>
        void OnHeroFashionEquipDone(HeroFashionMan.CallbackArgs args)
        {
            if (args == null) return;
            if (!args.FashionChanged) return;

            DataHero main = null;
            
            main = Bean<HeroMan>.Instance.GetMain();
            if (main == null)
            {
                return;
            }

            this.PostAttributeMessage(HeroBasicAttributeMessage.New(main));
            this.PostAttributeMessage(HeroFashionBasicAttributeMessage.New());
            this.PostAttributeMessage(HeroFashionStrengthenAttributeMessage.New());
            this.PostSkillLevelMessage(main);

            var troopCount = TroopLength;
            // Posted per slot index; slots without a hero are handled by the message targets
            // themselves.
            for (int troopIndex = 0; troopIndex < troopCount; ++troopIndex)
            {
                this.PostAttributeMessage(TroopSkillAttributeMessage.New(troopIndex));
                this.PostAttributeMessage(HeroGradeTroopAuraAttributeMessage.New(troopIndex));
            }
        }
        #endregion

        #region Internal
        /// <summary>
        /// Leaves dirtyHeroList and the change lists alone; those are cleared at the start of their
        /// own passes.
        /// </summary>
        void Clear()
        {
            this.messageQ.Clear();

            this.fightPower = 0L;
        }

        /// <summary>
        /// Flushes pending messages first so the comparison uses an up-to-date total; a mismatch is
        /// only logged, and the flag is cleared either way.
        /// </summary>
        void CheckAgainstServerValue()
        {
            if (!this.shouldCompareAgainstServer) return;

            this.ProcessAttributeChangeMessages();

            if (this.serverFightPower != this.fightPower)
            {
                LogMan.Warning("服务器说他们的战斗力是{0}，客户端说他们的战斗力是{1}", this.serverFightPower, this.fightPower);
            }

            this.shouldCompareAgainstServer = false;
        }

        /// <summary>
        /// The change marker is a bit mask of troop positions touched by this batch; it decides
        /// whether the total is recomputed at the end.
        /// </summary>
        void ProcessAttributeChangeMessages()
        {
            //处理战力变化标记位
            int changeMarker = 0;
            AttributeMessage message = null;

            // Cleared per batch; heroes can be enqueued more than once within a batch and are then
            // digested once per entry.
            this.dirtyHeroList.Clear();

            while (this.messageQ.Count > 0)
            {
                message = this.messageQ.Dequeue();
                this.ProcessAttributeChangeMessage(message, ref changeMarker);
                // Each message goes back to its pool right after processing, which is why posted
                // messages must not be reused by the poster.
                message.Recycle();
            }

            // 刷新英雄的战力
            this.UpdateHeroFightPowers(changeMarker);
        }

        /// <summary>
        /// Target is a flag set but only the first matching branch runs, in the order Hero,
        /// MainHero, TroopMember, TroopAll, AssistAll; a message with several flags is handled only
        /// by the earliest of these.
        /// </summary>
        void ProcessAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            // The scratch dictionary is shared across messages, so it is emptied before each
            // message fills it.
            this.affectedAttributes.Clear();

            if (this.CheckTargetFlag(message.Target, AttributeTarget.Hero))
            {
                this.ProcessHeroAttributeChangeMessage(message, ref changeMarker);
            }
            else if (this.CheckTargetFlag(message.Target, AttributeTarget.MainHero))
            {
                this.ProcessMainHeroAttributeChangeMessage(message, ref changeMarker);
            }
            else if (this.CheckTargetFlag(message.Target, AttributeTarget.TroopMember))
            {
                this.ProcessTroopSlotAttributeChangeMessage(message, ref changeMarker);
            }
            else if (this.CheckTargetFlag(message.Target, AttributeTarget.TroopAll))
            {
                this.ProcessTroopEntireAttributeChangeMessage(message, ref changeMarker);
            }
            else if (this.CheckTargetFlag(message.Target, AttributeTarget.AssistAll))
            {
                this.ProcessAssistEntireAttributeChangeMessage(message, ref changeMarker);
            }
        }

        /// <summary>
        /// Applies the message to the heroes it selects, then marks only those heroes that sit in a
        /// troop slot; heroes outside the troop are still digested but do not by themselves trigger
        /// a total recompute.
        /// </summary>
        void ProcessHeroAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            if (message == null) return;

            var heroMessage = message as IHeroAttributeMessage;
            if (heroMessage == null) return;

            this.affectedHeroList.Clear();

            message.FillCurrentAttributes(this.affectedAttributes);
            heroMessage.SelectHeroes(this.affectedHeroList);

            DataHero hero = null;
            int count = this.affectedHeroList.Count;
            int troopPosition = -1;

            for (int i = 0; i < count; ++i)
            {
                hero = this.affectedHeroList[i];
                if (hero == null) continue;

                this.dirtyHeroList.Enqueue(hero);

                hero.ProcessAttributeMessage(message, this.affectedAttributes);

                // A negative index means the hero is not in the troop, so no position bit is set
                // for it.
                troopPosition = Bean<HeroMan>.Instance.GetTroopHeroIndex(hero);
                if (troopPosition < 0) continue;

                this.MarkChangePosition(ref changeMarker, troopPosition);
            }
        }

        /// <summary>
        /// Always marks position 0 alongside the main hero, so a main hero message always leads to
        /// a total recompute.
        /// </summary>
        void ProcessMainHeroAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            if (message == null) return;

            var hero = Bean<HeroMan>.Instance.GetMain();
            message.FillCurrentAttributes(this.affectedAttributes);
            
            hero.ProcessAttributeMessage(message, this.affectedAttributes);

            this.dirtyHeroList.Enqueue(hero);
            this.MarkChangePosition(ref changeMarker, 0);
        }

        /// <summary>
        /// Applies the message to the hero in the slot given by the message; an empty slot drops
        /// the message without marking anything.
        /// </summary>
        void ProcessTroopSlotAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            if (message == null) return;

            var slotMessage = message as ITroopMemberAttributeMessage;
            if (slotMessage == null) return;

            var index = slotMessage.TroopIndex;
            var hero = Bean<HeroMan>.Instance.GetTroopHero(index);
            if (hero == null) return;

            message.FillCurrentAttributes(this.affectedAttributes);
            this.dirtyHeroList.Enqueue(hero);
            hero.ProcessAttributeMessage(message, this.affectedAttributes);
            this.MarkChangePosition(ref changeMarker, index);
        }

        /// <summary>
        /// Applies the message to every occupied troop slot, then marks all positions, including
        /// empty ones, so the total is recomputed.
        /// </summary>
        void ProcessTroopEntireAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            message.FillCurrentAttributes(this.affectedAttributes);
            DataHero hero = null;
            var length = FightPowerMan.TroopLength;

            for (int i = 0; i < length; ++i)
            {
                hero = Bean<HeroMan>.Instance.GetTroopHero(i);
                if (hero == null) continue;

                this.dirtyHeroList.Enqueue(hero);
                hero.ProcessAttributeMessage(message, this.affectedAttributes);
            }

            // With TroopLength 6 this ORs in 63, setting bits 0 through 5.
            this.MarkAllPositions(ref changeMarker);
        }

        /// <summary>
        /// Assist heroes are updated and digested, but no position bit is set, so an assist-only
        /// batch does not recompute the total; troop effects of assists arrive through other
        /// messages such as resonance.
        /// </summary>
        void ProcessAssistEntireAttributeChangeMessage(AttributeMessage message, ref int changeMarker)
        {
            message.FillCurrentAttributes(this.affectedAttributes);
            DataHero hero = null;
            var length = FightPowerMan.AssistsLength;

            for (int i = 0; i < length; ++i)
            {
                hero = Bean<HeroMan>.Instance.GetAssistHero(i);
                if (hero == null) continue;

                this.dirtyHeroList.Enqueue(hero);
                hero.ProcessAttributeMessage(message, affectedAttributes);
            }
        }

        /// <summary>
        /// Compares the two lists slot by slot and records each slot whose uuid changed. Example:
        /// previous 10, 20, 0 and new 10, 30, 0 yield one change with Index 1, FromUuid 20, ToUuid
        /// 30.
        /// </summary>
        void CompareDeckLists(IList<long> prevList, IList<long> list, List<DeckChange> changeList, int length, bool troop)
        {
            changeList.Clear();

            long oldValue = 0L;
            long newValue = 0L;
            DeckChange change;

            for (int i = 0; i < length; ++i)
            {
                oldValue = prevList[i];
                newValue = list[i];
                if (oldValue == newValue) continue;
                change = new DeckChange()
                {
                    DidHappenInTroop = troop,
                    Index = i,
                    FromUuid = oldValue,
                    ToUuid = newValue,
                };
                changeList.Add(change);
            }
        }

        /// <summary>
        /// Runs in a fixed order: outgoing heroes are stripped and their auras reposted, the queue
        /// is flushed, changed troop slots are rebuilt, all slot auras and troop-wide messages are
        /// reposted and flushed, then relations, captain factors, captain prestige, eidolon couple
        /// factors and the Lua hook follow. Later steps read hero state produced by earlier ones,
        /// so reordering changes the result.
        /// </summary>
        void ProcessDeckChange()
        {
            var change = new DeckChange();

            int troopChangeListCount = this.troopChangeList.Count;
            int assistsChangeListCount = this.assistsChangelist.Count;

            #region 脱卸战阵AND战阵助阵里的所有英雄的装备数据 (1/6)

            //stripping changes
            for (int i = 0; i < troopChangeListCount; ++i)
            {
                change = this.troopChangeList[i];

                // A FromUuid of 0 is an empty slot; StripHero ignores it.
                this.StripHero(change.FromUuid);
                this.AdjustTroopHeroAura(change.FromUuid);
            }
            for (int i = 0; i < assistsChangeListCount; ++i)
            {
                change = this.assistsChangelist[i];

                this.StripHero(change.FromUuid);
                this.AdjustAssistHeroAura(change.FromUuid);
            }

            #endregion

            //刷新被脱卸英雄的状态
            this.ProcessAttributeChangeMessages();

            #region 逐个结算装备数据 (2/6)

            // troop equip changes
            for (int i = 0; i < troopChangeListCount; ++i)
            {
                // The stripped heroes have already been flushed at this point, so these member
                // messages are applied to slots that no longer carry the outgoing heroes' troop
                // state.
                change = this.troopChangeList[i];

                this.PostTroopMemberAttributeMessages(change.Index);
            }

            #endregion

            #region 无条件重新结算所有战阵杀将的光环 (3/6)

            // Reposts aura and skill messages on every troop and assist slot, not only the changed
            // ones.
            this.ResetTroopAndAssistAura();

            #endregion

            #region 为所有战阵及战阵助阵英雄设置新的战阵光环 (4/6)

            // The flush that follows applies these before the relations and skill factor steps
            // run.
            this.PostTroopEntireAttributeMessages();

            //刷新被脱卸英雄的状态
            this.ProcessAttributeChangeMessages();

            #endregion

            // Relation messages for every troop slot, since a change in one slot can affect
            // relations in others.
            this.UpdateTroopHeroRelations();
            // Recomputes SOLDIER_SKILL factors for all captains against the new troop snapshot and
            // reposts assist resonance.
            this.PostCaptainSkillAttributeFactors();
            
            /// 招募副将属性加成变化
            this.PostAllCaptainElementPrestigeAttributeMessages();
            /// 同阵容杀将属性加成变化
            this.PostEidolonCoupleSkill();

            // Lua may add its own deck-change handling after the built-in steps.
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "ProcessExtendedDeckChange");
        }

        /// <summary>
        /// Clears all skill factors, restores only the hero's intrinsic one, removes troop-derived
        /// attributes and digests, so a hero leaving the deck keeps only what it has on its own.
        /// </summary>
        void StripHero(long uuid)
        {
            if (uuid == 0L) return;

            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            if (hero == null) return;
            
            // Clearing comes before restoring the intrinsic factor; the reverse order would wipe
            // it again.
            hero.ClearSkillAttributeFactors();
            hero.SetIntrinsicSkillAttributeFactor();
            hero.ClearTroopAttributes();
            hero.DigestAttributeChanges();
        }

        /// <summary>
        /// Posts aura and skill messages built for the outgoing hero itself, using the uuid from
        /// the deck change.
        /// </summary>
        void AdjustTroopHeroAura(long uuid)
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            this.PostAttributeMessage(HeroGradeTroopAuraAttributeMessage.New(hero));
            this.PostAttributeMessage(TroopSkillAttributeMessage.New(hero));
        }

        /// <summary>
        /// Assist counterpart of AdjustTroopHeroAura, using the assist aura and assist skill
        /// messages.
        /// </summary>
        void AdjustAssistHeroAura(long uuid)
        {
            var hero = Bean<HeroMan>.Instance.GetHeroFromUUID(uuid);
            this.PostAttributeMessage(HeroGradeAssistAuraAttributeMessage.New(hero));
            this.PostAttributeMessage(AssistSkillAttributeMessage.New(hero));
        }

        /// <summary>
        /// 重新平衡战阵杀将和战阵助阵阵亡的光环
        /// 无条件计算，暂不考虑优化
        /// </summary>
        void ResetTroopAndAssistAura()
        {
            // Each slot gets its aura and skill messages reposted, troop slots first, then assist
            // slots.
            var length = FightPowerMan.TroopLength;
            for (int i = 0; i < length; ++i)
            {
                this.PostTroopEntireAttributeMessagesOnSlot(i);
            }

            length = FightPowerMan.AssistsLength;
            for (int i = 0; i < length; ++i)
            {
                this.PostAssistEntireAttributeMessagesOnSlot(i);
            }
        }

        /// <summary>
        /// Posts a relations message for every troop slot index; the messages are processed as they
        /// are posted.
        /// </summary>
        void UpdateTroopHeroRelations()
        {
            // hero relationship
            var length = FightPowerMan.TroopLength;
            for (int i = 0; i < length; ++i)
            {
                this.PostAttributeMessage(HeroRelationsAttributeMessage.New(i));
            }
        }

        /// <summary>
        /// 刷新事件过后有英雄战力加成的英雄战力值
        /// </summary>
        /// <param name="changeMarker"></param>
        void UpdateHeroFightPowers(int changeMarker)
        {
            // Digests every dirty hero in enqueue order, then recomputes the total only if a troop
            // position bit was set during the batch.
            DataHero hero = null;

            while (this.dirtyHeroList.Count > 0)
            {
                hero = this.dirtyHeroList.Dequeue();
                if (hero == null) continue;

                hero.DigestAttributeChanges();
            }

            if (changeMarker == 0) return;

            this.UpdateFightPower();
        }

        /// <summary>
        /// 刷新队伍总战力
        /// </summary>
        void UpdateFightPower()
        {
            // The total is the plain sum of FightPower over occupied troop slots; assist heroes
            // are not added directly.
            var fightPower = 0L;
            DataHero hero = null;
            var length = FightPowerMan.TroopLength;
            long old;
            for (int i = 0; i < length; ++i)
            {
                hero = Bean<HeroMan>.Instance.GetTroopHero(i);
                if (hero == null) continue;

                fightPower += hero.FightPower;
            }

            old = this.fightPower;
            this.fightPower = fightPower;

            // Event and history commit happen only on an actual change, so repeated recomputes
            // with the same sum are silent.
            if (old != this.fightPower)
            {
                this.OnFightPowerChange();
                this.RefreshHistoryMaxFightPower();
            }
        }

        /// <summary>
        /// Position 2 sets bit value 4; positions are troop slot indices starting at 0.
        /// </summary>
        void MarkChangePosition(ref int marker, int position)
        {
            marker |= (1 << position);
        }

        /// <summary>
        /// Builds a mask of TroopLength low bits, one per troop slot.
        /// </summary>
        void MarkAllPositions(ref int marker)
        {
            marker |= ((1 << FightPowerMan.TroopLength) - 1);
        }

        /// <summary>
        /// True when any bit of flag is present in value.
        /// </summary>
        bool CheckTargetFlag(AttributeTarget value, AttributeTarget flag)
        {
            return (value & flag) != 0;
        }

        /// <summary>
        /// Skipped while a bulk rebuild runs, and when the role's recorded maximum already reaches
        /// the current total; otherwise a notify task is committed and its result handled in
        /// RecvHistoricalMaxFightPower.
        /// </summary>
        void RefreshHistoryMaxFightPower()
        {
            if (this.suppressCommitHistoricalHighest) return;
            if (Bean<RoleMan>.Instance.GetRole().historical_max_fightpower >= this.fightPower) return;

            var task = new TaskFightPowerNotify();
            task.OnFinish(this.RecvHistoricalMaxFightPower);
            Bean<NetworkMan>.Instance.SyncCommit(task);
        }

        /// <summary>
        /// Only an accepted task with a result updates the stored maximum, and only then is the
        /// global fight power objective message posted; otherwise nothing changes.
        /// </summary>
        void RecvHistoricalMaxFightPower(NetworkTask t)
        {
            var task = t as TaskFightPowerNotify;
            if (task != null && task.IsAccpeted)
            {
                var income = task.GetResult() as TaskFightPowerNotify.Result;
                if(income != null)
                {
                    Bean<RoleMan>.Instance.GetRole().historical_max_fightpower = income.historicalMaxFightPower;
                    Bean<TaskMan>.Instance
                        .PostObjectiveConditionMessage(ObjectiveConditionUniqueMessage.New(
                            ObjectiveConditionType.OBJECTIVE_CONDITION_GLOBAL_FIGHT_POWER, true));
                }
            }
        }

        /// <summary>
        /// The active skill list comes from CaptainMan; SumSkillAttributeFactors disposes it, and
        /// it is disposed again here.
        /// </summary>
        double SumCaptainSkillAttributeFactors(DataCaptain captain, TroopStatus troopStatus)
        {
            var skills = Bean<CaptainMan>.Instance.CaptainActiveSkills(captain.CaptainId);
            var total = this.SumSkillAttributeFactors(skills, troopStatus);

            skills.Dispose();

            return total;
        }

        /// <summary>
        /// Skills whose config is missing add nothing; each found skill adds its current factor
        /// against the given snapshot. The passed list is disposed before returning.
        /// </summary>
        double SumSkillAttributeFactors(TempList<int> skillIds, TroopStatus troopStatus)
        {
            var total = 0d;
            ConfSkill skill = null;

            var length = skillIds.Count;
            for (int i = 0; i < length; ++i)
            {
                skill = Config.Get<ConfSkill>(skillIds[i]);
                if (skill == null) continue;

                total += this.FindSkillCurrentFactor(skill, troopStatus);
            }

            skillIds.Dispose();

            return total;
        }

        /// <summary>
        /// Numbers arriving in the object array are expected as boxed doubles; a null or empty
        /// array gives an empty pooled list, which the caller must dispose.
        /// </summary>
        TempList<int> InterpreteSkillIds(object[] supposedSkillIds)
        {
            var skillId = 0;
            var skills = TempList<int>.Alloc();

            if (supposedSkillIds == null || supposedSkillIds.Length == 0)
            {
                return skills;
            }

            foreach (var supposedSkillId in supposedSkillIds)
            {
                try
                {
                    // Unboxing needs the exact boxed type, so a boxed double such as 1203.0
                    // becomes 1203, while a boxed int throws InvalidCastException and is logged
                    // and skipped.
                    skillId = (int)(double)supposedSkillId;
                }
                catch (InvalidCastException e)
                {
                    LogMan.Warning(e.Message);
                    continue;
                }

                skills.Add(skillId);
            }

            return skills;
        }

        /// <summary>
        /// Returns the highest of the default factor and every hero and element condition factor.
        /// Example: default 0.1, hero condition 0.3, element condition 0.2 gives 0.3; a null skill
        /// gives 0.
        /// </summary>
        double FindSkillMaxFactor(ConfSkill skill)
        {
            var max = 0d;

            if (skill == null) return max;

            // Starts from the default, so a skill without conditions returns its default even when
            // it is negative.
            max = skill.default_attribute_factor;

            if (skill.heroConditions != null)
            {
                foreach (var condition in skill.heroConditions)
                {
                    max = Math.Max(max, condition.attribute_factor);
                }
            }

            if (skill.elementConditions != null)
            {
                foreach (var condition in skill.elementConditions)
                {
                    max = Math.Max(max, condition.attribute_factor);
                }
            }

            return max;
        }

        /// <summary>
        /// Wraps every condition in a pooled checker, sorts them by factor ascending and returns
        /// the factor of the highest met condition, or the default when none is met or there are
        /// none. A null snapshot returns 0. Callers pass a non-null skill.
        /// </summary>
        double FindSkillCurrentFactor(ConfSkill skill, TroopStatus troopStatus)
        {
            SkillTroopCondition condition = null;
            var reachedOut = false;
            var factor = 0d;

            if (troopStatus == null) return factor;

            var factors = TempList<SkillTroopCondition>.Alloc();

            if (skill.heroConditions != null)
            {
                foreach (var item in skill.heroConditions)
                {
                    factors.Add(SkillTroopHeroCondition.New(item));
                }   
            }

            if (skill.elementConditions != null)
            {
                foreach (var item in skill.elementConditions)
                {
                    factors.Add(SkillTroopElementCondition.New(item));
                }
            }

            var length = factors.Count;
            if (!(length > 0))
            {
                factors.Dispose();
                return skill.default_attribute_factor;
            }

            // Sorting ascending makes the last met condition in the loop the one with the largest
            // factor.
            factors.Sort(this.CompareSkillTroopCondition);

            for (int i = 0; i < length; ++i)
            {
                condition = factors[i];
                if (!condition.IsMet(troopStatus)) continue;

                reachedOut = true;
                // Example: factors 0.2 met, 0.5 unmet, 0.3 met sort to 0.2, 0.3, 0.5; the loop
                // ends with 0.3.
                factor = condition.Factor;
            }

            for (int i = 0; i < length; ++i)
            {
                factors[i].Recycle();
            }

            factors.Dispose();

            // The checkers are returned to their shared pool above, so they must not be touched
            // after this point.
            return reachedOut ? factor : skill.default_attribute_factor;
        }

        /// <summary>
        /// Returns the sign of the difference instead of casting it, so close factors such as 0.4
        /// and 0.1 still compare as different.
        /// </summary>
        int CompareSkillTroopCondition(SkillTroopCondition x, SkillTroopCondition y)
        {
            var value = x.Factor - y.Factor;
            return value > 0 ? 1 : (value < 0 ? -1 : 0);
        }

        /// <summary>
        /// Full rebuild of every hero's attributes: history commits are suppressed, the queue and
        /// total are reset, each hero's data is cleared and its basic message posted, then captain,
        /// title, awaken, fashion and Lua messages, each troop slot's member messages, each assist
        /// slot, troop-wide messages and a final Lua hook.
        /// </summary>
        void PostAllAttributeMessages()
        {
            this.suppressCommitHistoricalHighest = true;

            // Resets the cached total to 0, so the first recompute during the rebuild raises
            // FightPowerChange if the rebuilt total is nonzero.
            this.Clear();

            // hero
            var iterator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            while (iterator.MoveNext())
            {
                var hero = iterator.Current.Value;
                // Both data sets are emptied before the basic message is applied, so the rebuild
                // does not add onto stale values.
                hero.BaseData.Clear();
                hero.RealData.Clear();
                
                this.PostAttributeMessage(HeroBasicAttributeMessage.New(hero));
                hero.UpdateSkillFightPower();
            }
            iterator.Dispose();

            // captian
            this.PostCaptainAttributeMessages();

            #region Take care of the title
            this.PostAttributeMessage(TitleAttributeMessage.New());
            #endregion

            // heroAwake
            this.PostAttributeMessage(HeroAwakenMainHeroBuffAttributeMessage.New());

            #region Fashion
            this.PostAttributeMessage(HeroFashionBasicAttributeMessage.New());
            this.PostAttributeMessage(HeroFashionStrengthenAttributeMessage.New());
            #endregion

            #region LuaExtended
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "PostExtendedHeroAttributeMessages");
            #endregion

            // troop and assist equips
            var length = FightPowerMan.TroopLength;
            // Troop slot messages are posted after all per-hero messages above, so they act on
            // heroes that already carry their own basic data.
            for (int i = 0; i < length; ++i)
            {
                this.PostTroopMemberAttributeMessages(i);
            }

            length = FightPowerMan.AssistsLength;
            for (int i = 0; i < length; ++i)
            {
                this.PostAssistEntireAttributeMessagesOnSlot(i);
            }

            // troop
            this.PostTroopEntireAttributeMessages();

            #region LuaExtended
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "PostExtendedAttributeMessages");
            #endregion

            // Reset only at the normal end; history commits are possible again for later changes.
            this.suppressCommitHistoricalHighest = false;
        }

        /// <summary>
        /// Rebuilds one troop slot: equipment, treasures, gems, hero and skill relations, slot aura
        /// and skill, wearable suit skill factors, then a Lua hook with the slot index.
        /// </summary>
        void PostTroopMemberAttributeMessages(int troopIndex)
        {
            // equip
            this.PostEquipmentAttributeMessages(troopIndex);

            // crown
            this.PostTreasureAttributeMessages(troopIndex);

            // gem
            this.PostGemAttributeMessages(troopIndex);

            // hero relation
            this.PostAttributeMessage(HeroRelationsAttributeMessage.New(troopIndex));

            // skill relation
            this.PostAttributeMessage(SkillRelationsAttributeMessage.New(troopIndex));

            // troop emtire attribute crits 带战阵羁绊属性结算
            this.PostTroopEntireAttributeMessagesOnSlot(troopIndex);

            // Runs after the item messages so the suit ratios it reads match the items just
            // applied.
            this.PostWearablesSkillAttributeFactors(troopIndex);

            #region LuaExtended
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "PostExtendedTroopMemberAttributeMessages", troopIndex);
            #endregion
        }
        
        /// <summary>
        /// Four messages for each equipment position of the slot, then slot-wide relations,
        /// resonance and suit messages.
        /// </summary>
        void PostEquipmentAttributeMessages(int troopIndex)
        {
            var length = Config.equipconst.equipment_count_per_hero_pos;
            for (int i = 0; i < length; ++i)
            {
                this.PostAttributeMessage(EquipmentBasicAttributeMessage.New(troopIndex, i));
                this.PostAttributeMessage(EquipmentStrengthenAttributeMessage.New(troopIndex, i));
                this.PostAttributeMessage(EquipmentRefineAttributeMessage.New(troopIndex, i));
                this.PostAttributeMessage(EquipmentAlchemyAttributeMessage.New(troopIndex, i));
            }

            this.PostAttributeMessage(EquipmentRelationsAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(EquipmentResonanceAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(EquipmentSuitAttributeMessage.New(troopIndex));
        }
        
        /// <summary>
        /// Strengthen and refine messages per treasure position, then the slot's treasure relations
        /// and resonance.
        /// </summary>
        void PostTreasureAttributeMessages(int troopIndex)
        {
            var length = Config.treasureconst.treasure_count_per_hero_pos;
            for (int i = 0; i < length; ++i )
            {
                this.PostAttributeMessage(TreasureStrengthenAttributeMessage.New(troopIndex, i));
                this.PostAttributeMessage(TreasureRefineAttributeMessage.New(troopIndex, i));
            }

            this.PostAttributeMessage(TreasureRelationsAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(TreasureResonanceAttributeMessage.New(troopIndex));
        }

        /// <summary>
        /// One level message per gem slot, then the slot's gem resonance, suit and relation
        /// messages.
        /// </summary>
        void PostGemAttributeMessages(int troopIndex)
        {
            var length = Config.itemgemconst.hero_max_slots;
            for (int i = 0; i < length; ++i)
            {
                this.PostAttributeMessage(GemLevelAttributeMessage.New(troopIndex, i));
            }

            this.PostAttributeMessage(GemResonanceAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(GemSuitAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(GemRelationAttributeMessage.New(troopIndex));
        }
        
        /// <summary>
        /// Aura and troop skill messages for one troop slot; used by deck changes, rebuilds and
        /// aura resets.
        /// </summary>
        void PostTroopEntireAttributeMessagesOnSlot(int troopIndex)
        {
            this.PostAttributeMessage(HeroGradeTroopAuraAttributeMessage.New(troopIndex));
            this.PostAttributeMessage(TroopSkillAttributeMessage.New(troopIndex));
        }

        /// <summary>
        /// Posts every message that applies to the troop as a whole, starting with captain
        /// prestige, and ends with a Lua hook for extra troop-wide messages.
        /// </summary>
        void PostTroopEntireAttributeMessages()
        {
            //招募副将属性加成关系
            this.PostAllCaptainElementPrestigeAttributeMessages();

            this.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());

            this.PostAttributeMessage(HeroAwakenTroopBuffAttributeMessage.New());

            this.PostAttributeMessage(EidolonsAttributeMessage.New());

            this.PostAttributeMessage(FactionResearchAttributeMessage.New());

            this.PostAttributeMessage(HeroFashionSuitesAttributeMessage.New());

            this.PostAttributeMessage(EidolonCouplesAttributeMessage.New());

            #region luaExtended
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "PostExtendedTroopEntireAttributeMessages");
            #endregion
        }

        /// <summary>
        /// One prestige message per listed element: ice, demon, fire and nature.
        /// </summary>
        void PostAllCaptainElementPrestigeAttributeMessages()
        {
            this.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(HeroElement.HERO_ELEMENT_ICE));
            this.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(HeroElement.HERO_ELEMENT_DEMON));
            this.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(HeroElement.HERO_ELEMENT_FIRE));
            this.PostAttributeMessage(CaptainPrestigeAttributeMessage.New(HeroElement.HERO_ELEMENT_NATURE));
        }

        /// <summary>
        /// Assist skill and assist aura messages for one assist slot.
        /// </summary>
        void PostAssistEntireAttributeMessagesOnSlot(int assistIndex)
        {
            this.PostAttributeMessage(AssistSkillAttributeMessage.New(assistIndex));
            this.PostAttributeMessage(HeroGradeAssistAuraAttributeMessage.New(assistIndex));
        }
        
        /// <summary>
        /// Collects one captain per distinct hero config id that has captain data, then posts a
        /// message for each; messages are posted only after the hero enumeration has finished.
        /// </summary>
        void PostCaptainAttributeMessages()
        {
            // hero
            var iterator = Bean<HeroMan>.Instance.GetHeroEnumerator();
            var visited = new HashSet<int>(Singleton<Int32EqualityComparer>.Instance);
            var list = new List<DataCaptain>();
            int count;
            DataHero hero;
            DataCaptain captain;

            #region Collecting
            while (iterator.MoveNext())
            {
                hero = iterator.Current.Value;
                // Several heroes may share a config id; the set makes sure each id is looked up
                // and posted once.
                if (visited.Contains(hero.cfgId)) continue;

                visited.Add(hero.cfgId);
                captain = Bean<CaptainMan>.Instance.GetDataCaptain(hero.cfgId);
                if (captain == null) continue;

                list.Add(captain);
            }
            #endregion

            // Order of posting follows the enumeration order of the heroes.
            count = list.Count;
            for (int i = 0; i < count; ++i)
            {
                this.PostAttributeMessage(CaptainAttributeMessage.New(list[i]));
            }
        }

        /// <summary>
        /// Rebuilds every skill factor with history commits suppressed: each hero's intrinsic
        /// factor is reset, then captain, main hero, eidolon couple and Lua factors are set, and
        /// one final recompute of the total follows.
        /// </summary>
        void SetAllSkillAttributeFactors()
        {
            this.suppressCommitHistoricalHighest = true;

            var heros = Bean<HeroMan>.Instance.GetSortedAll();
            var length = heros.Count;
            for (int i = 0; i < length; ++i)
            {
                // Runs first so the later steps add their factors on top of each hero's intrinsic
                // one.
                heros[i].SetIntrinsicSkillAttributeFactor();
            }

            this.PostCaptainSkillAttributeFactors();
            this.PostMainHeroCaptainSkillAttributeFactors();
            this.PostEidolonCoupleSkill();

            #region LuaExtended
            Singleton<VirtualLuaMan>.Instance.CallStaticLuaFunc(LuaExtendedClazz, "SetExtendedSkillAttributeFactors");
            #endregion

            // Runs while commits are still suppressed, so the rebuilt total does not trigger a
            // history commit.
            this.UpdateFightPower();

            this.suppressCommitHistoricalHighest = false;
        }

        /// <summary>
        /// Uses one troop snapshot for all captains; captains without a matching hero are skipped,
        /// and each match gets its SOLDIER_SKILL factor overwritten.
        /// </summary>
        void PostCaptainSkillAttributeFactors()
        {
            var factor = 0d;
            DataHero hero = null;
            var troopStatus = TroopStatus.Sample();

            foreach (var captain in Singleton<DataRun>.Instance.captains.AllCaptainsList)
            {
                hero = Bean<HeroMan>.Instance.GetHeroByCfgId(captain.CaptainId);
                if (hero == null) continue;

                factor = this.SumCaptainSkillAttributeFactors(captain, troopStatus);
                hero.SetSkillAttributeFactor((long)BattleSkillType.SOLDIER_SKILL, factor);
            }

            // A single resonance message after the loop covers every assist hero whose factor
            // changed.
            this.PostAttributeMessage(TroopAssistResonanceAttributeMessage.New());
        }



        /// <summary>
        /// A watch is needed only while the captain module is still locked; an existing watch is
        /// kept and only a warning is logged. The unlock handler is attached after Initialize.
        /// </summary>
        void InstantiateCaptainModuleWatchIfNecessary()
        {
            if (Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN)) return;
            if (this.captainModuleWatch != null)
            {
                LogMan.Warning("<color=yellow>哦呀，你看起来是Login了两次啊。怎么做到的，不忙的话来和我交流一下心得。</color>");
                return;
            }
            this.captainModuleWatch = new CaptainModuleWatch();
            this.captainModuleWatch.Initialize();
            this.captainModuleWatch.ModuleCaptainUnlocked += this.OnModuleCaptainUnlock;
        }

        /// <summary>
        /// Unsubscribes before Finish and drops the reference, so a later login can create a new
        /// watch.
        /// </summary>
        void DestroyCaptainModuleWatchIfExists()
        {
            if (this.captainModuleWatch == null) return;
            this.captainModuleWatch.ModuleCaptainUnlocked -= this.OnModuleCaptainUnlock;
            this.captainModuleWatch.Finish();
            this.captainModuleWatch = null;
        }

        #endregion

        #region Members

        /// <summary>
        /// 属性变动的信息列表
        /// </summary>
        Queue<AttributeMessage> messageQ;

        /// <summary>
        /// 受影响的属性列表
        /// </summary>
        Dictionary<AttributeType, double> affectedAttributes;

        /// <summary>
        /// 受影响的英雄列表
        /// </summary>
        List<DataHero> affectedHeroList;

        /// <summary>
        /// 信息被检测后，列出被改变的战力的英雄列表
        /// 英雄随后会按照先前刷新战力
        /// </summary>
        Queue<DataHero> dirtyHeroList;

        /// <summary>
        /// Filled by CompareDeckLists for troop slots and read by ProcessDeckChange; emptied at the
        /// start of each comparison.
        /// </summary>
        List<DeckChange> troopChangeList;
        /// <summary>
        /// Assist counterpart of troopChangeList.
        /// </summary>
        List<DeckChange> assistsChangelist;

        /// <summary>
        /// Non-null only while the captain module is locked and being watched.
        /// </summary>
        CaptainModuleWatch captainModuleWatch;

        /// <summary>
        /// Set during bulk rebuilds so RefreshHistoryMaxFightPower does not commit intermediate
        /// totals.
        /// </summary>
        bool suppressCommitHistoricalHighest;

        /// <summary>
        /// Armed by CheckFightPower and cleared by CheckAgainstServerValue after its one
        /// comparison.
        /// </summary>
        bool shouldCompareAgainstServer;
        long serverFightPower;

        /// <summary>
        /// Cached sum of troop heroes' fight power; only UpdateFightPower sets it, apart from Clear
        /// resetting it to 0.
        /// </summary>
        long fightPower;

        #endregion

        /// <summary>
        /// One changed deck slot; a uuid of 0 means the slot was empty on that side.
        /// </summary>
        struct DeckChange
        {
            public bool DidHappenInTroop { get; set; }
            public int Index { get; set; }
            public long FromUuid { get; set; }
            public long ToUuid { get; set; }
        }

        #region SkillTroopCondition
        /// <summary>
        /// Base of the pooled condition checkers: Factor is the factor granted when IsMet holds for
        /// a troop snapshot. Both subclasses share one stash, and instances are returned there with
        /// Recycle after use.
        /// </summary>
        abstract class SkillTroopCondition : Recycled.IReusable
        {
            public abstract double Factor { get; }
            public abstract bool IsMet(TroopStatus troopStatus);

            #region Recycled
            /// <summary>
            /// Set once in the static constructor and shared by every subclass.
            /// </summary>
            protected static Recycled.Stashes<SkillTroopCondition> Stashes { get; private set; }
            static SkillTroopCondition()
            {
                Stashes = new Recycled.Stashes<SkillTroopCondition>();
            }
            /// <summary>
            /// Subclasses clear held references here so a pooled instance does not keep a config
            /// alive.
            /// </summary>
            public virtual void LoseObjectReferences()
            {
            }
            public void Recycle()
            {
                SkillTroopCondition.Stashes.Recycle(this);
            }
            #endregion

            #region Tools
            /// <summary>
            /// Short-circuits on the first false; an enumerator yielding nothing returns true.
            /// </summary>
            public bool And(IEnumerator<bool> e)
            {
                while (e.MoveNext())
                {
                    if (!e.Current) return false;
                }

                return true;
            }
            /// <summary>
            /// Short-circuits on the first true; an enumerator yielding nothing returns false.
            /// </summary>
            public bool Or(IEnumerator<bool> e)
            {
                while (e.MoveNext())
                {
                    if (e.Current) return true;
                }

                return false;
            }
            #endregion
        }

        /// <summary>
        /// Holds the config condition the checker evaluates; the Resetter of each subclass replaces
        /// it when the pool hands out a reused instance.
        /// </summary>
        abstract class SkillTroopCondition<T> : SkillTroopCondition
        {
            protected T Condition { get; set; }

            public SkillTroopCondition(T condition)
            {
                this.Condition = condition;
            }

            public override void LoseObjectReferences()
            {
                this.Condition = default(T);
            }

            /// <summary>
            /// Yields one bool per array item, evaluated lazily in MoveNext. Reset(items) must be
            /// called before use, because Index starts at 0 and MoveNext increments before reading.
            /// </summary>
            protected abstract class ArrayBooleanEnumerator<TI> : IEnumerator<bool>
            {
                protected abstract bool IsMet(TI item);

                public TroopStatus TroopStatus { get; set; }
                public bool Current { get { return this.CurrentResult; } }
                object System.Collections.IEnumerator.Current { get { return this.Current; } }

                protected TI[] Items { get; set; }
                protected bool CurrentResult { get; set; }
                protected int Index { get; private set; }

                /// <summary>
                /// A null array ends at once, so And treats it as met and Or as not met.
                /// </summary>
                public bool MoveNext()
                {
                    if (this.Items == null) return false;

                    ++this.Index;
                    if (this.Index < this.Items.Length)
                    {
                        // With no snapshot every item counts as not met.
                        this.CurrentResult = this.TroopStatus != null && this.IsMet(this.Items[this.Index]);
                        return true;
                    }

                    return false;
                }

                /// <summary>
                /// Sets -1 so the first MoveNext lands on item 0.
                /// </summary>
                public void Reset()
                {
                    this.Index = -1;
                }

                /// <summary>
                /// Swaps the array and rewinds; this is how each shared enumerator instance is
                /// reused between checks.
                /// </summary>
                public void Reset(TI[] items)
                {
                    this.Items = items;
                    this.Reset();
                }

                /// <summary>
                /// Drops the array only; TroopStatus stays set until the next check assigns it.
                /// </summary>
                public void Dispose()
                {
                    this.Items = null;
                }
            }
        }

        /// <summary>
        /// Checks a condition on which hero config ids are in the troop; the config's flag chooses
        /// between requiring all of them or any of them.
        /// </summary>
        class SkillTroopHeroCondition : SkillTroopCondition<TroopHeroCondition>
        {
            SkillTroopHeroCondition(TroopHeroCondition condition)
                : base(condition)
            {
            }

            public override double Factor
            {
                get
                {
                    return this.Condition.attribute_factor;
                }
            }
            
            /// <summary>
            /// Reuses a pooled instance when available: the Spawner creates a new one and the
            /// Resetter rebinds a reused one to the given condition.
            /// </summary>
            public static SkillTroopHeroCondition New(TroopHeroCondition condition)
            {
                return SkillTroopCondition.Stashes.Reuse<SkillTroopHeroCondition, TroopHeroCondition>(Singleton<Spawner>.Instance, Singleton<Resetter>.Instance, condition);
            }

            /// <summary>
            /// Uses one shared enumerator, so checks must run one at a time; And and Or consume it
            /// fully before returning.
            /// </summary>
            public override bool IsMet(FightPowerMan.TroopStatus troopStatus)
            {
                var iterator = HeroAvailabilityEnumerator.Instance;
                iterator.TroopStatus = troopStatus;
                iterator.Reset(this.Condition.hero_ids);
                return this.Condition.and_opreation ? this.And(iterator) : this.Or(iterator);
            }

            class HeroAvailabilityEnumerator : ArrayBooleanEnumerator<int>
            {
                #region singleton
                static HeroAvailabilityEnumerator instance;
                /// <summary>
                /// Created on first access and reused afterwards.
                /// </summary>
                public static HeroAvailabilityEnumerator Instance { get { return instance == null ? instance = new HeroAvailabilityEnumerator() : instance; } }
                #endregion

                /// <summary>
                /// True when the snapshot holds a troop hero with this config id.
                /// </summary>
                protected override bool IsMet(int item)
                {
                    return this.TroopStatus.Contains(item);
                }
            }

            /// <summary>
            /// Creates a fresh checker when the pool has none to reuse.
            /// </summary>
            class Spawner : Singleton<Spawner>, Recycled.ISpawner<SkillTroopHeroCondition, TroopHeroCondition>
            {
                public SkillTroopHeroCondition Spawn(TroopHeroCondition param1)
                {
                    return new SkillTroopHeroCondition(param1);
                }
            }

            /// <summary>
            /// Rebinds a pooled checker to a new condition.
            /// </summary>
            class Resetter : Singleton<Resetter>, Recycled.IResetter<SkillTroopHeroCondition, TroopHeroCondition>
            {
                public void Reset(SkillTroopHeroCondition t, TroopHeroCondition param1)
                {
                    t.Condition = param1;
                }
            }
        }

        /// <summary>
        /// Checks a condition on how many troop heroes have given elements, combining the pairs
        /// with all-of or any-of like the hero variant.
        /// </summary>
        class SkillTroopElementCondition : SkillTroopCondition<TroopElementCondition>
        {
            SkillTroopElementCondition(TroopElementCondition condition)
                : base(condition)
            {
            }

            public override double Factor
            {
                get
                {
                    return this.Condition.attribute_factor;
                }
            }
            
            public static SkillTroopElementCondition New(TroopElementCondition condition)
            {
                return SkillTroopCondition.Stashes.Reuse<SkillTroopElementCondition, TroopElementCondition>(Singleton<Spawner>.Instance, Singleton<Resetter>.Instance, condition);
            }

            /// <summary>
            /// Same shared-enumerator pattern as the hero variant, over the condition's element
            /// pairs.
            /// </summary>
            public override bool IsMet(FightPowerMan.TroopStatus troopStatus)
            {
                var iterator = ElementAvailabilityEnumerator.Instance;
                iterator.TroopStatus = troopStatus;
                iterator.Reset(this.Condition.pairs);
                return this.Condition.and_opreation ? this.And(iterator) : this.Or(iterator);
            }

            class ElementAvailabilityEnumerator : ArrayBooleanEnumerator<ElementConditionPair>
            {
                #region Singleton
                static ElementAvailabilityEnumerator instance;
                public static ElementAvailabilityEnumerator Instance { get { return instance == null ? instance = new ElementAvailabilityEnumerator() : instance; } }
                #endregion

                /// <summary>
                /// Met when the troop holds at least count heroes of the element: with 2 fire
                /// heroes, a pair asking for 3 fire fails and one asking for 2 passes.
                /// </summary>
                protected override bool IsMet(ElementConditionPair item)
                {
                    return this.TroopStatus[item.element] >= item.count;
                }
            }

            class Spawner : Singleton<Spawner>, Recycled.ISpawner<SkillTroopElementCondition, TroopElementCondition>
            {
                public SkillTroopElementCondition Spawn(TroopElementCondition param1)
                {
                    return new SkillTroopElementCondition(param1);
                }
            }

            class Resetter : Singleton<Resetter>, Recycled.IResetter<SkillTroopElementCondition, TroopElementCondition>
            {
                public void Reset(SkillTroopElementCondition t, TroopElementCondition param1)
                {
                    t.Condition = param1;
                }
            }
        }

        /// <summary>
        /// Snapshot of the troop: the config ids of its heroes and a count per element. Only one
        /// instance exists and Sample refills it, so a snapshot held earlier shows the newest
        /// contents.
        /// </summary>
        class TroopStatus
        {
            #region Singleton
            static TroopStatus instance;
            #endregion
            HashSet<int> troopHeroIds;
            Dictionary<HeroElement, int> elementCounts;

            TroopStatus()
            {
                this.troopHeroIds = new HashSet<int>();
                this.elementCounts = new Dictionary<HeroElement, int>();
            }

            /// <summary>
            /// Elements absent from the troop read as 0.
            /// </summary>
            public int this[HeroElement e]
            {
                get
                {
                    var value = 0;
                    this.elementCounts.TryGetValue(e, out value);

                    return value;
                }
            }

            /// <summary>
            /// Creates the single instance on first call, clears it and refills it from the current
            /// troop slots, skipping empty slots.
            /// </summary>
            public static TroopStatus Sample()
            {
                if (instance == null)
                {
                    instance = new TroopStatus();
                }

                instance.Clear();
                DataHero hero = null;
                int count = FightPowerMan.TroopLength;
                for (int i = 0; i < count; ++i)
                {
                    hero = Bean<HeroMan>.Instance.GetTroopHero(i);

                    if (hero == null) continue;
                    instance.troopHeroIds.Add(hero.cfgId);
                    // Each occupied slot adds one to its hero's element count.
                    instance.IncElement(hero.Conf.hero_element.ToElement());
                }

                return instance;
            }

            public bool Contains(int heroId)
            {
                return this.troopHeroIds.Contains(heroId);
            }

            void Clear()
            {
                this.troopHeroIds.Clear();
                this.elementCounts.Clear();
            }

            /// <summary>
            /// Counts start at 0 for a new element and go up by one per hero.
            /// </summary>
            void IncElement(HeroElement e)
            {
                var count = 0;
                this.elementCounts.TryGetValue(e, out count);
                ++count;
                this.elementCounts[e] = count;
            }
        }
        #endregion

        /// <summary>
        /// Watches the level and dungeon requirements of the captain module and raises
        /// ModuleCaptainUnlocked once both are met and ModuleMan reports the module unlocked.
        /// </summary>
        class CaptainModuleWatch
        {
            public event System.Action ModuleCaptainUnlocked;

            const ModuleName module = ModuleName.MODULE_NAME_CAPTAIN;
            int requiredLevel;
            int requiredDungeon;
            bool levelConditionMet;
            bool dungeonConditionMet;

            /// <summary>
            /// Reads both requirements, marks already met ones and subscribes only to the events
            /// for the unmet ones, then checks once in case both are already satisfied.
            /// </summary>
            public void Initialize()
            {
                this.requiredLevel = Bean<ModuleMan>.Instance.GetModuleUnlockedLevel(ModuleName.MODULE_NAME_CAPTAIN, 1);
                this.requiredDungeon = Bean<ModuleMan>.Instance.GetModuleUnlockedDungeonId(ModuleName.MODULE_NAME_CAPTAIN);

                var level = Bean<RoleMan>.Instance.GetLevel();
                if (level >= this.requiredLevel)
                {
                    this.levelConditionMet = true;
                }
                else
                {
                    var roleMan = Bean<RoleMan>.Instance;
                    roleMan.OnRoleLevelUp += this.OnRoleLevelUp;
                }

                var dungeonMan = Bean<DungeonMan>.Instance;
                if (dungeonMan.IsFinished(this.requiredDungeon))
                {
                    this.dungeonConditionMet = true;
                }
                else
                {
                    dungeonMan.OnDungeonStatusChanged += this.OnDungeonProgress;
                }
                
                this.CheckConditionsMet();
            }

            /// <summary>
            /// Unsubscribes only handlers whose condition is still unmet; handlers for met
            /// conditions have already been removed or were never added.
            /// </summary>
            public void Finish()
            {
                if (!this.levelConditionMet)
                {
                    var roleMan = Bean<RoleMan>.Instance;
                    roleMan.OnRoleLevelUp -= this.OnRoleLevelUp;
                }

                if (!this.dungeonConditionMet)
                {
                    var dungeonMan = Bean<DungeonMan>.Instance;
                    dungeonMan.OnDungeonStatusChanged -= this.OnDungeonProgress;
                }
            }

            /// <summary>
            /// Levels below the requirement are ignored; once it is reached the condition is marked
            /// and checked before this handler removes itself.
            /// </summary>
            void OnRoleLevelUp(RoleLevelUpInfo info)
            {
                if (info.newLevel < this.requiredLevel) return;
                this.levelConditionMet = true;
                this.CheckConditionsMet();

                var roleMan = Bean<RoleMan>.Instance;
                // Safe after CheckConditionsMet even if that tore the watch down, because Finish
                // skips the level handler once levelConditionMet is true.
                roleMan.OnRoleLevelUp -= this.OnRoleLevelUp;
            }

            /// <summary>
            /// Reacts only to the required dungeon and only once it is finished, then unsubscribes
            /// the same way as the level handler.
            /// </summary>
            void OnDungeonProgress(int dungeonId)
            {
                if (dungeonId != this.requiredDungeon) return;

                var dungeonMan = Bean<DungeonMan>.Instance;
                if (!dungeonMan.IsFinished(this.requiredDungeon)) return;

                this.dungeonConditionMet = true;
                this.CheckConditionsMet();
                dungeonMan.OnDungeonStatusChanged -= this.OnDungeonProgress;
            }

            void OnModuleCaptainUnlocked()
            {
                if (this.ModuleCaptainUnlocked != null)
                {
                    this.ModuleCaptainUnlocked();
                }
            }

            /// <summary>
            /// Both conditions alone are not enough: the event fires only if ModuleMan also reports
            /// the module unlocked.
            /// </summary>
            void CheckConditionsMet()
            {
                if (!this.levelConditionMet || !this.dungeonConditionMet) return;
                if (!Bean<ModuleMan>.Instance.IsModuleUnlocked(ModuleName.MODULE_NAME_CAPTAIN)) return;
                this.OnModuleCaptainUnlocked();
            }
        }

        /// <summary>
        /// Maps a fight power value to a color using the configured grades, set up once in the
        /// constructor.
        /// </summary>
        class FightPowerGrader : Singleton<FightPowerGrader>
        {
            PairedKnots<long, FFColor> knots;

            /// <summary>
            /// Sorts the grades by value with ConfGradeComparer when there are at least two, then
            /// hands them to the knots with the Int64 knotter and the given bound policies.
            /// </summary>
            public FightPowerGrader()
            {
                var grades = Config.fightpowergrades.grades;
                if (grades != null && grades.Length > 1)
                {
                    GenericUtils.NullSedimentingSort(grades, Singleton<ConfGradeComparer>.Instance);
                }

                this.knots = new PairedKnots<long, FFColor>(Singleton<Int64Knotter>.Instance,
                    true,
                    PairedKnots<long, FFColor>.UltraBoundPolicy.Default,
                    PairedKnots<long, FFColor>.UltraBoundPolicy.Nearest);

                this.knots.SetKnots(grades, Singleton<ConfExtractor>.Instance);
            }

            /// <summary>
            /// Returns white if no knots were built; otherwise the pairing is left to the knots.
            /// </summary>
            public FFColor Grade(long fightPower)
            {
                if (this.knots == null) return FFColor.white;

                return this.knots.Pair(fightPower);
            }

            class ConfGradeComparer : Singleton<ConfGradeComparer>, IComparer<ConfFightPowerGrade.Grade>
            {
                /// <summary>
                /// Returns the sign of the value difference rather than casting the long to int.
                /// </summary>
                public int Compare(ConfFightPowerGrade.Grade x, ConfFightPowerGrade.Grade y)
                {
                    var value = x.value - y.value;
                    return value > 0L ? 1 : (value < 0L ? -1 : 0);
                }
            }

            class ConfExtractor : Singleton<ConfExtractor>, PairedKnots<long, FFColor>.IExtractor<ConfFightPowerGrade.Grade>
            {
                /// <summary>
                /// Null grades read as value 0 here and as white in ExtractB.
                /// </summary>
                public long ExtractA(ConfFightPowerGrade.Grade t)
                {
                    return t == null ? 0L : t.value;
                }

                public FFColor ExtractB(ConfFightPowerGrade.Grade t)
                {
                    return t == null ? FFColor.white : t.color;
                }
            }
        }
    }
}
