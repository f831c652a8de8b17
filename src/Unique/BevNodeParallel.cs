/*
 * Parallel composite that ticks every child whose last evaluation passed and combines their
 * statuses under a finish condition. Evaluate must run before Tick, since it fills the per-child
 * pass flags that Tick reads. Child statuses persist between ticks, so a child that has finished
 * is not ticked again until the statuses are reset.
 */
namespace Unique
{
using System.Collections.Generic;

	public class BevNodeParallel : BevNode
	{
		ParallelFinishCondition _finishCondition;
		List<BevRunningStatus> _childStatus = new List<BevRunningStatus>();
		List<bool> _childEvaluateResult = new List<bool>();

		public BevNodeParallel(BevNode p) : base( p )
		{}

		public void SetFinishCondition( ParallelFinishCondition condition )
		{	
			_finishCondition = condition;
		}

		/// <summary>
		/// Keeps the status and pass-flag lists the same length as the child list, with each entry
		/// at its child's index.
		/// </summary>
		public override void AddChildNode( BevNode node )
		{
			base.AddChildNode(node);
			_childStatus.Add(BevRunningStatus.Executing);
			_childEvaluateResult.Add(false);
		}
		
		protected override bool _DoEvaluate()
		{
			bool allFalse=true;
			for(int i=0;i<_childs.Count;++i)
			{
				_childEvaluateResult[i]=_childs[i].Evaluate();
				if(_childEvaluateResult[i])
				{
					allFalse=false;
				}
			}
			return !allFalse;
		}

		protected override void _DoTransition()
		{
			_ResetChildStatus();
			for(int i=0;i<_childs.Count;++i)
			{
				_childs[i].Transition();
			}
		}
	
		protected override BevRunningStatus _DoTick( float deltaTime )
		{
			// Or: the first passing child found not executing ends the whole node with Finish and
			// resets all statuses. Children after it in the list are not ticked this frame.
			if(_finishCondition== ParallelFinishCondition.Or)
			{
				for(int i=0;i<_childs.Count;++i)
				{
					if(!_childEvaluateResult[i])
					{
						continue;
					}

					if(_childStatus[i]== BevRunningStatus.Executing)
					{
						_childStatus[i]=_childs[i].Tick( deltaTime );
					}

					if(_childStatus[i]!= BevRunningStatus.Executing)
					{
						_ResetChildStatus();
						return BevRunningStatus.Finish;
					}
				}
			}
			else if( _finishCondition == ParallelFinishCondition.And)
			{
				// count tallies children that either failed evaluation or have stopped executing.
				// For example, with three children, one failing and two finished, count is 3 and
				// the node finishes.
				int count=0;
				for(int i=0;i<_childs.Count;++i)
				{
					if(!_childEvaluateResult[i])
					{
						count++;
						continue;
					}

					if(_childStatus[i]== BevRunningStatus.Executing)
					{
						_childStatus[i]=_childs[i].Tick( deltaTime );
					}

					if(_childStatus[i]!= BevRunningStatus.Executing)
					{
						count++;
					}
				}

				if(count==_childs.Count)
				{
					_ResetChildStatus();
					return BevRunningStatus.Finish;
				}
			}
			else if( _finishCondition == ParallelFinishCondition.Never)
			{
				for(int i=0;i<_childs.Count;++i)
				{
					if(!_childEvaluateResult[i])
					{
						continue;
					}

					if(_childStatus[i]== BevRunningStatus.Executing)
					{
						_childStatus[i]=_childs[i].Tick( deltaTime );
					}

					// Forcing the status back to Executing means every passing child is ticked
					// each frame and this mode never reports Finish.
					_childStatus[i]= BevRunningStatus.Executing;
				}
			}
		
			return  BevRunningStatus.Executing;
		}

		void _ResetChildStatus()
		{
			for(int i=0;i<_childStatus.Count;++i)
			{
				_childStatus[i]=BevRunningStatus.Executing;
			}
		}
	}
}
