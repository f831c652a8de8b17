/*
 * Runs actions from three pools on every Tick. Always-existing actions are ticked but never
 * removed by Tick. For the sequence list only the head is ticked, and it is dropped once finished.
 * Every parallel action is ticked, and finished ones are removed after the walk. DoAction feeds
 * the sequence pool, AddUnitAction lets the caller pick a pool, and StopAllAction cancels and
 * clears the pools.
 */
using System.Collections.Generic;
using Metadata;

namespace Unique
{
	public class ComplexBehaviourManager : BehaviourManager
	{
		public enum Usage
		{
			Sequence,
			Parallel,
			AlwaysExsit,
		};

		public ComplexBehaviourManager(StageUnits.StageUnit owner_) : base(owner_) { }

		private LinkedList<ActionBase> _sequenceUnitActions = new LinkedList<ActionBase>();
		private LinkedList<ActionBase> _parallelUnitActions = new LinkedList<ActionBase>();
		private List<ActionBase> _alwaysExsitUnitActions = new List<ActionBase>();
		/// <summary>
		/// Scratch list of finished parallel actions, removed after the walk so that the linked
		/// list is not changed while it is being traversed.
		/// </summary>
		private List<ActionBase> _deleted = new List<ActionBase>();

		public override void Tick(float deltaTime)
		{
			for (int i = 0; i < _alwaysExsitUnitActions.Count; ++i)
			{
				var action = _alwaysExsitUnitActions[i];
				// The result is ignored: finished always-existing actions stay listed until
				// StopAllAction clears them.
				_TickAction(action, deltaTime);
			}

			var firstNode = _sequenceUnitActions.First;
			if (firstNode != null)
			{
				var unit = firstNode.Value;
				// Only the head runs, so sequence actions run one at a time, and a successor first
				// starts on the next Tick.
				if (_TickAction(unit, deltaTime))
				{
					_sequenceUnitActions.RemoveFirst();
				}
			}

			var node = _parallelUnitActions.First;
			// The walk stops at the node that was last when it began, so parallel actions added
			// during this walk are first ticked on the next Tick.
			var lastNode = _parallelUnitActions.Last;
			while (node != null)
			{
				var action = node.Value;
				if (_TickAction(action, deltaTime))
				{
					_deleted.Add(action);
				}
				node = node == lastNode ? null : node.Next;
			}

			for (int i = 0; i < _deleted.Count; ++i)
			{
				var action = _deleted[i];
				_parallelUnitActions.Remove(action);
			}
			_deleted.Clear();
		}

		public override void DoAction(ActionDescriptor desc, BehaviourContext context)
		{
			AddUnitAction(desc, context, Usage.Sequence);
		}

		public override void StopAllAction(bool interruptCurrentAction = false)
		{
			StopAllAction(Usage.Sequence, false);
			StopAllAction(Usage.Parallel, false);
			StopAllAction(Usage.AlwaysExsit, false);
		}

		public override bool HasRunningAction()
		{
			return this.HasRunningAction(Usage.Sequence) ||
			       this.HasRunningAction(Usage.Parallel) ||
			       this.HasRunningAction(Usage.AlwaysExsit);
		}

		/// <summary>
		/// 添加单位动作
		/// </summary>
		public void AddUnitAction(ActionDescriptor desc, BehaviourContext context, Usage usage)
		{
			// The factory builds the action from its descriptor, and it is bound to the context
			// and this manager before being queued; it first starts on a later Tick.
			ActionBase unitAction = ActionFactory.Instance.Create(desc);
			unitAction.SetBehaviourData(context, this);
			_AddUnitAction(unitAction, usage); // 不允许马上运行，这样会导致堆栈溢出
		}

		/// <summary>
		/// 立即结束所有单位动作
		/// </summary>
		public void StopAllAction(Usage usage, bool interruptCurrentAction = false)
		{
			switch (usage)
			{
				case Usage.Sequence:
				{
					var iterator = _sequenceUnitActions.GetEnumerator();
					while (iterator.MoveNext())
					{
						var action = iterator.Current;
						action.Cancel();
					}
					_sequenceUnitActions.Clear();
					break;
				}
				case Usage.Parallel:
				{
					var iterator = _parallelUnitActions.GetEnumerator();
					while (iterator.MoveNext())
					{
						var action = iterator.Current;
						action.Cancel();
					}
					_parallelUnitActions.Clear();
					break;
				}
				case Usage.AlwaysExsit:
				{
					for (int i = 0; i < _alwaysExsitUnitActions.Count; ++i)
					{
						var action = _alwaysExsitUnitActions[i];
						action.Cancel();
					}
					_alwaysExsitUnitActions.Clear();
					break;
				}
			}
		}

		/// <summary>
		/// 判断是否有任何单位动作正在运行
		/// </summary>
		public bool HasRunningAction(Usage usage)
		{
			switch (usage)
			{
				case Usage.Sequence:
					// These counts include actions not yet started and, for the always-existing
					// pool, actions already finished.
					return _sequenceUnitActions.Count > 0;
				case Usage.Parallel:
					return _parallelUnitActions.Count > 0;
				case Usage.AlwaysExsit:
					return _alwaysExsitUnitActions.Count > 0;
			}
			return false;
		}

		private void _AddUnitAction(ActionBase action, Usage usage)
		{
			switch (usage)
			{
				case Usage.Sequence:
					_sequenceUnitActions.AddLast(action);
					break;
				case Usage.Parallel:
					_parallelUnitActions.AddLast(action);
					break;
				case Usage.AlwaysExsit:
					_alwaysExsitUnitActions.Add(action);
					break;
			}
		}
	}
}
