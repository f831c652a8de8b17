/*
 * Starts a timed shell effect on the receiver, but only when the receiver's processor returns true
 * from DisperseEffects called with this data. It then disperses Attract effects and starts the new
 * effect, with GFX and SFX played on the receiver.
 */
#region using


#endregion

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 外壳效果，防止被tag住。
    /// </summary>
    public class ShellEffectData : FxEffectData
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public ShellEffectData() : base(EffectType.Shell)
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
            EffectProcessor effectProcessor = receiver.GetEffectProcessor();
            if (effectProcessor != null)
            {
                // A false result here ends processing and returns false before anything is
                // created. Immediate data also returns false, but only after this call has run.
                if (effectProcessor.DisperseEffects(this))
                {
                    if (!IsImmediately)
                    {
                        effectProcessor.DisperseEffects(EffectType.Attract);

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
