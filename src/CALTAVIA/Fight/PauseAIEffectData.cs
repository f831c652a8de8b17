/*
 * Starts a timed effect on the receiver, with GFX and SFX played on the receiver, when the
 * receiver is a Character that has an effect processor. The class has no fields of its own, so it
 * adds nothing to the base serialization.
 */
#region using

using Client.Character;

#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 暂停AI效果。
    /// </summary>
    public class PauseAIEffectData : FxEffectData
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public PauseAIEffectData() : base(EffectType.PauseAI)
        {
        }

        /// <summary>
        /// 处理效果。此方法主要用于立即依赖于目标的效果。
        /// 比如伤害效果：立即伤害效果的针对单个目标；不立即伤害效果有些针对单个目标，有些针对一个范围内的目标。
        /// </summary>
        /// <param name="skill">技能。</param>
        /// <param name="caster">施法者。</param>
        /// <param name="receiver">接受者。</param>
        /// <param name="watch">是否为观看录像。</param>
        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            Character character = receiver as Character;
            if (character != null)
            {
                // Immediate data, receivers that are not Character objects and a missing processor
                // all return false. Nothing is dispersed before the new effect starts.
                if (!IsImmediately)
                {
                    EffectProcessor effectProcessor = receiver.GetEffectProcessor();
                    if (effectProcessor != null)
                    {
                        Effect effect = EffectFactory.Create(this, skill, caster, receiver, true) as Effect;
                        effect.EffectGFX = receiver.PlayGFXSFX(
                                GFXPath,
                                GFXTime,
                                GFXTimeToDisapper,
                                GFXAttachBone,
                                SFXPath);
                        effectProcessor.StartEffect(effect);
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
