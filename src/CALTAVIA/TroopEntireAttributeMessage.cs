/*
 * Base for attribute messages that apply to the whole troop; it fixes the target and passes the
 * source through.
 */
namespace CALTAVIA
{
	public abstract class TroopEntireAttributeMessage : AttributeMessage
	{
		protected TroopEntireAttributeMessage(int source) : base(AttributeTarget.TroopAll, source)
		{
		}
	}
}
