/*
 * Drives a hero whose actions arrive as input rather than being chosen locally. Input stores move
 * destinations and queues cast-skill requests. The behaviour tree built in the constructor prefers
 * casting whenever the queue is non-empty, moves toward the last destination otherwise, and idles
 * when neither applies. While casting, PrepareCastSkillData runs in parallel with the roll or
 * attack nodes and copies the queue head into the shared input data each tick. CastSkillSucceed
 * pops that head once it has been executed, so the queue is consumed from the front.
 */
using System;
using System.Collections.Generic;
using Unique;
using CALTAVIA;
using FFFight = CALTAVIA.Fight;

namespace Client.Character
{
    public class RemoteHeroBehavior : HeroBehavior
    {
        private FFVector3 _destination;

        /// <summary>
        /// Read once when the type initialises, so later config changes do not affect the expiry
        /// window.
        /// </summary>
        private static readonly float _SkillEventExpirationTime = Config.coopbattleconst.skillExpirationTime;
        /// <summary>
        /// Pending casts: non-normal skills come first in arrival order, then normal attacks, which
        /// are stored with skill id 0.
        /// </summary>
        private LinkedList<HeroBevInputData> _castSkillEvents = new LinkedList<HeroBevInputData>();

        public RemoteHeroBehavior(Hero hero)
            : base(hero)
        {
            _BuildBehaviourTree();
        }

        public bool HasCastSkillEvent()
        {
            return _castSkillEvents.Count > 0;
        }

        public override void Reset(bool clearMoveToInput = true)
        {
            // Pointing the destination at the current position makes NeedMove false until a new
            // MoveTo arrives, unless a navigation agent is still set.
            if (Host != null) _destination = Host.Position;
            _castSkillEvents.ForEachEx(skill => skill.Dispose());
            _castSkillEvents.Clear();
        }

        public override void Input(HeroBevInputType inputType, HeroBevInputData data)
        {
            // Input is dropped while there is no host or its HP is zero.
            if (_CanNotAcceptInput()) return;

            if (inputType == HeroBevInputType.CastSkill)
            {
                _EnqueueCastSkillInput(data);
            }
            else if (inputType == HeroBevInputType.MoveTo)
            {
                _destination = data.vector3Data;
            }
        }

        public bool NeedMove()
        {
            // Horizontal check: a squared gap above 0.01 means the hero is more than 0.1 units
            // away.
            return CurrentNavigationAgent != null || Host.Position.SqrDistanceWithoutHeight(_destination) > 0.01f;
        }

        public void PrepareMoveToPositionData()
        {
            _inputData.intData = FFFight.StageManager.Instance.CurrentStageID;
            _inputData.vector3Data = _destination;
            _inputData.floatData = 0;
        }

        public void PrepareCastSkillData()
        {
            // Only leading expired events are removed; the loop stops at the first live one.
            _RemoveExpiredCastSkillEvent();
            if (!HasCastSkillEvent())
            {
                _ClearAttackState();
                return;
            }

            var evt = _castSkillEvents.First.Value;
            var characterId = evt.extraIntData;            
            Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetObjectDataByCharacterID(characterId, ref TempObjectData);
            ChangeCurrentEnemy(TempObjectData);

            var skillId = evt.intData;
            // A skill id the host does not own is downgraded to 0, the same value queued normal
            // attacks carry.
            if (skillId != 0)
            {
                var skill = Host.GetSkillProcessor().GetSkill(skillId);
                if (skill == null)
                {
                    skillId = 0;
                }
            }

            SetSelectSkill(skillId);
            evt.CopyTo(_inputData);
            
            _ResetSkillStatus();
        }

        /// <summary>
        /// Runs after the input copy and puts the selected skill into a ready state. Its cool time
        /// is reset; for the ultimate, the ulti cool time is also exceeded and rage filled, and for
        /// the eidolon skill the owner's eidolon power is filled. Skill 0 is skipped.
        /// </summary>
        private void _ResetSkillStatus()
        {
            if (_selectSkill == 0)
                return;
            var skill = Host.GetSkillProcessor().GetSkill(_selectSkill);
            if (skill != null)
            {
                skill.ResetCoolTime();
                if (_selectSkill == Host.GetUltiSkill())
                {
                    Host.UltiSkillCoolTime.Exceed();
                    Host.SetRage(Hero.MaxRage);
                }
                else if (_selectSkill == Host.GetEidolonSkill())
                {
                    Host.GetOwnerPlayer().SetEidolonPower(Player.MaxEidolonPower);
                }
            }
        }

        public override void CastSkillSucceed()
        {
            ClearSelectSkill();
            // Pops the head, the event PrepareCastSkillData copied into the input data;
            // LinkedList.RemoveFirst throws on an empty list, so a queued event must exist.
            _castSkillEvents.RemoveFirst();
        }

        private void _RemoveExpiredCastSkillEvent()
        {
            var node = _castSkillEvents.First;
            while (node != null && _IsEventExpired(node.Value))
            {
                var tmp = node;
                node = node.Next;
                _castSkillEvents.Remove(tmp);
            }
        }
        private void _EnqueueCastSkillInput(HeroBevInputData data)
        {
            var evt = HeroBevInputData.Create(data);
            // Normal attacks are zeroed and appended at the tail.
            if (_host.IsNormalAttack(evt.intData))
            {
                evt.intData = 0;
                _castSkillEvents.AddLast(evt);
            }
            else
            {
                // Other skills go before the first entry whose id is not positive, that is after
                // earlier skills and ahead of normal attacks: [5, 0, 0] plus skill 7 becomes [5,
                // 7, 0, 0].
                var node = _castSkillEvents.First;
                while (node != null && node.Value.intData > 0) node = node.Next;
                if (node == null)
                    _castSkillEvents.AddLast(evt);
                else
                    _castSkillEvents.AddBefore(node, evt);
            }
        }

