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
		ACTION_TOWN_MOVE,

		// The same actions under the names the demo models use.
		ECAT_BORN = ACTION_BORN,
		ECAT_STAND = ACTION_STAND,
		ECAT_MOVE = ACTION_MOVE,
		ECAT_DEAD = ACTION_DEAD,
		ECAT_HURT = ACTION_DAMAGED,
		ECAT_FLY_BACK = ACTION_FLY,
		ECAT_UP = ACTION_GETUP,
		ECAT_DIZZY = ACTION_DIZZY,
		ECAT_WEAK = ACTION_WEAK,
		ECAT_WIN = ACTION_VICTORY,
		ECAT_SELECT = ACTION_SELECTION,

		// The display poses of the hero trial chapter models: ready for the current chapter, the
		// relaxed town stand for the others.
		Idle_Ready = ACTION_STAND,
		Gallery = ACTION_TOWN_STAND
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
