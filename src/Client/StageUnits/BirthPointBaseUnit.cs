/*
 * Abstract base for birth-point stage units. It reports no unit type and does no work on
 * initialisation or destruction. Refreshing the point and spawning monsters, each with a
 * bornVisible flag, are left to subclasses.
 */
using Client.Stages;
using Unique.StageUnits;
using CALTAVIA;
using CALTAVIA.Fight;

namespace Client.StageUnits
{
    public abstract class BirthPointBaseUnit : StageUnit
    {
        public BirthPointBaseUnit(FightCore core) : base(core)
        {
        }

        public override UnitType type
        {
            get { return UnitType.UnitTypeNone; }
        }

        /// <summary>
        /// 初始化单元
        /// </summary>
        protected override void _InitialseImpl()
        {
        }

        public abstract void RefreshBirthPoint(bool bornVisible);
        public abstract void SpawnMonster(bool bornVisible);


        protected override void _DestroyImpl()
        {
        }
    }

}
