/*
 * Moves a character step by step toward an attack spot around a target. Start either takes a given
 * spot or asks CharacterPositionMan for one. Tick, called each frame, returns the next position,
 * re-allocating when the target moves and chasing the target directly once the spot proves
 * unreachable or too far. Movement is a straight line for NoNavigation, otherwise through a lazily
 * created navigation agent; Stop releases the agent and the reservation.
 */
using System;
using Unique;
using CALTAVIA.Fight;
using Client;
using Client.Character;
using Client.StageUnits;

namespace CALTAVIA
{
	public class MoveToAllocatedPos : IPoolItem, IDisposable
	{
		float _stopDistance;
		Character _actor;
		Character _target;
		FFVector3 _allocatedAttackPos;		
		/// <summary>
		/// Starts far from any real position, so the first Tick treats the target as moved.
		/// </summary>
		FFVector3 _lastTargetPos = new FFVector3(float.MaxValue, 0, 0);
		bool _runToTarget;
		bool _finished = true;
		FFFight.NavigationAgent _agent;
		MoveToTargetStrategy _strategy = MoveToTargetStrategy.None;
		bool _allocatedPosReachable;
		/// <summary>
		/// Game time after which the distance-based re-allocation check may run again.
		/// </summary>
		float _tryReApplyPos;

		public bool Finished { get { return _finished; } }
		
		static Pool<MoveToAllocatedPos> _pool = new Pool<MoveToAllocatedPos>(()=>new MoveToAllocatedPos());
		
		public static MoveToAllocatedPos Create()
		{
			return _pool.Spawn();
		}

		public static MoveToAllocatedPos Create(Character actor, Character target, float stopDistance)
		{
			MoveToAllocatedPos obj = _pool.Spawn();
			obj.SetData(actor, target, stopDistance);
			return obj;
		}

		public void SetData(Character actor, Character target, float stopDistance)
		{
			_actor = actor;
			_target = target;
			_stopDistance = stopDistance;
		}

		public void Start(FFVector3 alloctedPos, bool reachable, MoveToTargetStrategy strategy)
		{
			// A given spot is recorded as a valid reservation even when reachable is false.
			CharacterPositionMan.Instance.StartMoveToAlloctedPos(_actor, alloctedPos, true);

			_allocatedAttackPos = alloctedPos;
			_allocatedPosReachable = reachable;

			_finished = false;
			_runToTarget = strategy == MoveToTargetStrategy.NoNavigation;
			SetStrategy(strategy);
		}

		public void Start(MoveToTargetStrategy strategy)
		{
			_finished = false;
			_runToTarget = strategy == MoveToTargetStrategy.NoNavigation;
			SetStrategy(strategy);

			if (!_runToTarget)
				_GetAttackPosition();			
		}

		/// <summary>
		/// Switching between two set strategies drops the agent, so the next Tick builds one with
		/// the new policy.
		/// </summary>
		void SetStrategy(MoveToTargetStrategy strategy)
		{
			if (_strategy == MoveToTargetStrategy.None)
			{
				_strategy = strategy;
			}
			else if(_strategy != strategy)
			{
				_strategy = strategy;

				FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);
			}
		}

		public void Stop()
		{
			_finished = true;
			
			FFFight.NavigationAgent.DeallocAndSetNull(ref _agent);

			_strategy = MoveToTargetStrategy.None;

			if (_actor != null)
			{
				_actor.StopMove();
				CharacterPositionMan.Instance.StopMoveToAlloctedPos(_actor.ID);
			}
		}
		
