/*
 * Adds troop-wide bonuses from the faction research attribute packs the faction research manager
 * reports. New reuses a pooled instance when one exists, or constructs one otherwise.
 */
namespace CALTAVIA
{
	using System.Collections.Generic;
	
	public class FactionResearchAttributeMessage : TroopEntireAttributeMessage
	{
		#region Members
		
		private FactionResearchAttributeMessage()
			: base(AttributeSource.FactionResearch)
		{
		}
		
		#endregion
		#region Methods
		
		public static FactionResearchAttributeMessage New ()
		{
			var instance = AttributeMessage.ReUse<FactionResearchAttributeMessage> ();
			if (instance != null)
			{
				
			}
			else
			{
				instance = new FactionResearchAttributeMessage();
			}
			
			return instance;
		}
		
		public override void FillCurrentAttributes (IDictionary<AttributeType, double> map)
		{
			// The temporary list is disposed after its packs are added.
			TempList<ConfCommonAttrSetPack> tempList = Bean<FactionResearchMan>.Instance.GetFactionResearchAttrPacks ();
			AddAttributes(map, tempList);
			tempList.Dispose ();
		}
		
		#endregion
	}
}
