using Metadata;
using Unique.StageUnits;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// Puts a stage's units into the world and takes them out again.
    /// </summary>
    public interface ISimulator
    {
        void SpawnAllNormalMonster(Stage stage);
        void DestroyAllNormalMonster();
        void DestroyAllMonsterBirthPoint();
        void SpawnAllGadget(Stage stage);
        void DestroyAllGadget();
        StageUnit SpawnStageUnit(StageUnitMetadata sut, bool bornVisible);
        void DestroyAllStageUnit();
    }
}