		public FFVector3 Tick(float deltaTime)
		{
			// A zero vector is returned whenever movement has ended, so callers should check
			// Finished rather than the value.
			if (Finished) return FFVector3.zero;

			if (!(_actor != null && _target != null) || _target.destroyed)
			{
				_finished = true;
				return FFVector3.zero;
			}

			FFVector3 actorPos = _actor.Position;
			FFVector3 targetPos = _target.Position;

			// Heights are levelled to the actor's, so only horizontal target movement counts as
			// moving.
			targetPos.y = _lastTargetPos.y = actorPos.y;

			bool notifyAgent = false;

			if (!ExtendedFFVector.EqualsEx(targetPos, _lastTargetPos))
			{
				if (!_runToTarget && (!_allocatedPosReachable || _NeedReApplyAttackPos()))
				{
					_GetAttackPosition();
					notifyAgent = true;
				}

				_lastTargetPos = targetPos;
			}

			bool reachDest = false;

			if(_allocatedPosReachable && !_runToTarget)
			{
				targetPos = _allocatedAttackPos;
				// The arrival threshold is 0.55 of one frame's movement: speed 5 and deltaTime
				// 0.02 give 0.055.
				float distance = _actor.MoveSpeed * deltaTime * 0.55f;
				reachDest = ExtendedFFVector.SqrDistanceWithoutHeight(targetPos, actorPos) < distance * distance;
				// If the actor stands at the spot but is still beyond stopDistance from the
				// target, it gives up the reservation and runs at the target itself.
				if (reachDest && (actorPos - _target.Position).magnitude > _stopDistance)
				{
					reachDest = false;
					notifyAgent = true;
					_runToTarget = true;
					targetPos = _target.Position;
					CharacterPositionMan.Instance.StopMoveToAlloctedPos(_actor.ID);
				}
			}
			else//目标周围区域无法到达,只能追着目标后面跑
				reachDest = (targetPos - actorPos).sqrMagnitude < _stopDistance * _stopDistance;

			// Being stuck also ends the move.
			if (reachDest || _actor.GetStuck)
			{
				_finished = true;
				return FFVector3.zero;
			}

			if (_strategy == MoveToTargetStrategy.NoNavigation)
			{
				return (targetPos - actorPos).normalized * _actor.MoveSpeed * deltaTime + actorPos;
			}
			else
			{
				if(_agent == null)
				{
				    FFFight.NavigationAgent.Policy policy = FFFight.NavigationAgent.PolicyMoveToLiveUnit;
				    // CapsuleCastBeforeNavigation adds a capsule cast, sized to the actor, against
				    // scene, wall and dynamic-object layers.
				    if (_strategy == MoveToTargetStrategy.CapsuleCastBeforeNavigation)
				    {
				        policy.capsulecastFirst = true;
				        policy.capsulecastParams = new FFFight.NavigationAgent.Policy.CapsuleCastParams
				        {
				            height = _actor.Height,
				            radius = _actor.Radius,
				            mask = LayerConstants.SceneLayerMask | LayerConstants.WallForCameraAndUnitLayerMask | LayerConstants.DynamicObjectLayerMask,
				        };
				    }
				    _agent = FFFight.NavigationAgent.Alloc(actorPos, targetPos, policy);
				}
			
				_agent.OnMoved(actorPos);
				// The agent is told to replan when the spot changed this frame or its current path
				// is complete.
				_agent.UpdateTargetPos(deltaTime, targetPos, notifyAgent || _agent.IsComplete());
				var toPos = _agent.MoveStep(_actor.MoveSpeed * deltaTime);
			    return toPos;
			}
		}

		bool _NeedReApplyAttackPos()
		{
			if (CharacterPositionMan.Instance.NeedReApplyPosition(_target, _actor, _allocatedAttackPos, _stopDistance))
				return true;
			else
			{
				// Once the throttle time has passed, an actor still beyond stopDistance forces
				// re-allocation; otherwise the next check is pushed back 0.2 seconds.
				if (StageManager.Instance.time > _tryReApplyPos)
				{
					if ((_actor.Position - _target.Position).sqrMagnitude > _stopDistance * _stopDistance)
					{
						return true;
					}

					_tryReApplyPos += 0.2f;
				}
				
				return false;
			}
		}

		void _GetAttackPosition()
		{
			_allocatedPosReachable = CharacterPositionMan.Instance.AllocatePosition(_actor, _target, _stopDistance, out _allocatedAttackPos);

			_tryReApplyPos = StageManager.Instance.time + 0.2f;

			CharacterPositionMan.Instance.StartMoveToAlloctedPos(_actor, _allocatedAttackPos, _allocatedPosReachable);
		}

		public void OnPreRecycle()
		{
			// A running move is stopped so its reservation and agent are released before reuse.
			if (!Finished)
				Stop();

			_actor = null;
			_target = null;
		}

		public void Dispose()
		{
			if(_pool != null)_pool.Recycle(this);
			_actor = null;
		}
	}
}
