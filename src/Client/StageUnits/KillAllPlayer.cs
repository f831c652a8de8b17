/*
 * Action that makes every hero-type stage unit commit suicide and then completes at once.
 */
using CALTAVIA;
using Unique;
using Unique.StageUnits;

namespace Client.StageUnits
{
    public class KillAllPlayer : ActionBase<Metadata.KillAllPlayerDescriptor>
    {
        public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.KillAllPlayer; } }

        protected override void _OnStart()
        {
            var players = Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeHero);
            foreach (var player in players)
            {
                // Each hero-type entry is cast to HeroUnit and used directly, so every unit
                // registered under UnitTypeHero must be a HeroUnit.
                var hero = player.Value as HeroUnit;
                hero.Suicide();
            }
            _Complete();
        }

        protected override void _OnCompleted()
        {
        }

        protected override void _PrepareRecycle() { }
    }
}
