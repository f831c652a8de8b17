/*
 * Badge sprite rows hold an id and a sprite path. The foreground and background subclasses add no
 * members and only give separate types.
 */
using System.Xml.Serialization;

namespace CALTAVIA
{
	[System.Serializable]
	public class ConfFactionBadgeSprite
	{
		[ID]
		public int id;
		[Sprite]
		public string sprite;
	}

	[System.Serializable]
	public class ConfFactionBadgeSpriteForeground : ConfFactionBadgeSprite
	{
	}

	[System.Serializable]
	public class ConfFactionBadgeSpriteBackground : ConfFactionBadgeSprite
	{
	}
}
