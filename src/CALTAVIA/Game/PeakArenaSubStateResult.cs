/*
 * The final sub-state of a peak arena match, used once a Finished event arrives. Entering and
 * leaving do nothing, and every event and tick returns this same state, so the match's state
 * machine stays here.
 */
using UnityEngine;
using Unique.FSM;
using System.Runtime.CompilerServices;
using LuaInterface;
using Unique;
using Event = Unique.FSM.Event;

namespace CALTAVIA.Game
{
	//战斗已结束的状态
	public class PeakArenaSubStateResult : FiniteStateMachine<GamePeakArenaState>.State
	{
        public PeakArenaSubStateResult(GamePeakArenaState content) : base(content)
        {
        }

        protected override void _OnEnter(Event e, FiniteStateMachine<GamePeakArenaState>.State lastState)
        {

        }

        protected override void _OnExit(Event e, FiniteStateMachine<GamePeakArenaState>.State nextState)
        {

        }

        /// <summary>
        /// No event leads anywhere from here, because this state always returns itself.
        /// </summary>
        protected override FiniteStateMachine<GamePeakArenaState>.State _DoEvent(Event e)
        {
            return this;
        }

        protected override FiniteStateMachine<GamePeakArenaState>.State _DoTick(float deltaTime)
        {
            return this;
        }
	}
}