        private bool _IsEventExpired(HeroBevInputData data)
        {
            // An event expires when it is older than the window, measured from the stage time
            // stored in floatData, or when its target no longer maps to an active battle unit.
            if (FFFight.StageManager.Instance.time - data.floatData > _SkillEventExpirationTime)
                return true;
            Singleton<Unique.StageUnits.StageUnitManager>.Instance.GetObjectDataByCharacterID(data.extraIntData, ref TempObjectData);
            return GetActiveBattleStageUnit(TempObjectData) == null;
        }

        private void _BuildBehaviourTree()
        {
            BevNode root = BevNodeSimpleFactory.CreatePrioritySelectorNode(null, null, "remoteBehaviour");
            _bevTree.SetRoot(root);


            // Listed first, but its precondition excludes any pending cast, so a queued skill
            // always pre-empts movement.
            var moveRoot = BevNodeSimpleFactory.CreateParallelNode(root, ParallelFinishCondition.Or, new BevNodePreconditionAND(
                new BevNodePreconditionNOT(new HasCastSkillEvent(this)),
                new RemoteHeroNeedMove(this)
                ), "moveTo");
            BevNodeSimpleFactory.CreateTerminalNode<PrepareMoveToPositionData>(moveRoot, null).SetBehavior(this);
            BevNodeSimpleFactory.CreateTerminalNode<MoveToPosition>(moveRoot, null).SetBehavior(this);

            var castSkillParallelRoot = BevNodeSimpleFactory.CreateParallelNode(root, ParallelFinishCondition.Or, new HasCastSkillEvent(this), "castskillroot");
            BevNodeSimpleFactory.CreateTerminalNode<PrepareCastSkillData>(castSkillParallelRoot, null).SetBehavior(this);
            
            // Roll takes priority when the selected skill is the host's roll skill; otherwise the
            // move-then-attack sequence runs if CanAttack allows it.
            var instruction = BevNodeSimpleFactory.CreatePrioritySelectorNode(castSkillParallelRoot, null, "rollorcastskill");
            BevNodeSimpleFactory.CreateTerminalNode<Roll>(instruction, new IsRollSkill(this)).SetBehavior(this);
            BevNode castSkillParallelNode = BevNodeSimpleFactory.CreateSequenceNode_NoInterval(instruction, new CanAttack(this), "castskill");
            BevNodeSimpleFactory.CreateTerminalNode<MoveToEnemy>(castSkillParallelNode, null).SetBehavior(this, MoveToTargetStrategy.Navigation);
            BevNodeSimpleFactory.CreateTerminalNode<AttackEnemy>(castSkillParallelNode, null).SetBehavior(this);


            // Fallback when neither branch's precondition holds.
            BevNodeSimpleFactory.CreateTerminalNode<Idle>(root, null);
        }

        private bool _CanNotAcceptInput()
        {
            if (_host == null || _host.HPIsZero())
                return true;
            return false;
        }

    }

    class PrepareMoveToPositionData : BevNodeTerminal
    {
        private RemoteHeroBehavior _behavior;

        public void SetBehavior(RemoteHeroBehavior bev)
        {
            _behavior = bev;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            _behavior.PrepareMoveToPositionData();
            return BevRunningStatus.Executing;
        }
    }

    class PrepareCastSkillData : BevNodeTerminal
    {
        private RemoteHeroBehavior _behavior;
        public void SetBehavior(RemoteHeroBehavior bev)
        {
            _behavior = bev;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
             _behavior.PrepareCastSkillData();
            return BevRunningStatus.Executing;
        }
    }

    class Roll : BevNodeTerminal
    {
        private RemoteHeroBehavior _behavior;
        public void SetBehavior(RemoteHeroBehavior bev)
        {
            _behavior = bev;
        }

        protected override BevRunningStatus _DoExecute(float deltaTime)
        {
            // A failed roll leaves the event queued, so it is retried on later ticks until it
            // succeeds or expires; Finish is returned either way.
            if (_behavior.Roll(_behavior.InputData.vector3Data))
            {
                _behavior.CastSkillSucceed();
            }
            return BevRunningStatus.Finish;
        }
    }


    public class HasCastSkillEvent : BevNodePrecondition<RemoteHeroBehavior>
    {
        public HasCastSkillEvent(RemoteHeroBehavior bev):base(bev)
        {
        }

        public override bool ExternalCondition()
        {
            return _content.HasCastSkillEvent();
        }
    }

    public class IsRollSkill : BevNodePrecondition<RemoteHeroBehavior>
    {
        public IsRollSkill(RemoteHeroBehavior bev)
            : base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            return _content.SelectSkill == _content.Host.GetRollSkill();
        }
    }

    public class RemoteHeroNeedMove : BevNodePrecondition<RemoteHeroBehavior>
    {
        public RemoteHeroNeedMove(RemoteHeroBehavior bev):base(bev)
        {

        }

        public override bool ExternalCondition()
        {
            return _content.NeedMove();
        }
    }

}
