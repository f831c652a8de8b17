/*
 * Defines main-hero bonuses that come from the equipped fashion. The abstract base fixes the
 * target to the main hero and passes the source through. The basic message adds the fashion's base
 * attributes, and the strengthen message adds its personal and talent attributes. Both read the
 * equipped fashion from the fashion manager at fill time, add nothing when it is not equipped, and
 * reuse a pooled instance when one exists.
 */
namespace CALTAVIA
{
	using System.Collections;
	using System.Collections.Generic;
	
	public abstract class HeroFashionAttributeMessage : AttributeMessage
	{
		#region Members
		
		protected HeroFashionAttributeMessage(int source)
			: base(AttributeTarget.MainHero, source)
		{
		}
		
		#endregion
	}

	public class HeroFashionBasicAttributeMessage : HeroFashionAttributeMessage
	{
		#region Members
		
		protected HeroFashionBasicAttributeMessage()
			: base(AttributeSource.HeroFashionBasic)
		{
		}
		
		#endregion
		
		#region Methods
		
		public static HeroFashionBasicAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<HeroFashionBasicAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new HeroFashionBasicAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// Only base attributes are added here; personal and talent attributes come from the
			// strengthen message.
			DataHeroFashion fashion = Bean<HeroFashionMan>.Instance.EquippedFashion;
			if (!fashion.IsEquipped)
				return;
			
			AddAttributes (map, fashion.BaseAttrs);
		}
		
		#endregion
	}

	public class HeroFashionStrengthenAttributeMessage : HeroFashionAttributeMessage
	{
		#region Members
		
		protected HeroFashionStrengthenAttributeMessage()
			: base(AttributeSource.HeroFashionStrengthen)
		{
		}
		
		#endregion
		
		#region Methods
		
		public static HeroFashionStrengthenAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<HeroFashionStrengthenAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new HeroFashionStrengthenAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			DataHeroFashion fashion = Bean<HeroFashionMan>.Instance.EquippedFashion;
			if (!fashion.IsEquipped)
				return;
			
			// Personal attributes are added before talent attributes, and base attributes come
			// from the basic message.
			AddAttributes (map, fashion.PersonalAttrs);
			AddAttributes (map, fashion.TalentAttrs);
		}
		
		#endregion
	}
}
