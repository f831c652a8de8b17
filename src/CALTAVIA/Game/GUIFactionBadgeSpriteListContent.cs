/*
 * List-row state for one faction badge sprite plus its selected flag. ConfId and ConfSprite return
 * 0 and an empty string when Conf is null.
 */
namespace CALTAVIA.Game
{
	using CALTAVIA.Unity;

	public class GUIFactionBadgeSpriteListContent
	{
		public bool Selected {
			get;
			set;
		}

		public ConfFactionBadgeSprite Conf {
			get;
			set;
		}

		public int ConfId {
			get {
				return this.Conf == null ? 0 : this.Conf.id;
			}
		}

		public string ConfSprite {
			get {
				return this.Conf == null ? string.Empty : this.Conf.sprite;
			}
		}
	}
}
