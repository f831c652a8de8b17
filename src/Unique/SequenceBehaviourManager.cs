/*
 * Runs queued actions strictly one after another. DoAction only enqueues the descriptor and
 * context, and Tick creates each action when nothing is current. It then keeps starting and
 * ticking in a loop, so several instant actions can finish within one Tick. Completions are
 * counted per fight turn, and more than 200 in one turn is logged as a crash and triggers a debug
 * break.
 */
using CALTAVIA;
using System;
using System.Collections.Generic;
using Metadata;
using CALTAVIA.Fight;

namespace Unique
{
	public class SequenceBehaviourManager : BehaviourManager
	{
		/// <summary>
		/// Null when idle; it is handed to the factory's Destroy on completion or stop.
		/// </summary>
		public ActionBase _currentAction = null;
		public readonly Queue<ActionData> _sequenceUnitActions = new Queue<ActionData>(32);

		/// <summary>
		/// Descriptors of actions finished during the current turn; cleared when the turn changes.
		/// </summary>
		public readonly HashSet<ActionDescriptor> _currentFrameDoneActionDescriptors = new HashSet<ActionDescriptor>();

		private int _currentTurn = 0;
		private int _currentFrameDoneActionsCount = 0;

		public SequenceBehaviourManager(StageUnits.StageUnit owner_) : base(owner_) { }

		public override void Tick(float deltaTime)
		{
			// Counters reset when FightCoreMan's turn changes, so the limit of 200 applies per
			// turn rather than per Tick call.
			if (_currentTurn != FightCoreMan.Instance.CurrentTurn())
			{
				_currentTurn = FightCoreMan.Instance.CurrentTurn();
				_currentFrameDoneActionsCount = 0;
				_currentFrameDoneActionDescriptors.Clear();
			}

			_TickUnitNotCompleted(deltaTime);

			if (_currentFrameDoneActionsCount > 200)
			{
				LogMan.Crash("Action Sequence Loop in one frame! [owner]={0}, [ai]={1}", owner.ObjectData, owner.AITemplateID);
				FightExteranlAPI.Instance.DebugBreak();
			}
		}

		public override void DoAction(ActionDescriptor desc, BehaviourContext context)
		{
			_sequenceUnitActions.Enqueue(new ActionData() { desp = desc, context = context });
		}

		public override void StopAllAction(bool interruptCurrentAction = false)
		{
			if (_currentAction != null)
			{
				_currentAction.Cancel();
				ActionFactory.Instance.Destroy(ref _currentAction);
			}

			if (_sequenceUnitActions.Count > 0)
			{
				// Queued entries are only data, so they are dropped without being cancelled.
				_sequenceUnitActions.Clear();
			}
		}

		/// <summary>
		/// 判断是否有任何单位动作正在运行
		/// </summary>
		public override bool HasRunningAction()
		{
			return _currentAction != null;
		}

		private void _TickUnitNotCompleted(float deltaTime)
		{
			bool noCurrentAction = _currentAction == null;
			bool noSequenceActions = _sequenceUnitActions.Count == 0;
			if (noCurrentAction && noSequenceActions)
			{
				return;
			}
			
			// An action created here is not ticked on the loop's first pass, because
			// noCurrentAction is still true; that pass only refreshes the flags, and the next pass
			// runs the action.
			if (noCurrentAction)
			{
				ActionData sequenceAction = _sequenceUnitActions.Dequeue();
				_currentAction = _CreateAction(sequenceAction);
			}

			while (true)
			{
				if (!noCurrentAction)
				{
					// The first call only starts the action. For example, three queued actions
					// that complete in Start are all finished and destroyed within one Tick,
					// adding 3 to the count.
					bool result = _TickAction(_currentAction, deltaTime);
					if (result)
					{
						if (_currentAction != null)
							_currentFrameDoneActionDescriptors.Add(_currentAction.desc);
						_currentFrameDoneActionsCount++;

						ActionFactory.Instance.Destroy(ref _currentAction);

						if (_currentFrameDoneActionsCount > 200)
						{
							LogMan.Crash("Action Sequence Loop in one frame! [owner]={0}, [ai]={1}", owner.ObjectData, owner.AITemplateID);
							FightExteranlAPI.Instance.DebugBreak();
							// Stops this Tick's loop; entries still in the queue stay there for
							// later Ticks.
							break;
						}
					}
					else
					{
						break;
					}
				}

				noCurrentAction = _currentAction == null;
				noSequenceActions = _sequenceUnitActions.Count == 0;
				if (noCurrentAction && noSequenceActions)
				{
					break;
				}

				if (noCurrentAction)
				{
					ActionData sequenceAction = _sequenceUnitActions.Dequeue();
					_currentAction = _CreateAction(sequenceAction);
				}

				// 如果做完了自动进行下一个动作
				if (_currentAction == null)
					break;
			}
		}

		private ActionBase _CreateAction(ActionData data)
		{
			ActionBase action = ActionFactory.Instance.Create(data.desp);
			action.SetBehaviourData(data.context, this);
			return action;
		}
	}
}
