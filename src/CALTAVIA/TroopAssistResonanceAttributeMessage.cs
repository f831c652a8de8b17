/*
 * Adds troop-wide bonuses from two levels the hero manager reports: the assist resonance level and
 * the assist fight power resonance level. Each level selects its own config, and that config's
 * attributes are added in turn. New reuses a pooled instance when one exists.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class TroopAssistResonanceAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members

		private TroopAssistResonanceAttributeMessage() : base(AttributeSource.TroopAssistResonance)
		{
		}

		#endregion

		#region Methods

		public static TroopAssistResonanceAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<TroopAssistResonanceAttributeMessage> ();
			if (instance != null)
			{

			}
			else
			{
				instance = new TroopAssistResonanceAttributeMessage();
			}

			return instance;
		}
			
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// Both levels are read at fill time, so the bonus follows their current values.
			int lv = Bean<HeroMan>.Instance.GetCurrentAssistResonanceLevel();
			ConfHeroAssistResonance conf = ConfHeroAssistResonance.Get(lv);
			AddAttributes(map, conf.Attrs);

			int formationLv = Bean<HeroMan>.Instance.GetCurrentAssistFightPowerResonanceLevel();
			ConfHeroAssistFightPowerResonance formationConf = ConfHeroAssistFightPowerResonance.Get(formationLv);
			AddAttributes(map, formationConf.Attrs);
		}

		#endregion
	}
}
