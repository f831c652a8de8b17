/*
 * Reports whether the subject unit has moved farther from its birth point, the position in its
 * stage metadata, than a set distance. Setup at build takes the distance either from the
 * character's chase radius or from the descriptor, and stores its square. If the subject is not a
 * BattleStageUnit or has no metadata, every calculation returns completeWhenError.
 */
using Metadata;
using CALTAVIA;
using Unique.StageUnits;
using Unique;
using UnityEngine;
using Client.Character;
using Client.StageUnits;

namespace Client
{
    public class ConditionBirthPointDistanceExceed : Condition<BirthPointDistanceExceedDescriptor>
    {
        BattleStageUnit _self;
        float _sqrDistance;
        FFVector3 _birthPoint;
        bool _initFaild;

        protected override bool _CalculateImpl()
        {

            if (_initFaild)
                return _descriptor.completeWhenError;

            // Squared lengths are compared to avoid a square root. A distance of 5 gives 25, and
            // an offset of (3,0,4) has sqrMagnitude 25, which is not greater, so the result is
            // false.
            return (_self.GetPosition() - _birthPoint).sqrMagnitude > _sqrDistance;
        }

        protected override void _OnBuildCompleted()
        {
            IActor subject = _finder.GetActor(_descriptor.subject);
            // The failure flag is set first and cleared only once both the unit and its metadata
            // are found.
            _initFaild = true;
            if (subject is BattleStageUnit)
            {
                _self = subject as BattleStageUnit;
                float radius = _self.Character.GetCharacterData().ChaseFiledRadius.Value32;
                // 是否使用半径？
                float distance = _descriptor.useNPCAttributeData
                                ? radius
                                : _descriptor.distance;

                _sqrDistance = distance * distance;
                Metadata.StageUnitMetadata meta = _self.MetaData;
                if(meta != null)
                {
                    _birthPoint = meta.position;
                    _initFaild = false;
                }
            }
        }

        protected override void _Stop()
        {
            _self = null;
        }
    }
}
