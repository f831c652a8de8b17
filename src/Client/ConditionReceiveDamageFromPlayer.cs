/*
 * A condition that becomes true once a hero damages the subject or, with watchNearbyPartner set, a
 * partner NPC within the subject's view-share radius. The leader and non-leader flags choose which
 * heroes count. Shadow casters are ignored. A qualifying hit records the caster as the last
 * attacker in the perception context. If the subject is missing at build time, an error is logged
 * and no event is subscribed.
 */
namespace Client
{
    using Unique;
    using Metadata;
    using Unique.StageUnits;
    using CALTAVIA.Fight;
    using Client.StageUnits;
    using Client.Character;
    using CALTAVIA;

    public class ConditionReceiveDamageFromPlayer : Condition<ReceiveDamageFromPlayerDescriptor>
    {
        protected int _receviceID;
        private bool _beenHit = false;

        protected override bool _CalculateImpl()
        {
            return _beenHit;
        }

        protected override void _OnBuildCompleted()
        {
            IActor actor = _finder.GetActor(_descriptor.subject);
            if (actor == null)
            {
                Unique.AI_TopFSM actorTmp = _finder as Unique.AI_TopFSM;
                LogMan.Error("ConditionReceiveDamage: AIUnit {1} no subject {0}", _descriptor.subject.ToString(), actorTmp.Content.stageUnit.ObjectData);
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

            // With watchNearbyPartner set, every damage event passes this gate, and the partner
            // checks below decide.
            if (damageDate.damage.ReceiverID == _receviceID || _descriptor.watchNearbyPartner)
            {
                Hero damageHero = Singleton<HeroManager>.Instance.GetHero(damageDate.damage.CasterID);

                // Only damage cast by a hero counts. The two flags choose leaders, non-leaders or
                // both, and with both flags off nothing matches.
                if (damageHero != null && ((_descriptor.fromLeader && damageHero.IsLeader() )
                    || (_descriptor.fromNonLeader && !damageHero.IsLeader())) )
                {
                    // Damage to another unit counts only if both units are NPCs in partner camps
                    // and within the subject's view-share radius.
                    if (damageDate.damage.ReceiverID != _receviceID)
                    {
                        NPC you = NPCManager.Instance.GetNPC(_receviceID);
                        NPC other = NPCManager.Instance.GetNPC(damageDate.damage.ReceiverID);

                        if (you == null || other == null)
                            return;

                        if (!EffectData.IsPartner(you.Camp, other.Camp))
                            return;

                        // Compares squared values to avoid a square root. For example, a radius of
                        // 5 allows a squared distance of up to 25.
                        if ((you.Position - other.Position).sqrMagnitude > you.TemplateData.viewShareRadius * you.TemplateData.viewShareRadius)
                        {
                            return;
                        }
                    }

                    Singleton<StageUnitManager>.Instance.GetObjectDataByCharacterID(damageDate.damage.CasterID, ref _tempObjDate);
                    _preceptionContext.UpdateLastAttacker(_tempObjDate);

                    _beenHit = true;
                }
            }
        }

        private ObjectData _tempObjDate = new ObjectData();
    }
}
