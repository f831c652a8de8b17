/*
 * Payload values carried with editable events, compared against an expected value to decide
 * whether an event matches. The poolable base holds the comparison entry point. Each subclass
 * supplies its own field comparison and its event kind.
 */
using System;
using Unique; 

namespace Metadata
{
	[Serializable]
    [System.Xml.Serialization.XmlInclude(typeof(StageUnitCreatedEventValue))]
    [System.Xml.Serialization.XmlInclude(typeof(StageUnitDestroyEventValue))]
    [System.Xml.Serialization.XmlInclude(typeof(CastSkillEventValue))]
    [System.Xml.Serialization.XmlInclude(typeof(GadgetStateChangedEventValue))]
	public class EditableEventValueBase : IPoolItem, IDisposable
	{
		protected void ModifyValue()
		{
			
		}

		public void Dispose()
		{
			// Disposing is not supported: this always throws MemberAccessException.
			throw new MemberAccessException();
		}

		public virtual void OnPreRecycle()
		{
			
		}

		/// <summary>
		/// This overload does not override object.Equals. A null expected value matches anything,
		/// and the same reference matches. Otherwise the comparison is handed to _EqualsImpl of
		/// this instance's runtime type.
		/// </summary>
		public bool Equals(EditableEventValueBase expect)
		{
			if (this == null)	return true;
			if (expect == null) return true;

			if (this == expect) return true;

			return _EqualsImpl(expect);
		}

		protected virtual bool _EqualsImpl(EditableEventValueBase expect)
		{
			// The base has no fields to compare, so any subclass that takes part in Equals must
			// override this, or the call throws.
			throw new NotImplementedException();
		}

		public virtual EditableEvent eventType
		{
			// Each concrete value reports its event kind by overriding this; the base getter
			// throws.
			get { throw new NotImplementedException(); }
		}
	}
	
	[Serializable]
	public class CastSkillEventValue : EditableEventValueBase
	{
		public int skillID;

		/// <summary>
		/// Runs the base hook first, then stores the new skill id.
		/// </summary>
		public void ModifyValue(int skillID_)
		{
			base.ModifyValue();

			skillID = skillID_;
		}

		protected override bool _EqualsImpl(EditableEventValueBase expect)
		{
			// A value of any other type never matches a cast-skill value.
			if (!(expect is CastSkillEventValue))
				return false;

			var castSkillValue = expect as CastSkillEventValue;

			return castSkillValue.skillID == skillID && castSkillValue.skillID == skillID;
		}
		

		public override EditableEvent eventType
		{
			get { return EditableEvent.CastSkillEvent; }
		}
	}

	[Serializable]
	public class GadgetStateChangedEventValue : EditableEventValueBase
	{
		public int previous;
		public int current;

		public void ModifyValue(int previous_, int current_)
		{
			base.ModifyValue();

			previous = previous_;
			current = current_;
		}

		protected override bool _EqualsImpl(EditableEventValueBase expect)
		{
			if (!(expect is GadgetStateChangedEventValue))
				return false;

			var castSkillValue = expect as GadgetStateChangedEventValue;

			// Both the previous and current state must match; a change from 1 to 2 does not match
			// one from 2 to 1.
			return castSkillValue.current == current &&	castSkillValue.previous == previous;
		}

		public override EditableEvent eventType
		{
			get { return EditableEvent.GadgetStateChangedEvent; }
		}
	}

	[Serializable]
	public class StageUnitCreatedEventValue : EditableEventValueBase
	{
		protected override bool _EqualsImpl(EditableEventValueBase expect)
		{
			// Any non-null expected value compares equal here, whatever its type.
			return true;
		}

		public override EditableEvent eventType
		{
			get { return EditableEvent.StageUnitCreated; }
		}
	}

	[Serializable]
	public class StageUnitDestroyEventValue : EditableEventValueBase
	{
		protected override bool _EqualsImpl(EditableEventValueBase expect)
		{
			// As with creation, any non-null expected value counts as a match.
			return true;
		}

		public override EditableEvent eventType
		{
			get { return EditableEvent.StageUnitDestroy; }
		}
	}

}
