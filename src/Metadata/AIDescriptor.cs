/*
 * Serializable tree that describes AI behaviour. An AIDescriptor holds one normal
 * sub-state-machine and a list of special ones. Each sub-machine lists its states and says which
 * one to start in. Each state lists its target states and per-actor action lists. AITemplate
 * attaches a descriptor and blackboard data to a display template.
 */
using System;
using System.Collections.Generic;
using CALTAVIA;

namespace Metadata
{
	[Serializable]
	public class AIDescriptor
	{
		public AISubFSMDescriptor normalAI = new AISubFSMDescriptor();
		public List<AISubFSMDescriptor> specialAI = new List<AISubFSMDescriptor>();
	 	 
	}

	[Serializable]
	public class AISubFSMDescriptor
	{
		/// <summary>
		/// Index into states, not a state type value; the default 0 selects the first listed state.
		/// </summary>
		public int			startStateIndex = 0;
		public string       text;
		public List<AIStateDescriptor> states = new List<AIStateDescriptor>();
	}

	[Serializable]
	public class AIStateDescriptor
	{
		public int					stateType;
		public string               text;
		public AIStateTemplateType	stateTemplateType;
		public bool                 inFight = false;

		public List<TargetStateDescriptor>  targetStates = new List<TargetStateDescriptor>();		                                  
        public List<ActorData>              actorData = new List<ActorData>();
	}

	[Serializable]
	public class AITemplate : DisplayInfoTemplate
    { 
		public AIDescriptor		 descriptor = new AIDescriptor();
		/// <summary>
		/// Starts as null rather than an empty list, so readers must check for null before
		/// iterating.
		/// </summary>
		public List<BlackBoardData> blackBoardDatas = null;
	}
}
