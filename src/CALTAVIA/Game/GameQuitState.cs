using Client;
using Unique.FSM;

using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GameQuitState : GameFSMState
	{
		public GameQuitState(Game content)
			: base(content, GameFSMStateType.Quit)
        {
		}

		#region implemented abstract members of GameFSMState

		protected override void _OnReset()
		{
		}

		protected override void _OnEnter(Unique.FSM.Event e, FiniteStateMachine<Game>.State lastState)
		{
#if UNITY_EDITOR
			UnityEditor.EditorApplication.isPlaying = false;
#endif
			UnityEngine.Application.Quit();
        }

		protected override void _OnExit(Unique.FSM.Event e, FiniteStateMachine<Game>.State nextState)
		{
		}

		protected override FiniteStateMachine<Game>.State _DoEvent(Unique.FSM.Event e)
		{
			return this;
		}

		protected override FiniteStateMachine<Game>.State _DoTick(float deltaTime)
		{
			return this;
		}

		#endregion
	}
}
