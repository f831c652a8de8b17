/*
 * Base for AI conditions. A subclass computes a raw boolean, and the base passes the condition
 * when that value equals the descriptor's expectResult, optionally caching the outcome until it is
 * cleared. SetDataObjectFinder must be called before evaluation, because the perception context
 * and the finder both read from the stored BehaviourContext.
 */
using CALTAVIA;
using Client;
using Unique.AIEngine;
using Unique.StageUnits;
using Metadata;


namespace Unique
{
	public abstract class Condition : ProductBase<Metadata.ConditionDescriptor>
	{
		protected BehaviourContext _context;
		protected PreceptionContext _preceptionContext { get { return _context.preceptionContext; } }
		protected IObjectDataFinder _finder { get { return _context.subFSM.Content.finder; } }

		protected abstract bool _CalculateImpl();

		protected abstract void _Stop();

		/// <summary>
		/// Caches the outcome of CheckEnough, not the raw value, and is recomputed only after
		/// ClearCachedResult.
		/// </summary>
		private bool _cachedResult = false;
		private bool _isCacheResultValid = false;

		protected Condition()
		{ }

		public void ClearCachedResult() {
			_isCacheResultValid = false;
		}

		public bool GetCachedResult() {
			if(!_isCacheResultValid) {
				_cachedResult = CheckEnough();
				_isCacheResultValid = true;
			}

			return _cachedResult;
		}

		public bool CheckEnough()
		{
			bool r = _CalculateImpl();
			// For example, expectResult false with a raw result of false gives true.
			bool enough =  r == _descriptor.expectResult;
			return enough;
		}

		public void Stop()
		{
			_Stop();
		}

		public void SetDataObjectFinder(BehaviourContext context)
		{
			_context = context;
			_OnBuildCompleted();
		}

		protected bool _ResultWhenError()
		{
			// When completeWhenError is set, the condition passes on error; otherwise it fails.
			if (_descriptor.completeWhenError)
			{
				return _descriptor.expectResult;
			}
			else
			{
				return !_descriptor.expectResult;
			}
		}

		protected virtual void _OnBuildCompleted() {}
	}

	public abstract class Condition<SubDescriptorT> : Condition where SubDescriptorT : ConditionDescriptor
	{
		/// <summary>
		/// Hides the base descriptor; it is null when the descriptor is not a SubDescriptorT.
		/// </summary>
		protected new SubDescriptorT _descriptor { get { return base._descriptor as SubDescriptorT; } }
	}
}
