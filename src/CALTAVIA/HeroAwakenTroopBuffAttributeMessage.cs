/*
 * Adds troop-wide bonuses from every awakened hero-awaken area, scanning the whole area config
 * table on each fill. New reuses a pooled instance when one exists, and the message keeps no
 * parameters.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class HeroAwakenTroopBuffAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members

		private HeroAwakenTroopBuffAttributeMessage() : base(AttributeSource.HeroAwakenTroopBuff)
		{
		}

		#endregion

		#region Methods

		public static HeroAwakenTroopBuffAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<HeroAwakenTroopBuffAttributeMessage> ();
			if (instance != null)
			{

			}
			else
			{
				instance = new HeroAwakenTroopBuffAttributeMessage();
			}

			return instance;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			ConfHeroAwakenArea confArea = null;
			using (var it = Config.ReadFullDict<ConfHeroAwakenArea>().Values.GetEnumerator()) {
				while(it.MoveNext()) {
					confArea = it.Current;
					// Null entries and areas not yet awakened are skipped; each awakened area adds
					// its enhance attributes.
					if(confArea == null || !Bean<HeroAwakenMan>.Instance.IsAreaAwaken(confArea.id)) {
						continue;
					}
					AddAttributes(map, confArea.enhance_attrs);
				}
			}
		}

		#endregion
	}
}
