/*
 * Base class for fight inputs; each subclass reports its kind through InputType, whose only kind
 * is SimpleEvent.
 */
namespace CALTAVIA.Fight
{

	public abstract class FightInput
	{

		public abstract Type InputType { get; }

		public enum Type : int
		{
			SimpleEvent,
		}
	}
}
