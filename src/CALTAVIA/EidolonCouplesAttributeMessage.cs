/*
 * Adds troop-wide bonuses from every eidolon couple group the eidolon manager reports. New reuses
 * a pooled instance when one exists, or constructs one otherwise; the instance carries no
 * parameters, so reuse needs no reset.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
	
	public class EidolonCouplesAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members
		
		private EidolonCouplesAttributeMessage()
			: base(AttributeSource.EidolonCouples)
		{
		}
		
		#endregion
		#region Methods
		
		public static EidolonCouplesAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<EidolonCouplesAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new EidolonCouplesAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			TempList<ConfCommonAttrSetPack[]> tempList = null;
			int len = 0;
			// Each entry is an array of attribute packs and is added as a whole; the list is
			// cleared once all groups are in the map.
			tempList = Bean<EidolonMan>.Instance.GetEidolonCoupleAttrPackGroups ();
			len = tempList.Count;
			for (int k = 0; k < len; k++) {
				AddAttributes(map, tempList[k]);
			}
			tempList.Clear ();
		}
		
		#endregion
	}
}
