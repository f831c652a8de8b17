/*
 * Base for attribute messages aimed at one troop member, identified by a settable TroopIndex so a
 * reused instance can be retargeted.
 */
namespace CALTAVIA
{
	public abstract class TroopMemberAttributeMessage : AttributeMessage, ITroopMemberAttributeMessage
	{
		protected TroopMemberAttributeMessage (int source, int troopIndex) : base (AttributeTarget.TroopMember, source)
		{
			TroopIndex = troopIndex;
		}

		private int _TroopIndex;
		public int TroopIndex
		{
			get { return _TroopIndex; }
			set { _TroopIndex = value; }
		}
	}
}
