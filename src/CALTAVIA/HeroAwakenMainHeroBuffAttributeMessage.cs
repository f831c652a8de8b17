/*
 * Adds main-hero bonuses from every hero-awaken joint that has been awakened. The full joint
 * config table is scanned on each fill, so the result follows the current awaken state.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;

	public class HeroAwakenMainHeroBuffAttributeMessage : AttributeMessage
	{
		#region Members

		private HeroAwakenMainHeroBuffAttributeMessage() : base(AttributeTarget.MainHero, 
			AttributeSource.HeroAwakenMainHeroBuff)
		{
		}

		#endregion

		#region Methods

		public static HeroAwakenMainHeroBuffAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<HeroAwakenMainHeroBuffAttributeMessage> ();
			if (instance != null)
			{

			}
			else
			{
				instance = new HeroAwakenMainHeroBuffAttributeMessage();
			}

			return instance;
		}

		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			ConfHeroAwakenJoint confJoint = null;
			using (var it = Config.ReadFullDict<ConfHeroAwakenJoint>().Values.GetEnumerator()) {
				while(it.MoveNext()) {
					confJoint = it.Current;
					// Null config entries are skipped, and a joint adds its enhance attributes
					// only once the awaken manager reports it as awakened.
					if(confJoint != null && Bean<HeroAwakenMan>.Instance.IsJointAwaken(confJoint.id)) {
						AddAttributes(map, confJoint.enhance_attr);
					}
				}
			}
		}

		#endregion
	}
}
