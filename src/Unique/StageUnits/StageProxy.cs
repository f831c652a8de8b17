/*
 * Captures the current stage and its simulator at initialisation. It lists the unit metadata of a
 * spawn group and spawns units from metadata, refreshing an existing birth point instead of
 * spawning it again.
 */
using System.Collections.Generic;
using UnityEngine;
using CALTAVIA;
using CALTAVIA.Fight;
using Client.Character;
using Client.StageUnits;

namespace Unique.StageUnits
{
    public class StageProxy : StageUnit
    {
        /// <summary>
        /// Set only in _InitialseImpl, and both GetNeedSpawnStageUnit and SpawnStageUnit read it,
        /// so they need initialisation first.
        /// </summary>
        Stage _stage;
        public Stage Stage { get { return _stage; } }

        ISimulator _simulator;
        
        public StageProxy(FightCore core)
            : base(core)
        {
            
        }

        public override UnitType type { get { return UnitType.UnitTypeStageProxy; } }
        protected override void _InitialseImpl()
        {
            _stage = StageManager.Instance.CurrentStage;
            _simulator = _stage.simulator;
        }
        protected override void _DestroyImpl()
        {
        }
        
        public List<Metadata.StageUnitMetadata> GetNeedSpawnStageUnit(int group)
        {
            return _stage.template.GetStageUnitMetadataList(group);
        }

        /// <summary>
        /// Each entry is resolved by metadata type and id. An entry with no metadata is logged and
        /// skipped; the rest are spawned in list order with the same visibility.
        /// </summary>
        public void SpawnStageUnit(List<Metadata.ObjectMeta> list, bool visible)
        {
            for (int i = 0; i < list.Count; i++)
            {
                Metadata.StageUnitMetadataType type = list[i].metaType;
                int objectID = list[i].id;
                Metadata.StageUnitMetadata sut = _stage.template.GetStageUnitMetadata(type, objectID);
                if (sut == null)
                {
                    LogMan.Warning("Get stageUnit metadata faild: type={0}, id={1}", type, objectID);
                }
                else SpawnStageUnit(sut, visible);
            }
        }

        /// <summary>
        /// Returns the new unit, or the refreshed birth point when a unit with this type and id
        /// exists. Returns null when there is no simulator, or when the existing unit is not a
        /// birth point, leaving that unit untouched.
        /// </summary>
        public StageUnit SpawnStageUnit(Metadata.StageUnitMetadata sut, bool bornVisible)
        {
            StageUnit box = null;
            if (_simulator != null)
            {
                StageUnit unit = Singleton<StageUnitManager>.Instance.GetStageUnit(sut.ToObjectType(), sut.id);
                if (unit == null)
                {
                    box = _simulator.SpawnStageUnit(sut, bornVisible);
                }
                else
                {
                    if (unit is BirthPointBaseUnit)
                    {
                        BirthPointBaseUnit spawnPoint = unit as BirthPointBaseUnit;
                        spawnPoint.RefreshBirthPoint(bornVisible);
                        box = unit;
                    }
                }
            }
            return box;
        }
    }
}
