/*
 * Adds troop-wide bonuses from every activated fashion suite the fashion manager reports. New
 * reuses a pooled instance when one exists.
 */
namespace CALTAVIA
{
	using System.Collections;
	using System.Collections.Generic;
	
	public class HeroFashionSuitesAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members
		
		private HeroFashionSuitesAttributeMessage()
			: base(AttributeSource.HeroFashionSuites)
		{
		}
		
		#endregion
		#region Methods
		
		public static HeroFashionSuitesAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<HeroFashionSuitesAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new HeroFashionSuitesAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			List<DataHeroFashionGallery> suites = Bean<HeroFashionMan>.Instance.AllSuites;
			int len = suites.Count;
			// Null suites and suites not yet activated are skipped; each activated suite adds its
			// team attributes.
			for (int i = 0; i < len; ++i) {
				DataHeroFashionGallery suite = suites[i];
				if (suite == null || !suite.Actived)
					continue;
				
				AddAttributes (map, suite.TeamAttrs);
			}
		}
		
		#endregion
	}
}
