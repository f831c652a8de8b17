/*
 * Turns stage-unit metadata into spawned units for the client. SpawnStageUnit picks a spawner by
 * the metadata type: normal monsters, monster birth points and monster group birth points each
 * have their own private helper, and every other type goes straight to SimulatorImpl.Instance. If
 * StageUnitManager is already ticking, the new unit then gets one tick at once. The bulk spawn and
 * destroy methods for normal monsters, birth points and gadgets have empty bodies, so calling them
 * does nothing. DestroyAllStageUnit hands the work to StageUnitManager.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client.Simulator;
using Metadata;
using Unique.StageUnits;

namespace Client
{
	public class GameSimulator : ISimulator
	{
		public void SpawnAllNormalMonster(Stage stage)
		{
		}

		public void DestroyAllNormalMonster()
		{
		}

		public void DestroyAllMonsterBirthPoint()
		{
		}

		public void SpawnAllGadget(Stage stage)
		{
		}

		public void DestroyAllGadget()
		{
		}

		public StageUnit SpawnStageUnit(StageUnitMetadata sut, bool bornVisible)
		{
			StageUnit su = null;

			// All branches end in SimulatorImpl.Instance, so a null from any of them passes
			// through unchanged.
			switch (sut.type)
			{
			case StageUnitMetadataType.NormalMonster:
				su = SpawnMonster(sut, bornVisible);
				break;
			case StageUnitMetadataType.MonsterBirthPoint:
				su = SpawnMonsterBirthPoint(sut, bornVisible);
				break;
			case StageUnitMetadataType.MonsterGroupBirthPoint:
				// The `as` cast gives null when the metadata is not a
				// MonsterGroupBirthPointMetadata, and that null is passed to the group spawner.
				su = SpawnMonsterGroupBirthPoint(sut as MonsterGroupBirthPointMetadata, bornVisible);
				break;
			default:
				su = SimulatorImpl.Instance.SpawnStageUnit(sut, bornVisible);
				break;
			}

			// A zero-length tick runs only when a unit was created and the manager is mid-tick; a
			// null unit skips it and is returned as null.
			if (su != null && StageUnitManager.Instance.IsTicking)
			{
				su.Tick(0);
			}

			return su;
		}

		/// <summary>
		/// 销毁场景单位
		/// </summary>
		public void DestroyAllStageUnit()
		{
			StageUnitManager.Instance.DestroyAllStageUnit();
		}

		private StageUnit SpawnMonster(StageUnitMetadata sut, bool bornVisible)
		{
			// The `as` cast turns any unit that is not a Client.StageUnits.Monster into null, so
			// SpawnStageUnit returns null and skips the tick.
			Client.StageUnits.Monster m = SimulatorImpl.Instance.SpawnStageUnit(sut, bornVisible) as Client.StageUnits.Monster;

			return m;
		}

		private StageUnit SpawnMonsterBirthPoint(StageUnitMetadata sut, bool bornVisible)
		{
			// This direct cast throws InvalidCastException for metadata of another class, while
			// the group branch above gets null instead.
			return SimulatorImpl.Instance.SpawnMonsterBirthPoint((MonsterBirthPointMetadata)sut, bornVisible);
		}

		private StageUnit SpawnMonsterGroupBirthPoint(MonsterGroupBirthPointMetadata sut, bool bornVisible)
		{
			return SimulatorImpl.Instance.SpawnMonsterGroupBirthPoint(sut, bornVisible);
		}
	}
}
