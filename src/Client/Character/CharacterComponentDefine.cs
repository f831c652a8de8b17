/*
 * Gives the character components int names for CharacterActionType values, so code that indexes
 * DataCharacterAction.map by int can use them without casting the enum each time. As consts, their
 * values are copied into calling code when that code is compiled.
 */
namespace Client.Character
{
	/// <summary>
	/// Keys of DataCharacterAction.map: the CharacterActionType values, under the names the
	/// character components use. The simple idle/move are the town animations.
	/// </summary>
	public static class CharacterComponentDefine
	{
		public const int ANIMATION_BORN = (int)CharacterActionType.ACTION_BORN;
		/// <summary>
		/// Several names differ from their enum members: IDLE is ACTION_STAND, DIE is ACTION_DEAD,
		/// HURT is ACTION_DAMAGED and FLYUP is ACTION_FLY.
		/// </summary>
		public const int ANIMATION_IDLE = (int)CharacterActionType.ACTION_STAND;
		public const int ANIMATION_MOVE = (int)CharacterActionType.ACTION_MOVE;
		public const int ANIMATION_DIE = (int)CharacterActionType.ACTION_DEAD;
		public const int ANIMATION_HURT = (int)CharacterActionType.ACTION_DAMAGED;
		public const int ANIMATION_FLYUP = (int)CharacterActionType.ACTION_FLY;
		public const int ANIMATION_GETUP = (int)CharacterActionType.ACTION_GETUP;
		public const int ANIMATION_DIZZY = (int)CharacterActionType.ACTION_DIZZY;
		public const int ANIMATION_WEAK = (int)CharacterActionType.ACTION_WEAK;
		public const int ANIMATION_VICTORY = (int)CharacterActionType.ACTION_VICTORY;
		public const int ANIMATION_DEMOSELECT_LOOP = (int)CharacterActionType.ACTION_SELECTION;
		public const int ANIMATION_SIMPLE_IDLE = (int)CharacterActionType.ACTION_TOWN_STAND;
		public const int ANIMATION_SIMPLE_MOVE = (int)CharacterActionType.ACTION_TOWN_MOVE;
	}
}
