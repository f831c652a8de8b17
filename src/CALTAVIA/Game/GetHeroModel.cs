/*
 * Carries a skip-button flag (default true), lottery step data and a HeroUuids list.
 */
namespace CALTAVIA.Game
{
    using System.Collections.Generic;

    public class GetHeroModel
    {
        public bool ShowSkipButton = true;
        public GUIHeroLotteryResultList.StepData StepData;
        public List<long> HeroUuids;
    }
}
