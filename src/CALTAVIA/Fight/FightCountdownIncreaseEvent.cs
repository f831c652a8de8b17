/*
 * Carries a float amount to add to the fight countdown, fixed at construction.
 */
namespace CALTAVIA.Fight
{
	public class FightCountdownIncreaseEvent : Client.StageEvent
	{
		public FightCountdownIncreaseEvent(float t) : base(Metadata.StageEventType.FightCountdownIncrease)
		{
			increment = t;
		}

		public readonly float increment;
	}
}
