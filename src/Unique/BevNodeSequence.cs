using System;

namespace Unique
{
	/*
	 * It ticks each child node in order. If one of them is running, the sequence returns running.
	 * The sequence node will run one child node per frame.
	 */
	public class BevNodeSequence : BevNode
	{

		
		protected int _currentNodeIndex = -1;



		public BevNodeSequence(BevNode p)
			: base(p)
		{
		}

		/// <summary>
		/// Only the current child's precondition is checked. Later children are evaluated when the
		/// sequence reaches them.
		/// </summary>
		protected override bool _DoEvaluate()
		{
			var index = _currentNodeIndex;
			if (index == -1)
			{
				index = 0;
			}
			if (_CheckIndex(index))
			{
				if (_childs[index].Evaluate())
					return true;
			}

			return false;
		}

		protected override void _DoTransition()
		{
			if (_CheckIndex(_currentNodeIndex))
			{
				_childs[_currentNodeIndex].Transition();
			}
			_currentNodeIndex = -1;
		}

		/// <summary>
		/// Needs at least one child. With an empty list the index 0 lookup throws.
		/// </summary>
		protected override BevRunningStatus _DoTick(float deltaTime)
		{
			if (_currentNodeIndex == -1)
			{
				_currentNodeIndex = 0;
			}
			
			
			var status = _childs[_currentNodeIndex].Tick(deltaTime);
			if (status == BevRunningStatus.Finish)
			{
				if (++_currentNodeIndex >= _childs.Count)
				{
					_currentNodeIndex = -1;
				}
				else
				{
					// Reports Executing after a middle child finishes, so each tick advances by at
					// most one child. With 3 children, finishing takes at least 3 ticks.
					status = BevRunningStatus.Executing;
				}
			}
			
			if(status == BevRunningStatus.ERROR_Transition)
				_currentNodeIndex = -1;
			return status;
		}
	}
}
