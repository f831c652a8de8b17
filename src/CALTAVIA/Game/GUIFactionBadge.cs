/*
 * Shows a faction badge as two stacked sprites: FactionMan splits a combined badge id into
 * background and foreground ids and maps each to a sprite name.
 */
using UnityEngine;
using CALTAVIA.Unity;

namespace CALTAVIA.Game
{
	public class GUIFactionBadge : GUIView
	{
		[SerializeField]
		UISprite foreground;
		[SerializeField]
		UISprite background;

		public void Setup(int badge)
		{
			int backgroundId, foregroundId;
			Bean<FactionMan>.Instance.GetBadgeSpriteIds(badge, out backgroundId, out foregroundId);
			Setup(backgroundId, foregroundId);
		}

		public void Setup(int backgroundId, int foregroundId)
		{
			string backgroundSprite = Bean<FactionMan>.Instance.GetBadgeBackgroundSprite(backgroundId);
			// A layer is hidden when FactionMan yields no sprite name for its id, so an unknown id
			// leaves that layer invisible.
			background.SetActiveEx(!string.IsNullOrEmpty(backgroundSprite));
			background.SetSpriteEx(backgroundSprite);

			string foregroundSprite = Bean<FactionMan>.Instance.GetBadgeForegroundSprite(foregroundId);
			foreground.SetActiveEx(!string.IsNullOrEmpty(foregroundSprite));
			foreground.SetSpriteEx(foregroundSprite);
		}
	}
}
