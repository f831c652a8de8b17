/*
 * Abstract base for behaviour-tree nodes. Evaluate checks the optional precondition before the
 * subclass check. Tick records the node in a shared static list, then runs the subclass tick.
 * Transition and Reset both run the subclass transition. Children are kept in insertion order, and
 * index checks use that list.
 */
using System.Collections.Generic;
using System;
namespace Unique
{
public abstract class BevNode
{
    public static List< BevNode > excuatedNodes = new List< BevNode >();
    protected BevNodePrecondition _precondition;
    protected BevNode _parent;
    protected List<BevNode> _childs = new List<BevNode>();
    protected const int _InvaildIndex =-1;
	public BevNode( BevNode parent )
	{
		_parent = parent;
	}
	
	public bool Evaluate()
	{
		// A null precondition passes, and _DoEvaluate runs only when the precondition holds.
		return ( _precondition == null || _precondition.ExternalCondition() ) && _DoEvaluate();
	}
	
	public void Transition()
	{
		_DoTransition();
	}
	
	public void Reset()
	{
		_DoTransition();
	}
	
	public BevRunningStatus Tick( float deltaTime )
	{
		excuatedNodes.Add(this);
		return _DoTick( deltaTime );
	}
	
	public virtual void AddChildNode( BevNode node )
	{
		_childs.Add( node ); 
	}

	public void SetPreCondition( BevNodePrecondition con )
	{ 
		_precondition = con;
	}

	protected bool _CheckIndex( int index )
	{
		if( index < 0 || index >= _childs.Count ) return false;
		return true;
	}

	protected abstract bool _DoEvaluate();
	
	protected abstract void _DoTransition();
	
	protected abstract BevRunningStatus _DoTick( float deltaTime );
}
}
