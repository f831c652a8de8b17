/*
 * Turns the stored changeValue into a heal or holy damage on the receiver. With a non-positive
 * interval it is applied once at state start; with a positive one it waits for each
 * OnStateInterval. Every application first checks the receiver, caster, skill and HP again, so a
 * tick after the receiver reaches zero HP does nothing. changeValue and showUI are reset on
 * recycle, so a pooled instance starts from 0 with the UI shown.
 */
using System;
using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// A timed HP change: the amount ChangeHPEffectData worked out is applied to the receiver at
    /// every interval of the data (once, at the start, when the interval is 0). A positive amount
    /// heals, a negative one deals holy damage; both are rounded up.
    /// </summary>
    public class ChangeHPEffect : Effect
    {
        public double changeValue;
        public bool showUI = true;

        public override void OnStateStart()
        {
            // With a positive interval nothing happens at start, and the first change comes from
            // OnStateInterval.
            if (Data.IntervalTime <= 0f)
            {
                _ApplyChange();
            }
        }

        public override void OnStateInterval()
        {
            _ApplyChange();
        }

        public override void OnPreRecycle()
        {
            // Reset before the base recycling so a reused instance does not carry the previous
            // amount or a hidden-UI flag.
            changeValue = 0;
            showUI = true;
            base.OnPreRecycle();
        }

        private void _ApplyChange()
        {
            Character character = _receiver as Character;
            // A receiver that is not a Character, or is at zero HP, gets nothing, and neither does
            // one whose effect lacks a caster or skill. A changeValue of exactly 0 skips both
            // branches below.
            if (character == null || _caster == null || _skill == null || character.HPIsZero())
                return;

            if (changeValue > 0)
            {
                // Ceiling rounds the heal up: a changeValue of 12.1 heals 13.
                HealInfo healInfo = new HealInfo
                {
                    CasterID = _caster.GetID(),
                    ReceiverID = character.GetID(),
                    Heal = (long)Math.Ceiling(changeValue),
                    FromType = _skill.Type,
                    SkillID = _skill.ID,
                    SkillLevel = _skill.Data.GetLevel(),
                    IsShow = showUI,
                };
                character.Heal(healInfo);
            }
            else if (changeValue < 0)
            {
                // The damage is the negated value rounded up: -7.2 gives Ceiling(7.2) = 8 holy
                // damage, with no vampirism, reflect, block or crit.
                DamageInfo damageInfo = new DamageInfo
                {
                    CasterID = _caster.GetID(),
                    ReceiverID = character.GetID(),
                    Damage = (long)Math.Ceiling(-changeValue),
                    Vampirism = 0,
                    Reflect = 0,
                    FromType = _skill.Type,
                    SkillID = _skill.ID,
                    DeathPosture = _skill.Data.DeathPosture,
                    DamageType = DamageType.HOLY,
                    DamageAttribute = DamageAttribute.NONE,
                    Block = false,
                    Critical = false,
                    SkillLevel = _skill.Data.GetLevel(),
                    IsShow = showUI,
                };
                character.Damage(damageInfo);
            }
        }
    }
}
