/*
 * Base for behaviour managers that each belong to one stage unit. Subclasses queue, tick, stop and
 * report actions, and share _TickAction, which steps a single action through starting and ticking
 * and tells the caller when it can drop the action.
 */
using CALTAVIA;
using System;
using Metadata;

namespace Unique
{
	public abstract class BehaviourManager : IBehaviourManager, ITickable, IDisposable
	{
		private readonly StageUnits.StageUnit _owner;

		public StageUnits.StageUnit owner { get { return _owner; } }

		public BehaviourManager(StageUnits.StageUnit owner_)
		{
			_owner = owner_;
		}

		public abstract void Tick(float deltaTime);
		public abstract void DoAction(ActionDescriptor desc, BehaviourContext context);
		public void Dispose() { }

		public abstract void StopAllAction(bool interruptCurrentAction = false);
		public abstract bool HasRunningAction();

		/// <summary>
		/// 返回true表示可以结束此Action
		/// </summary>
		protected bool _TickAction(ActionBase action, float deltaTime)
		{
			// On the first call the action is only started, not ticked. It is reported finished
			// only if Start completed it, so an action interrupted during Start is kept for one
			// more call, which then returns true.
			if (action.IsStarted == false)
			{
				action.Start();
				if (action.IsCompleted == true)
				{
					return true;
				}
				else if (action.IsInterrupted == true)
				{
					return false;
				}
				return false;
			}

			if (action.IsInterrupted || action.IsCompleted)
				return true;

			action.Tick(deltaTime);
			if (action.IsCompleted == true)
			{
				return true;
			}
			if (action.IsInterrupted == true)
			{
				return true;
			}

			return false;
		}
	}
}
