/*
 * A condition that becomes true once a watched monster, chosen by character ID or by template ID,
 * reaches the wanted state: spawned when dead_alive is false, dead when it is true. Building
 * subscribes to monster spawn and death stage events. The handlers only ever set _matchCondition
 * to true, and only a rebuild resets it. Stopping clears the target and drops both subscriptions.
 */
namespace Client
{
    using Unique;
    using Unique.StageUnits;
    using Metadata;
    using CALTAVIA.Fight;
    using CALTAVIA;

    public class ConditionMonsterState : Condition<MonsterStateDescriptor>
    {
        protected int _target;
        private bool _matchCondition = false;

        protected override bool _CalculateImpl()
        {
            // The identity check depends on the mode: with templates off it needs a nonzero
            // character ID, and with templates on it needs a nonzero template ID. If that ID is
            // missing, the descriptor's completeWhenError decides the result.
            if ((_target == 0 && !_descriptor.useTemplate) || (_descriptor.useTemplate && _descriptor.templateID == 0))
            {
                return _descriptor.completeWhenError;
            }

            return _matchCondition;
        }

        protected override void _OnBuildCompleted()
        {
            _target = _descriptor.characterID;
            _matchCondition = false;
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.SubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);

            // Runs one check at build time with no event, so a character target that is already
            // dead, when death is wanted, counts at once. In template mode a null event matches
            // nothing.
            _OnMonsterDead(null);
        }

        private void _OnMonsterSpawn(StageEvent stageEvent)
        {
            // False asks for a spawn and true asks for a death, so spawn events are ignored when a
            // death is wanted.
            bool matchStatus = _descriptor.dead_alive;

            MonsterSpawnEvent monsterSpawnEvent = stageEvent as MonsterSpawnEvent;
            if (monsterSpawnEvent != null && matchStatus == false)
            {
                if (_descriptor.useTemplate && monsterSpawnEvent.monster.GetTemplateID() == _descriptor.templateID)
                {
                    _matchCondition = true;
                }
                else if (monsterSpawnEvent.monster.UnitId == _target)
                {
                    _matchCondition = true;
                }
            }
        }

        private void _OnMonsterDead(StageEvent stageEvent)
        {
            bool matchStatus = _descriptor.dead_alive;

            bool isTarget = false;
            
            if (_descriptor.useTemplate)
            {
                MonsterDeadEvent monsterDeadEvent = stageEvent as MonsterDeadEvent;
                if (monsterDeadEvent != null 
                    && (_descriptor.templateID == monsterDeadEvent.Info.NPCTemplateID 
                    || _descriptor.templateID == 0))
                {
                    isTarget = true;
                }
            }
            else
            {
                // For character targets the manager's dead state is compared with the wanted
                // state, and the event is not read. For example, wanting death (true) with the
                // unit dead (true) marks it as the target.
                isTarget = Singleton<StageUnitManager>.Instance.IsDeadMonster(_target) == matchStatus;
            }

            //死亡时检测
            if (isTarget && matchStatus)
            {
                _matchCondition = true;
            }
        }

        protected override void _Stop()
        {
            _target = 0;

            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterSpawn, _OnMonsterSpawn);
            Singleton<StageEventManager>.Instance.UnsubscribeEvent(StageEventType.MonsterDead, _OnMonsterDead);
        }
    }
}
