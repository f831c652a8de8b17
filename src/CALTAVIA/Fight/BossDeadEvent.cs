namespace CALTAVIA.Fight
{
	/// <summary>
	/// A boss of the stage died (StageUnitManager.MonsterDead, once for each boss). The dead
	/// monster itself goes out with the MonsterDead event.
	/// </summary>
	public class BossDeadEvent : Client.StageEvent
	{
		public BossDeadEvent() : base(Metadata.StageEventType.BossDead)
		{
		}
	}
}
