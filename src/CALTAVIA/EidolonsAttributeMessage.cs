/*
 * Adds troop-wide bonuses from the attribute packs the eidolon manager reports. New reuses a
 * pooled instance when one exists, or constructs one otherwise, and the message holds no state of
 * its own.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
	
	public class EidolonsAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members
		
		private EidolonsAttributeMessage()
			: base(AttributeSource.Eidolons)
		{
		}
		
		#endregion
		#region Methods
		
		public static EidolonsAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<EidolonsAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new EidolonsAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// The temporary list is disposed after its packs are added.
			TempList<ConfCommonAttrSetPack> tempList = Bean<EidolonMan>.Instance.GetEidolonAttrPacks();
			AddAttributes(map, tempList);
			tempList.Dispose ();
		}
		
		#endregion
	}
}
