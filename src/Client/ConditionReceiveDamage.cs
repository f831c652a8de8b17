/*
 * A condition that counts damage events received by the subject character, ignores damage from
 * shadow casters, and becomes true once the count reaches the descriptor's count. When the
 * threshold is reached, the caster is recorded as the last attacker in the perception context. If
 * the subject cannot be found at build time, a warning is logged and nothing is subscribed, so the
 * count stays at zero.
 */
namespace Client
{
    using Unique;
    using Metadata;
    using Unique.StageUnits;
    using CALTAVIA;
    using CALTAVIA.Fight;
    using Client.StageUnits;

    public class ConditionReceiveDamage : Condition<ReceiveDamageDescriptor>
    {
        protected int _receviceID;
		
		/// <summary>
		/// Neither building nor stopping resets this count.
		/// </summary>
		private int _beenHit;
		
		protected override bool _CalculateImpl()
		{
			return _beenHit >= _descriptor.count;
		}

        protected override void _OnBuildCompleted()
        {
            IActor actor = _finder.GetActor(_descriptor.subject);
            if (actor == null)
            {
                Unique.AI_TopFSM actorTmp = _finder as Unique.AI_TopFSM;
                LogMan.Warning("ConditionReceiveDamage: AIUnit {1} no subject {0}", _descriptor.subject.ToString(), actorTmp.Content.stageUnit.ObjectData);
            }
            else
            {
                _receviceID = Singleton<StageUnitManager>.Instance.GetCharacterID(actor.GetObjectData());
                Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.Damage, _OnDamage);
            }
        }


        protected override void _Stop()
        {
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.Damage, _OnDamage);
        }

        private void _OnDamage(StageEvent e)
        {
            DamageEvent damageDate = e as DamageEvent;

            if (damageDate.casterIsShadow)
                return;

            if (damageDate.damage.ReceiverID == _receviceID)
            {
                // Every hit from the threshold onward updates the last attacker. For example, with
                // count 3 the third, fourth and later hits each record their caster.
                if (++_beenHit >= _descriptor.count)
                {
                    Singleton<StageUnitManager>.Instance.GetObjectDataByCharacterID(damageDate.damage.CasterID, ref _tempObjDate);
                    _preceptionContext.UpdateLastAttacker(_tempObjDate);
                }
            }
        }

        private ObjectData _tempObjDate = new ObjectData();
    }
}
