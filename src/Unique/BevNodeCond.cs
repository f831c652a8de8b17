/*
 * Two composite nodes: a loop that re-ticks its first child, and a selector variant that first
 * tries to keep its current child. The loop reports Executing while repeats remain, and it clears
 * its counter on transition or as soon as it stops executing.
 */
namespace Unique
{
public class BevNodeLoop : BevNode
{
	private int _loopCount = 0;//0表示死循环
	private int _currentCount = 0;

	public BevNodeLoop( BevNode p ) : base( p )
	{}

	public void SetLoopCount( int count )
	{
		_loopCount = count;
	}
	protected override bool _DoEvaluate()
	{
		if ( _loopCount > 0 && _currentCount >= _loopCount )
			return false;
		if ( _CheckIndex( 0 ) )
		{
			return _childs[ 0 ].Evaluate();
		}
		return false;
	}
	
	protected override void _DoTransition()
	{
		if ( _CheckIndex( 0 ) )
		{
			_childs[ 0 ].Transition();
		}
		_currentCount = 0;
	}
	
	protected override BevRunningStatus _DoTick( float deltaTime )
	{
		BevRunningStatus status = BevRunningStatus.Finish;
		if ( _CheckIndex( 0 ) )
		{		
			status = _childs[ 0 ].Tick( deltaTime );
			if ( status == BevRunningStatus.Finish )
			{
				// With _loopCount 3, the first two child finishes raise the count to 1 and 2 and
				// report Executing. The third raises it to 3, so Finish passes up and the counter
				// is zeroed below.
				if ( _loopCount > 0 )
				{
					if ( ++_currentCount < _loopCount )
					{
						status = BevRunningStatus.Executing;
					}
				}
				else
				{
					status = BevRunningStatus.Executing;
				}
			}
		}
		
		// With no child, status stays Finish, so the counter is cleared too.
		if ( status != BevRunningStatus.Executing )
			_currentCount = 0;		
		
		return  status;
	}
}
public class BevNodeNonPrioritySelector : BevNodePrioritySelector
{
	public BevNodeNonPrioritySelector( BevNode parent) : base( parent )
	{
	}

	/// <summary>
	/// Stays on the currently selected child while it still evaluates true, and only otherwise
	/// falls back to the base selection.
	/// </summary>
	protected override bool _DoEvaluate()
	{
		if( _CheckIndex( _currentSelectIndex) )
		{
			if(_childs[_currentSelectIndex].Evaluate())
			{
				return true;
			}
		}
	
		return base._DoEvaluate();
	}

}
}
