using CALTAVIA;

namespace Client.Character
{
	public interface IKeyParser
	{
		Unique.VirtualJoystickKey GetKey(SkillEnum e);
	}
	
	/// <summary>
	/// Count must stay last: it equals the number of skill slots (5) and sizes per-slot arrays.
	/// </summary>
	public enum SkillEnum
	{
		ActiveSkill0 = 0,
		ActiveSkill1,
		RollSkill,
		EidolonSkill,
		NormalAttack, 
		Count,

		// The skills cast from their own key; NormalAttack (held) and after are not.
		MaxKeySkill = NormalAttack,
	}
	
	/// <summary>
	/// Explicit values suggest these are sent or stored as numbers; never renumber.
	/// </summary>
	public enum HeroBevInputType
	{
		None = 0,
		MoveTo = 1,
		MoveToAndNotify = 2,
		StartMoveByDirection = 3,
		SetMoveDirection = 4,
		StopMoveByDirection = 5,
		StartNormalAttack = 6,
		StartTalking = 7,
		StopTalking = 8,
		CastSkill = 9,
	}
}
