namespace Client.Character
{
	/// <summary>
	/// Implicit values from zero; keep the order stable if these are stored or indexed.
	/// </summary>
	public enum CharacterActionType
	{
		ACTION_BORN,
		ACTION_STAND,
		ACTION_MOVE,
		ACTION_DEAD,
		ACTION_DAMAGED,
		ACTION_FLY,
		ACTION_GETUP,
		ACTION_DIZZY,
		ACTION_WEAK,
		ACTION_VICTORY,
		ACTION_SELECTION,
		ACTION_TOWN_STAND,
		ACTION_TOWN_MOVE
	}
	
	/// <summary>
	/// Implicit values from zero; append new voices at the end.
	/// </summary>
	public enum CharacterVoiceType
	{
		VOICE_SELECTION,
		VOICE_SWITCH,
		VOICE_DEATH,
		VOICE_ENTRANCE,
		VOICE_LEAVE
	}
	
	public enum DemoModelType
	{
		FOR_DIALOGUE,
		FOR_CHARACTER
	}
	
	/// <summary>
	/// Used as a category index; new kinds belong at the end.
	/// </summary>
	public enum FightStatisticsType
	{
		Damage,
		Heal,
		Shield,
		Hurt
	}
}
