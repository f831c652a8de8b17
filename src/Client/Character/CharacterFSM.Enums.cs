/*
 * Events sent to a character's state machine and the states it can be in. The two enums do not
 * line up by number: event Idle is 6, while state IDLE is 0.
 */
using System;

namespace Client.Character
{
	public enum CharacterFSMEventType
	{
		/// <summary>
		/// Tick at -1 starts Move at 0, and the events count up from there to Pet_Follow at 22.
		/// </summary>
		Tick = -1,
		Move,
		StopMove,
		Rooted,
		Attack,
		CastSkill,
		Born,
		Idle,
		BeKilled,
		Revive,
		Disappear,
		Fly,
		BeAttacked,
		Interrupt,
		Action,
		Control,
		BeKilledImmediately,
		SummonTimeout,
		Roll,
		Appear,
		Struggle,
		Rotate,
		Pet_Idle,
		Pet_Follow
	}
	
	public enum CharacterFSMStateType
	{
		IDLE,
		MOVE,
		ROOTED,
		DEAD,
		DISAPPER,
		REVIVE,
		FLY,
		GETUP,
		ROLL,
		ACTION,
		CASTSKILL,
		BORN,
		CONTROLLED,
		STRUGGLE,
		HIT,
		ROTATE,
		PET_IDLE,
		PET_FOLLOW,
		UNEXIST		// not in the stage (appended so the stored numbers stay)
	}
}
