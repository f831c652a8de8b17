/*
 * Preconditions that gate BevNode.Evaluate. There is an abstract check, a generic base that stores
 * a content value, two constant results, and NOT, AND, OR and XOR combinators built over other
 * preconditions. Combinators nest into a tree whose root is given to SetPreCondition.
 */
namespace Unique
{

	public abstract class BevNodePrecondition
	{
		public abstract bool	ExternalCondition();

		protected BevNodePrecondition( )
		{}

	}

	public abstract class BevNodePrecondition<T> : BevNodePrecondition
	{
		protected T _content; 

		public BevNodePrecondition( T content )
		{
			_content = content;
		}
	}

	public class BevNodePreconditionTRUE : BevNodePrecondition
	{
		public override bool ExternalCondition()
		{
			return true;
		}
	}

	public class BevNodePreconditionFALSE : BevNodePrecondition
	{
		public override bool ExternalCondition()
		{
			return false;
		}
	}

	public class BevNodePreconditionNOT : BevNodePrecondition
	{
		BevNodePrecondition _lhs;
		public BevNodePreconditionNOT( BevNodePrecondition lhs )
		{
			_lhs = lhs;
		}

		public override bool ExternalCondition()
		{
			return !_lhs.ExternalCondition();
		}
	}

	public class BevNodePreconditionAND : BevNodePrecondition
	{
		BevNodePrecondition _lhs;
		BevNodePrecondition _rhs;
		public BevNodePreconditionAND( BevNodePrecondition lhs, BevNodePrecondition rhs )
		{
			_lhs = lhs; 
			_rhs = rhs;
		}

		public override bool ExternalCondition()
		{
			// Short-circuits: _rhs is not checked when _lhs is false.
			return _lhs.ExternalCondition() && _rhs.ExternalCondition();
		}
	}

	public class BevNodePreconditionOR : BevNodePrecondition
	{
		BevNodePrecondition _lhs;
		BevNodePrecondition _rhs;
		public BevNodePreconditionOR( BevNodePrecondition lhs, BevNodePrecondition rhs )
		{
			_lhs = lhs;
			_rhs = rhs;
		}

		public override bool ExternalCondition()
		{
			// Short-circuits: _rhs is not checked when _lhs is true.
			return _lhs.ExternalCondition() || _rhs.ExternalCondition();
		}
	}

	public class BevNodePreconditionXOR : BevNodePrecondition
	{
		BevNodePrecondition _lhs;
		BevNodePrecondition _rhs;
		public BevNodePreconditionXOR( BevNodePrecondition lhs, BevNodePrecondition rhs )
		{
			_lhs = lhs;
			_rhs = rhs;
		}

		public override bool ExternalCondition()
		{
			// Unlike AND and OR, both operands are always evaluated. The result is true only when
			// exactly one of them holds.
			return _lhs.ExternalCondition() ^ _rhs.ExternalCondition();
		}
	}
}
