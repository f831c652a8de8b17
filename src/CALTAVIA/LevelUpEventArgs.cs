/*
 * Carries a hero level-up: the hero's UUID, its level before the change and how it leveled. The
 * hero itself is looked up by UUID on each read of Hero.
 */
using System;
namespace CALTAVIA
{
	public class LevelUpEventArgs : EventArgs
	{
		public enum ApproachMode
		{
			Medicine,
			Training
		}
		public long UUID { get; set; }
		public int FromLevel { get; set; }
		public LevelUpEventArgs.ApproachMode Approach { get; set; }
		public DataHero Hero
		{
			get
			{
				return Bean<HeroMan>.Instance.GetHeroFromUUID(this.UUID);
			}
		}
		public LevelUpEventArgs(TaskHeroLevelUp.Result r, int fromLevel)
		{
			this.UUID = r.uuid;
			this.Approach = LevelUpEventArgs.ApproachMode.Medicine;
			this.FromLevel = fromLevel;
		}
		public LevelUpEventArgs()
		{
		}
	}
}
