/*
 * Links an AI state to its outcomes: per-actor action lists, and target states each guarded by
 * plain conditions and compound condition data.
 */
using System;
using System.Collections.Generic;
using CALTAVIA; 

namespace Metadata
{
	[Serializable]
	public class ActorData
	{
		public ObjectData actor;
		/// <summary>
		/// Unlike the other lists here, this has no initializer and starts as null.
		/// </summary>
		public List<ActionDescriptor> actions;
	}

	[Serializable]
	public class TargetStateDescriptor
	{
        public int targetStateType = -1;
		public ComplexConditionData complexConditionData = new ComplexConditionData();
		public List<ConditionDescriptor> conditions = new List<ConditionDescriptor>();
	}
}
