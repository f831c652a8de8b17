/*
 * Keeps the local player's party state during stage battles: a combo counter that decays in
 * phases, an in-fight/out-of-fight toggle, and buffs that apply only out of fight. Init and
 * Destroy pair up the rename, fashion-equip and skin-change handlers, while StartFight and
 * EndFight pair up the Damage and PickupLoot subscriptions and the _inBattle flag. Each Tick runs
 * combo decay and HP-buff cleanup while in battle, then _CheckInFightThisTick drives IsFighting
 * from the static IsFightingThisTick flag and a timeout. IsFighting's setter applies or removes
 * the out-of-fight buffs and fires FightStateChanged, but only when the value actually changes.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using System;
using System.Collections.Generic;

namespace Client.Character
{
    public class HostPlayer : Player
    {
        /// <summary>
        /// Counts hits whose caster is the current avatar; it falls back toward zero through the
        /// phases in comboDeductionPhases once hits stop.
        /// </summary>
        int combo = 0;
        float lastDamageTime = 0;
        /// <summary>
        /// Idle seconds after the last hit before any combo deduction may happen.
        /// </summary>
        float deductComboIntervalTime;
        float lastDeductionTime;
        int deductionCount;
        int currentDeductionPhase;
        private bool _isFighting = false;
        private bool _inBattle = false;
        /// <summary>
        /// Each phase gives a wait between deductions (interval), a fraction of the combo to remove
        /// (percent) and how many deductions to make (count) before moving to the next phase.
        /// </summary>
        ConfFight.ComboDeduction[] comboDeductionPhases;

        /// <summary>
        /// Buff given on leaving a fight to heroes below 1 HP; a value of 0 or less turns off the
        /// per-tick cleanup in _UpdateAddHPBuff.
        /// </summary>
        int leaveFightAddHPBuffID = 0;
        public int CurrentCameraState;

        public bool IsFighting
        {
            get { return _isFighting; }
            private set
            {
                // The guard keeps repeated assignments of the same value from re-adding buffs or
                // firing the event again.
                if (_isFighting != value)
                {
                    _isFighting = value;
                    if (_isFighting) EnterFightState();
                    else LeaveFightState();
                    StageEventManager.Instance.FireEvent(new StageEvent(StageEventType.FightStateChanged), StageEventManager.Usage.Immediate);
                }
            }
        }

        /// <summary>
        /// Must run before StartFight or Tick, because combo decay indexes comboDeductionPhases
        /// loaded here.
        /// </summary>
        public void Init()
        {
            deductComboIntervalTime = Config.fight.combo.deductComboIntervalTime;
            comboDeductionPhases = Config.fight.combo.deduction;
            leaveFightAddHPBuffID = Config.fight.hero.leaveFightAddHPBuffID;
            Player.MaxEidolonPower = Config.fight.hero.eidolonPowerPoint;
            if (Bean<UserMan>.Instance != null)
            {
                var userMan = Bean<UserMan>.Instance;
                userMan.onRoleRenameReturn += _OnHostPlayerRenamed;
            }
            if (Bean<HeroFashionMan>.Instance != null)
            {
                var fashionMan = Bean<HeroFashionMan>.Instance;
                fashionMan.OnEquipDone += RefreshMainHeroCallback;
            }
            StageEventManager.Instance.SubscribeEvent(StageEventType.HostPlayerSkinNeedChange, RefreshMainHeroEvent);
        }

        public override void Destroy()
        {
            base.Destroy();
            if (Bean<UserMan>.Instance != null)
            {
                var userMan = Bean<UserMan>.Instance;
                userMan.onRoleRenameReturn -= _OnHostPlayerRenamed;
            }
            if (Bean<HeroFashionMan>.Instance != null)
            {
                var fashionMan = Bean<HeroFashionMan>.Instance;
                fashionMan.OnEquipDone -= RefreshMainHeroCallback;
            }
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.HostPlayerSkinNeedChange, RefreshMainHeroEvent);
        }

        private void RefreshMainHeroCallback(HeroFashionMan.CallbackArgs args)
        {
            RefreshMainHeroSkin();
        }

        private void RefreshMainHeroEvent(StageEvent e)
        {
            RefreshMainHeroSkin();
        }

        public override void StartFight()
        {
            StageEventManager.Instance.SubscribeEvent(StageEventType.Damage, _OnDamage);
            StageEventManager.Instance.SubscribeEvent(StageEventType.PickupLoot, _OnPickupLoot);

            // _isFighting is set directly, so no FightStateChanged event fires, yet
            // LeaveFightState still applies the out-of-fight buffs so every battle begins out of
            // fight.
            combo = 0;
            _isFighting = false;
            LeaveFightState();
            _inBattle = true;
            base.StartFight();
        }

        public override void EndFight()
        {
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.Damage, _OnDamage);
            StageEventManager.Instance.UnsubscribeEvent(StageEventType.PickupLoot, _OnPickupLoot);

            _inBattle = false;

            info.currentFightRoleInfo = null;
            base.EndFight();
        }

        public override void Tick(float deltaTime)
        {
            base.Tick(deltaTime);
            if (_inBattle)
            {
                _UpdateCombo();
                if (!_isFighting)
                    _UpdateAddHPBuff();
            }
            // Runs outside battle too, so IsFighting is forced back to false after EndFight.
            _CheckInFightThisTick();
        }

        /// <summary>
        /// Undoes LeaveFightState: strips the out-of-fight buffs and the HP buff and marks each
        /// unit as in fight. It does not change _isFighting itself.
        /// </summary>
        public void EnterFightState()
        {
            List<int> leaveFightBuffIDs = Config.fight.hero.leaveFightBuffIDs;
            for (int i = 0; i < heroes.Length; ++i)
            {
                var hero = heroes[i];
                if (hero != null)
                {
                    hero.GetBuffProcessor().DisperseBuffs(leaveFightBuffIDs, null);
                    hero.GetBuffProcessor().DisperseBuff(leaveFightAddHPBuffID);
                    if (!hero.IsAvatar())
                    {
                        hero.ResetViewFieldRadius();
                    }
                    hero.stageUnit.InFight = true;
                }
            }
        }

        public void LeaveFightState()
        {
            List<int> leaveFightBuffIDs = Config.fight.hero.leaveFightBuffIDs;
            for (int i = 0; i < heroes.Length; ++i)
            {
                var hero = heroes[i];
                if (hero != null)
                {
                    for (int j = 0; j < leaveFightBuffIDs.Count; ++j)
                        hero.GetBuffProcessor().AddBuff(hero, leaveFightBuffIDs[j]);
                    // Only heroes below 1 HP receive the HP buff; _UpdateAddHPBuff removes it
                    // again once they reach 1 HP or more.
                    if (hero.GetCurrentHP() < 1)
                    {
                        hero.GetBuffProcessor().AddBuff(hero, leaveFightAddHPBuffID);
                    }
                    if (!hero.IsAvatar())
                    {
                        hero.ResetViewFieldRadius();
                    }
                    hero.stageUnit.InFight = false;
                }
            }
        }

        public int GetCombo()
        {
            return combo;
        }

        protected override void _ChangeAvatar(Hero avatar)
        {
            // Same-avatar calls exit early, so no event fires; the old avatar is captured before
            // base._ChangeAvatar replaces it.
            if (avatar == Avatar) return;
            var old_avatar = Avatar;
            base._ChangeAvatar(avatar);

            StageEventManager.Instance.FireEvent(new HostPlayerChangeAvatarEvent(old_avatar), StageEventManager.Usage.Immediate);
        }

        void _OnHostPlayerRenamed(bool success, string new_name)
        {
            // Only the main hero's name is updated, and only after a successful rename.
            if (!success) return;
            for (int i = 0; i < heroes.Length; ++i)
            {
                if (heroes[i] != null && heroes[i].IsMainHero)
                    heroes[i].GetCharacterData().Name = new_name;
            }
        }

        void _UpdateAddHPBuff()
        {
            // Called only out of fight, so the HP buff lasts just while a hero stays below 1 HP.
            if (leaveFightAddHPBuffID <= 0) return;
            for (int i = 0; i < heroes.Length; ++i)
            {
                if (heroes[i] != null)
                {
                    if (heroes[i].GetCurrentHP() < 1)
                        continue;
                    if (heroes[i].GetBuffProcessor().HasBuff(BuffEffectDataKey.ID, leaveFightAddHPBuffID))
                    {
                        heroes[i].GetBuffProcessor().DisperseBuff(leaveFightAddHPBuffID);
                    }
                }
            }
        }

        void _UpdateCombo()
        {
            // Because _OnDamage sets lastDeductionTime to the hit time, the first deduction waits
            // for both the idle interval and the phase interval to pass. For example, with combo
            // 10, percent 0.2 and count 2, the deductions give 10 − ceil(2) = 8 and then 8 −
            // ceil(1.6) = 6, and the next phase begins. Ceiling makes any positive percent remove
            // at least 1.
            if (combo > 0 && StageManager.Instance.time - lastDamageTime > deductComboIntervalTime)
            {
                if (StageManager.Instance.time - lastDeductionTime > comboDeductionPhases[currentDeductionPhase].interval)
                {
                    var phase = comboDeductionPhases[currentDeductionPhase];
                    lastDeductionTime = StageManager.Instance.time;
                    ++deductionCount;
                    combo -= (int)Math.Ceiling(phase.percent * combo);
                    if (deductionCount >= phase.count)
                    {
                        ++currentDeductionPhase;
                        deductionCount = 0;
                        // Past the last phase the combo is zeroed, which stops the guard above
                        // from indexing beyond the array until _OnDamage resets the phase.
                        if (currentDeductionPhase >= comboDeductionPhases.Length)
                        {
                            combo = 0;
                        }
                    }
                }
            }
        }

        void _OnPickupLoot(StageEvent args)
        {
            var arg = args as PickupLootEvent;
            if (arg.Info.isRage)
            {
                //狂暴值获取
                Hero owner = arg.Owner;
                if (owner != null)
                {
                    // Rage gained = count × rage-gain variable × (1 + drop-rage attribute); for
                    // example 5 × 1 × 1.2 = 6.
                    float add = (float)(
                    arg.Count *
                     owner.GetVariableValue(RealAttributeType.REAL_RAGE_GAINED_RATE) *
                        (owner.GetAttributeValue(RealAttributeType.REAL_DROP_RAGE_GAINED_RATE) + 1f));
                    owner.AddRage(add);
                }
            }
        }

        private void _OnDamage(StageEvent args)
        {
            var arg = args as DamageEvent;
            // A hit by the current avatar restarts decay from phase 0 and moves both timers to the
            // hit time.
            if (Avatar != null && Avatar.ID == arg.damage.CasterID)
            {
                ++combo;
                lastDamageTime = StageManager.Instance.time;
                lastDeductionTime = StageManager.Instance.time;
                deductionCount = 0;
                currentDeductionPhase = 0;
            }
        }

        protected override void _OnCreateHero(int index)
        {
            var hero = GetHero(index);
            // Reapplies the hero's foot effect when it is created.
            hero.ChangeFootGfx(hero.GetFootGfx());
        }

        protected override void _OnClearBattleState()
        {
            // currentDeductionPhase is left as is; with combo at 0 it is not read until _OnDamage
            // resets it.
            combo = 0;
            lastDamageTime =
            lastDeductionTime = 0;
            deductionCount = 0;
        }
        /// <summary>
        /// Static, so the last in-fight time is shared by every HostPlayer instance.
        /// </summary>
        private static float _lastInFightTime = 0;
        public static bool IsFightingThisTick = false;
        /// <summary>
        /// The flag is consumed on each battle tick. IsFighting stays true only while the flag is
        /// raised again within leaveFightTime seconds of the last time it was seen.
        /// </summary>
        void _CheckInFightThisTick()
        {
            if (_inBattle)
            {
                if (IsFightingThisTick)
                {
                    _lastInFightTime = CALTAVIA.Fight.StageManager.Instance.time;
                    IsFightingThisTick = false;
                    IsFighting = true;
                }
                else if (IsFighting && CALTAVIA.Fight.StageManager.Instance.time - _lastInFightTime > Config.fight.hero.leaveFightTime)
                {
                    IsFighting = false;
                }
            }
            else
            {
                IsFighting = false;
            }
        }
    }
}
