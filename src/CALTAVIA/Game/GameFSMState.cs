/*
 * Base state for the game's state machine, tagged with a type. Entering logs the transition,
 * prints memory info and tells the Lua side the class name; exiting tells Lua too. Quit and
 * UserLogout, when subclasses pass them here, create new states.
 */
using System;
using Unique.FSM;
using CALTAVIA.Unity;
using UnityEngine;


namespace CALTAVIA.Game
{
	/// <summary>
	/// 基础机能有：
	/// 		Quit
	/// </summary>
	public class GameFSMState : FiniteStateMachine<Game>.State
	{
		readonly GameFSMStateType type;
		protected GameFSMState(Game content, GameFSMStateType type)
			: base(content)
		{
			this.type = type;
		}

		public GameFSMStateType Type
		{
			get
			{
				return this.type;
			}
		}

		public override void Enter(Unique.FSM.Event e, FiniteStateMachine<Game>.State lastState)
		{
			base.Enter(e, lastState);
			// A transition line needs both the previous state and the event; otherwise, as on
			// first entry, only the type is logged.
			if (lastState != null && e != null)
			{
				string log = string.Format("{0} -> {1}, e : {2}", lastState.GetType().Name, this.GetType().Name, (GameEventType)e.ID);
				LogMan.Log(log);
				MemInfoHelper.Instance.PrintMemInfo(log);
			}
			else
			{
				string log = string.Format("game -> {0}", this.Type);
				LogMan.Log(log);
				MemInfoHelper.Instance.PrintMemInfo(log);
			}

			// Lua gets the concrete subclass name, so renaming a state changes what Lua receives.
			Bean<LuaMan>.Instance.OnEnterState(this.GetType().Name);
		}

		public override void Exit(Unique.FSM.Event e, FiniteStateMachine<Game>.State nextState)
		{
			base.Exit(e, nextState);

			Bean<LuaMan>.Instance.OnExitState(this.GetType().Name);
		}

		protected override FiniteStateMachine<Game>.State _DoEvent(Unique.FSM.Event e)
		{
			switch ((GameEventType)e.ID)
			{
			case GameEventType.Quit:
				return new GameQuitState(this.Content);

			case GameEventType.UserLogout:
				// Logout reaching the base class is logged as a warning yet still goes back to
				// login.
				LogMan.Warning("GameFSM 状态 {0} 不正常：由基类处理了 {1} @王明", this.GetType().Name, (GameEventType)e.ID);
				return new GameUserLoginState(this.Content);
			}

			// Any other event ID returns the current state.
			return this;
		}
	}
}
