/*
 * AI state whose entry raises a sync-point event with waitSync set, then an event for the normal
 * AI layer, before running the base entry logic.
 */
using Unique.FSM;
using UnityEngine;

namespace Unique
{
	public class SpecialAIState:AIState
	{
		public SpecialAIState (AIContext content, AI_HFSM fsm) : base (content, fsm) {}

		protected override void _OnEnter (Unique.FSM.Event e, FiniteStateMachine<AIContext>.State lastState)
		{
			_fsm.RaiseEvent (new SyncPointEvent () { waitSync = true });
			_fsm.RaiseEvent(new FiniteAIEvent(AIFSMLayer.NormalAI));
			base._OnEnter (e, lastState);
		}
	}
}
