/*
 * Declares the shared vocabulary of the skill system: actor kinds, condition kinds for skills and
 * for skill events, and a SkillKey that pairs an ID with a level. ISkillReceiver exposes a
 * target's effect, buff and halo processors and a bool gate on incoming effects.
 * ISkillReceiverSelector is given candidates one CheckSelect call at a time and returns a single
 * chosen receiver.
 */
using System;
using LANRAREL;

namespace CALTAVIA.Fight
{
    public enum SkillActorType
    {
        Character,
        HostPlayer,
        Player,
        NPC,
        SubCaster,
        Pet,
        TalkingNPC,
    }

    public enum SkillConditionType
    {
        None,
        Buff,
        PassiveSkill,
        Distance,
        Property,
        AreaProperty,
        Control,
        AreaCamp,
        CutOn,
        Fly,
        InPVP,
        HeroInTroop,
        Troop,
        FilterSize,
    }

    public enum SkillEventConditionType
    {
        None,
        Hit,
        Critical,
        Block,
        Attribute,
        Buff,
    }

    /// <summary>
    /// As a struct, a SkillKey is copied on assignment, and two keys with equal ID and Level
    /// compare equal under the default ValueType.Equals.
    /// </summary>
    public struct SkillKey
    {
        public int ID;
        public int Level;
    }

    public interface ISkillReceiver : ISkillActor, IFightActor
    {
        EffectProcessor GetEffectProcessor();
        BuffProcessor GetBuffProcessor();
        HaloProcessor GetHaloProcessor();
        Unique.IGFX PlayGFXSFX(string path, float lifeTime, float disapperTime, string bone, string sfx);
        bool CanReceiveEffect(ISkillCaster caster, EffectData data);
        HeroElement GetElementType();
    }
    public interface ISkillReceiverSelector
    {
        void Reset();
        void CheckSelect(ISkillCaster caster, ISkillReceiver receiver);
        ISkillReceiver GetSelectedReceiver();
    }
}
