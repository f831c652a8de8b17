/*
 * Levels up the captain plane skill for one hero element. It finishes with the new level and cost
 * from the reply, tagged with the element that was requested.
 */
using LANRAREL;
using LANRAREL.Realm;

namespace CALTAVIA
{
	public class TaskCaptainPrestigeLevelUpgrade : NetworkCommitTask
	{
		private readonly HeroElement _element;

		public TaskCaptainPrestigeLevelUpgrade(HeroElement element)
		{
			_element = element;
		}

		protected override void RemoteTaskBegin()
		{
			CaptainPlaneSkillLevelUp captainPlaneSkillLevelUp = new CaptainPlaneSkillLevelUp
			{
				element = (int)_element,
			};

			Send(captainPlaneSkillLevelUp);
		}

		private void OnCaptainPlaneSkillLevelUp_Re(CaptainPlaneSkillLevelUp_Re p)
		{
			Result result = new Result
			{
				element = _element,
				level = p.level,
				cost = p.result
			};
			SetFinishAccept(result);
		}

		public class Result
		{
			public int level;
			/// <summary>
			/// Starts as HERO_ELEMENT_NONE, but OnCaptainPlaneSkillLevelUp_Re always overwrites it
			/// with the requested element.
			/// </summary>
			public HeroElement element = HeroElement.HERO_ELEMENT_NONE;
			public GCostOrBonusResult cost;
		}
	}
}
