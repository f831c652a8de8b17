/*
 * Starts a caster-side effect of type PauseStageExceptCaster, with no receiver and with GFX and
 * SFX on the caster, when the configured check passes.
 */
namespace CALTAVIA.Fight
{
    /// <summary>
    /// 暂停除了施法者外的整个舞台效果。
    /// </summary>
    public class PauseStageExceptCasterEffectData : FxEffectData
    {
        /// <summary>
        /// 构造函数。
        /// </summary>
        public PauseStageExceptCasterEffectData() : base(EffectType.PauseStageExceptCaster)
        {

        }

        public override bool OnlyUseCaster()
        {
            return true;
        }

        public override bool ProcessEffect(ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool watch)
        {
            // IsEffectEffective is checked against the pause_stage_except_caster config value
            // first. If the check fails, nothing is created and false is returned.
            if (!IsEffectEffective(caster, Config.skilleffectconst.pause_stage_except_caster))
            {
                return false;
            }

            EffectProcessor effectProcessor = caster.GetEffectProcessor();
            if (effectProcessor != null)
            {
                if (!IsImmediately)
                {
                    // Effects of this type are dispersed on the caster's processor before the new
                    // one is created and started. Immediate data returns false.
                    effectProcessor.DisperseEffects(EffectType);
                    Effect effect = EffectFactory.Create(this, skill, caster, null, true) as Effect;
                    effect.EffectGFX = caster.PlayGFXSFX(
                            GFXPath,
                            GFXTime,
                            GFXTimeToDisapper,
                            GFXAttachBone,
                            SFXPath);
                    effectProcessor.StartEffect(effect);
                    return true;
                }
            }

            return false;
        }
    }
}
