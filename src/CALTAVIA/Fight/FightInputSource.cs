/*
 * Records or replays fight inputs, each tagged with the turn in which it arrives. A caller starts
 * a session with BeginRecode or BeginReplay, brackets each turn with TurnBegin and TurnEnd, and
 * finishes with End. During recording, TurnUserInput appends inputs to the sequence. In both
 * modes, TurnEnd delivers through OnInput every queued input whose turn has been reached.
 */
using Unique;
using System.Collections.Generic;
using UnityEngine;
using Client;
using System;

namespace CALTAVIA.Fight
{
	public class InputWithTurn
	{
		public int turn;
		public FightInput input;
	}

	public class FightInputSource : Singleton<FightInputSource>
	{

		public FFAction<FightInput> OnInput;

		private List<InputWithTurn> sequence;
		private Mode mode = Mode.None;
		private int turn = 0;
		private TurnState state = TurnState.None;
		private int nextInputToFecth = 0;

		public void BeginRecode()
		{
			mode		  = Mode.Record;
			// Turn starts at 1 and TurnBegin increments it before waiting, so the first turn that
			// takes input is 2.
			turn		  = 1;
			state		  = TurnState.None;
			nextInputToFecth = 0;
			sequence		 = new List<InputWithTurn>();
		}

		public void BeginReplay( List<InputWithTurn> sequence )
		{
			mode		  = Mode.Replay;
			turn		  = 1;
			state		  = TurnState.None;
			this.sequence	 = sequence;
			nextInputToFecth = 0;
		}

		public void End()
		{
			mode = Mode.None;
			turn = 0;

			// Clears the list in place; in replay mode, that is the list the caller passed to
			// BeginReplay.
			sequence.Clear();
		}

		public void TurnBegin()
		{
			if ( mode == Mode.None )
				return;
			Global.Assert( state == TurnState.InputFetched || state == TurnState.None );
			++turn;
			state = TurnState.WaitInput;
		}

		public void TurnUserInput( FightInput input )
		{
			// Outside record mode, inputs are ignored, so replay is driven only by the stored
			// sequence.
			if ( mode != Mode.Record )
				return;

			if ( state != TurnState.WaitInput )
				LogMan.Crash( "@战斗程序，TurnUserInput只能在回合开始和结束之间，当前的输入为{0}", input.GetType().Name );

			sequence.Add( new InputWithTurn() { input = input, turn = turn } );
		}

		public void TurnEnd()
		{
			if ( mode == Mode.None )
				return;
			if ( nextInputToFecth == sequence.Count )
				return;

			Global.Assert( state == TurnState.WaitInput );
			state = TurnState.Fetching;
			// Delivers inputs in stored order until the first one tagged with a later turn. The
			// assertion expects no input from an earlier turn to be left behind.
			while ( nextInputToFecth < sequence.Count && sequence[nextInputToFecth].turn <= turn )
			{
				Global.Assert( sequence[nextInputToFecth].turn == turn );
				if ( OnInput != null )
					OnInput( sequence[nextInputToFecth].input );
				++nextInputToFecth;
			}
			state = TurnState.InputFetched;
		}

		public enum Mode : int
		{
			None,
			Record,
			Replay,
		}

		private enum TurnState : int
		{
			None,
			WaitInput,
			Fetching,
			InputFetched,
		}
	}
}
