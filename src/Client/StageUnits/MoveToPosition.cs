/*
 * Moves a battle unit's character either along a Bezier curve built from the descriptor's control
 * points, or to a fixed position through a NavigationAgent. _OnStart picks the mode, then either
 * sets up the curve and its travel time or allocates the agent. Each _Tick sends a direction move
 * event toward the next step. It completes when the curve time is used up or when the agent
 * reports completion. A stuck character interrupts on any tick. Completion and interruption both
 * send a stop event and release the agent.
 */
using System;
using Client.Character;
using CALTAVIA;
using CALTAVIA.FFFight;
using Metadata;
using Unique;

namespace Client.StageUnits
{
    public class MoveToPosition : Unique.ActionBase<MoveToPositionDescriptor>
    {
        public override ActionType type
        {
            get
            {
                return ActionType.MoveToPosition;
            }
        }

        protected override void _OnStart()
        {            
            _isBezierMove = _descriptor.bezierMove;
            var owner = _owner as BattleStageUnit;
            _actor = owner.Character;
            if (_actor == null)
            {
                _Interrupt();
            }
            else
            {                
                if (_isBezierMove)
                {
                    _bezierCurve = new BezierCurve();
                    var controlPoints = _descriptor.controlPoints;
                    // The current position is prepended as the first control point, so the curve
                    // starts where the character stands; e.g. two configured points become three.
                    if (_descriptor.addCurrentPosToControlPoint)
                    {
                        controlPoints = new FFVector3[controlPoints.Length + 1];
                        controlPoints[0] = _actor.Position;
                        _descriptor.controlPoints.CopyTo(controlPoints, 1);
                    }
                    _bezierCurve.SetControlPoints(controlPoints);
                    // The length is obtained with 10 as the argument and turned into a time at the
                    // current move speed; e.g. a length of 12 at speed 4 gives 3 seconds.
                    var curveLength = _bezierCurve.GetCurveLength(10);
                    _totalTime = curveLength / _actor.MoveSpeed;
                   
                    _curMoveTime = 0;
                }
                else
                {
                    if (_descriptor.position == null)
                    {
                        LogMan.Error("@策划，行为MoveToPosition配置错误！ai id ={0}", _owner.AITemplateID);
                        _Interrupt();
                    }
                    else
                    {
                        var targetPos = _descriptor.position.value;
                        // Within one tenth of a second's travel, e.g. under 0.5 at speed 5, the
                        // character is snapped onto the target and the action interrupts rather
                        // than completes.
                        if (FFVector3.Distance(targetPos, _actor.Position) < _actor.MoveSpeed * 0.1f)
                        {
                            _actor.Position = _descriptor.position.value;
                            _Interrupt();                            
                        }
                        else
                            _agent = NavigationAgent.Alloc(
                                _actor.Position,
                                _descriptor.position.GetData(_context.GetVariableProvider()),
                                NavigationAgent.PolicyMoveToStaticPosition);
                        
                    }
                }
            }
        }

        protected override void _Tick(float deltaTime)
        {
            // GetStuck is checked before either mode runs, so a stuck character ends the action as
            // interrupted.
            if(_actor.GetStuck)
            {
                _Interrupt();
                return;
            }
            if (_isBezierMove)
            {
                if (_curMoveTime >= _totalTime)
                {
                    _Complete();
                }
                else
                {
                    var stepPos = _MoveStepAlongBezierCuver(deltaTime);
                    using (var evnt = MoveEvent.Create(MoveEvent.Mode.Direction, stepPos - _actor.Position))
                    {
                        _actor.InputFSMEvent(evnt);
                    }
                }
            }
            else
            {
                if (_agent.IsComplete())
                {
                    var pos = _actor.Position;
                    //一次Move花费的时间，并不是一个固定值，无论使用inputer还是ai决策，都是不会回到一个跟上一个确定时间节点在同样位置的情况的，要有表现问题，建议使用tween
                    //强行使得位置拉回的问题：
                    //使用tween会导致不匹配的世界方向的问题
                    //不修正会导致不够精确的问题
                    //但毕竟路点误差不能超过0.1米
                    if ((_agent.GetTarget() - pos).magnitude > 0.1f)
                    {
                        _actor.Position = _agent.GetTarget();
                    }
                    _Complete();
                }
                else
                {
                    var pos = _actor.Position;
                    // The agent is first told the actual position, then asked for the point one
                    // tick's travel ahead; the move direction is that point minus the current
                    // position.
                    _agent.OnMoved(pos);
                    var forword = _agent.MoveStep(deltaTime * _actor.MoveSpeed);
                    using (var evnt = MoveEvent.Create(MoveEvent.Mode.Direction, forword - pos))
                    {
                        _actor.InputFSMEvent(evnt);
                    }
                }
            }
        }

        private FFVector3 _MoveStepAlongBezierCuver(float deltaTime)
        {
            // Curve time advances by a fifth of deltaTime (0.1 × 2), then is stepped further until
            // the sampled point is at least one tick's travel from the character; e.g. a deltaTime
            // of 0.1 gives a tickTime of 0.01, so _curMoveTime first grows by 0.02.
            float tickTime = deltaTime * 0.1f;
            _curMoveTime += tickTime * 2;
            float distance = 0;

            float curDist = _actor.MoveSpeed * deltaTime;

            var startPos = _actor.Position;
            FFVector3 stepPos = _actor.Position;
            while (distance < curDist)
            {
                stepPos = _bezierCurve.InterpolatePosition(_curMoveTime / _totalTime);
                // The height is pinned to the start height, so only horizontal distance counts and
                // the move direction stays flat.
                stepPos.y = startPos.y;
                distance = (stepPos - _actor.Position).magnitude;
                if (distance < curDist)
                {
                    // Each extra step is the remaining distance divided by speed, but never less
                    // than tickTime, so the loop always moves forward.
                    float tmpTime = (curDist - distance) / _actor.MoveSpeed;
                    _curMoveTime += Math.Max(tmpTime, tickTime);

                    // Past the end of the curve the final point is used and the loop stops; the
                    // next _Tick then sees _curMoveTime ≥ _totalTime and completes.
                    if (_curMoveTime > _totalTime)
                    {
                        stepPos = _bezierCurve.InterpolatePosition(1.0f);
                        break;
                    }
                }
                else
                {
                    break;
                }
            }

            return stepPos;
        }

        protected override void _OnCompleted()
        {
            // _Complete is only reached from _Tick, after _OnStart has set _actor, so no null
            // check is made here.
            _actor.InputFSMEvent(new StopMoveEvent());
            NavigationAgent.DeallocAndSetNull(ref _agent);
        }

        protected override void _OnInterrupt()
        {
            if (_actor != null)
                _actor.InputFSMEvent(new StopMoveEvent());
            // The agent is released here in both modes; in Bezier mode the field is still null.
            NavigationAgent.DeallocAndSetNull(ref _agent);
        }

        protected override void _PrepareRecycle()
        {
            _actor = null;
        }

        private NavigationAgent _agent = null;
        private BezierCurve _bezierCurve = null;
        private float _totalTime = 0;
        private float _curMoveTime = 0;

        private bool _isBezierMove = false;
        private Character.Character _actor;
    }
}
