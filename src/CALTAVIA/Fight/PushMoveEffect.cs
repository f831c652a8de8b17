/*
 * Moves the caster along its forward direction at a fixed speed and pushes the targets it sweeps
 * through by the same vector. Each tick it collects valid receivers between the old and new
 * positions into a push list that lasts for the whole effect. It then moves all of them unless any
 * resists pushing, in which case the caster's own move for that tick is undone. The caster's hit
 * layer is switched to scene-only at start and restored at finish.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using UnityEngine;

namespace CALTAVIA.Fight
{
    //推拉移动
    public class PushMoveEffect : Effect
    {
        private readonly List<ISkillReceiver> _targetList = new List<ISkillReceiver>();
        /// <summary>
        /// Every receiver caught so far, without duplicates; only recycling clears it, so a target
        /// caught once keeps being pushed on later ticks.
        /// </summary>
        private readonly List<ISkillReceiver> _pushList = new List<ISkillReceiver>();
        private PushMoveEffectData _data;

        private int hitLayer;

        protected override void _OnInit(EffectData data, ISkill skill, ISkillCaster caster, ISkillReceiver receiver, bool canDisperse = true)
        {
            _data = data as PushMoveEffectData;
        }

        public override void OnPreRecycle()
        {
            _targetList.Clear();
            _pushList.Clear();
            base.OnPreRecycle();
        }

        public override void OnStateStart()
        {
            var hoster = _caster as Character;
            if(hoster != null)
            {
                hitLayer = hoster.hit.layer;
                hoster.HitLayer = LayerConstants.OnlyCastSceneLayer;
            }
        }

        public override bool OnStateTick(float deltaTime)
        {
            // With StopWhenSkillInterrupted, returning false ends the effect once the owning skill
            // stops effecting; a null skill never stops it here.
            if(_data.StopWhenSkillInterrupted)
            {
                if(_skill != null && !_skill.IsEffecting)
                {
                    return false;
                }
            }
            var hoster = _caster as Character;
            if (hoster != null && hoster.IsActive())
            {
                PushMoveEffectData data = Data as PushMoveEffectData;
                var oldPosition = hoster.Position;
                // Clamps the step to the time left, so total travel is at most Speed ×
                // EffectiveTime; e.g. deltaTime 0.1 with 0.04 left gives 0.04, and 0 once time is
                // up.
                float time = Math.Min(deltaTime, Math.Max(0, EffectiveTime - CurrentTime));
                float distance = data.Speed * time;

                //执行自己位移
                CALTAVIA.FFVector3 moveVec = hoster.Forward.ToVector3() * distance;
                hoster.PhysicsMove(moveVec);

                //开始推人：判断目标物体是否是符合ET的单位
                _targetList.Clear();
                // Sweeps from the pre-move position to the new actor position, so targets passed
                // within one tick are still found.
                SkillReceiverCollector.Collect(
                    oldPosition,
                    hoster.GetActorPosition(),
                    _caster, 
                    (EffectTargetType)data.TargetType, 
                    data.AreaType, 
                    data.AreaRadius, 
                    data.AreaRange, 
                    _targetList, 
                    (HeroElement)data.ElementType,
                    data.IgnoreTargetable,
                    null);

                for (int i = 0; i < _targetList.Count; i++)
                {
                    // With OnlyPushTarget only the skill's own receiver is kept, which needs
                    // _skill to be set.
                    ISkillReceiver receiver = _targetList[i];
                    //检测目标判定
                    if (data.OnlyPushTarget && receiver.GetID() != _skill.Receiver.GetID())
                        continue;

                    if (!_pushList.Contains(receiver))
                    {
                        _pushList.Add(receiver);
                    }
                }
                _targetList.Clear();

                //抗推拉处理
                bool canPush = true;
                // A single resisting target, by RESIST_PUSHMOVE status or CanPush false in its
                // data, blocks the push for everyone this tick; receivers that are not Characters
                // never block.
                for (int i = 0; i < _pushList.Count; i++)
                {
                    Character target = _pushList[i] as Character;
                    if (target != null)
                    {
                        //判断不能被推
                        if (target.GetStatus(StatusType.RESIST_PUSHMOVE) || !target.GetCharacterData().CanPush)
                        {
                            canPush = false;
                        }
                    }
                }

                //计算位移
                if (canPush)
                {
                    for (int i = 0; i < _pushList.Count; i++)
                    {
                        Character target = _pushList[i] as Character;
                        if (target != null && target.IsActive())
                        {
                            target.PhysicsMove(moveVec);
                        }
                    }
                }
                else
                {
                    // Blocked: the caster goes back to where it started this tick, so it cannot
                    // advance through a resisting target.
                    hoster.Position = oldPosition;
                }

            }
            return true;
        }

        public override void OnStateFinish(bool interrupt)
        {
            var hoster = _caster as Character;
            if(hoster != null)
            {
                hoster.HitLayer = hitLayer;
            }
        }
    }
}
