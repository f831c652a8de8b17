using Client.Character;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Timed damage: DamageEffectData hands over the base damage it worked out; at every interval
    /// of the data (once, at the start, when the interval is 0) critical and miss are rolled and
    /// the damage is resolved and dealt as the immediate path does (without the sharing among
    /// partners). With Watch the hit, critical and block skill events fire.
    /// </summary>
    public class DamageEffect : Effect
    {
        public DamageInfo DamageInfo;
        public bool Watch;

        public override void OnStateStart()
        {
            if (Data.IntervalTime <= 0f)
            {
                _ApplyDamage();
            }
        }

        public override void OnStateInterval()
        {
            _ApplyDamage();
        }

        public override void OnPreRecycle()
        {
            DamageInfo = default(DamageInfo);
            Watch = false;
            base.OnPreRecycle();
        }

        private void _ApplyDamage()
        {
            Character target = _receiver as Character;
            DamageEffectData data = Data as DamageEffectData;
            if (target == null || data == null || _caster == null || target.HPIsZero())
                return;

            DamageInfo middleDamage = DamageInfo;
            SkillUtil.ProcessCriticalAndMiss(_caster, _receiver, _skill, ref middleDamage);
            middleDamage = SkillUtil.CalculateDamage(_caster, _receiver, _skill, data, middleDamage, DamageInfo.Damage, RandomStatus.Record);
            Singleton<FightRecordMan>.Instance.OnSyncHP(middleDamage.CasterID);
            Singleton<FightRecordMan>.Instance.OnSyncHP(middleDamage.ReceiverID);
            Singleton<FightRecordMan>.Instance.OnValidateDamage(_skill, middleDamage.CasterID, middleDamage.ReceiverID, data, middleDamage.Damage);

            Skill skillInstance = Watch ? _skill as Skill : null;
            if (target.Damage(middleDamage))
            {
                if (skillInstance != null)
                {
                    if (middleDamage.Critical)
                    {
                        skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Critical, _caster, _receiver, data);
                    }
                    skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Hit, _caster, _receiver, data);
                }
            }
            else if (skillInstance != null && middleDamage.Block)
            {
                skillInstance.TriggerSkillEventBlock(SkillEventConditionType.Block, _caster, _receiver, data);
            }
        }
    }
}
