/*
 * A condition that completes once a given monster unit (param) enters a given area (param2).
 * SyncCurrent resolves the area shape from the stage template and looks up the monster. Tick
 * retries that lookup until the monster exists and drops the reference when the monster is
 * destroyed, so a respawned unit with the same id is found again. Entry latches until SyncCurrent
 * runs again.
 */
using Client;
using CALTAVIA.Fight;
using Client.StageUnits;
using Unique.StageUnits;
using Client.Character;
using Unique;
using Metadata;

namespace CALTAVIA.Fight
{
    // N,NPC唯一ID,区域ID     一个NPC进入区域
    public class NPCEnterAreaAchievement : TickableClientSubAchievement
    {
        private Monster _npc;
        private int _npcID;
        private int _areaUnitID;
        private MathUtility.IShape _area;
        private bool _entered = false;

        public NPCEnterAreaAchievement(StageSubAchievementDescriptor descriptor) : base(descriptor)
        {
            _npcID = descriptor.param;
            _areaUnitID = descriptor.param2;
            
        }

        public override void SyncCurrent()
        {
            _entered = false;
            // A missing AreaUnit is logged, and _area is left as it was.
            var meta = StageManager.Instance.CurrentStage.template.GetStageUnitMetadata(Metadata.StageUnitMetadataType.AreaUnit, _areaUnitID) as AreaUnitMetadata;
            if (meta == null)
            {
                LogMan.Error("@策划，请检查关卡胜利失败条件，ID={0}的AreaUnit不存在，必须修复", _areaUnitID);
            }
            else
            {
                _area = meta.shape.CreateInstance();
            }

            // The monster may not be spawned yet, in which case this is null and Tick keeps
            // looking it up.
            _npc = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeMonster, _npcID) as Monster;            
        }

        /// <summary>
        /// Each tick resolves the monster if needed. A destroyed monster clears the reference and
        /// skips that frame. Otherwise the monster's position is tested against the area, and being
        /// inside sets the latched flag.
        /// </summary>
        public override void Tick(float deltaTime)
        {
            if (_npc == null)
            {
                _npc = StageUnitManager.Instance.GetStageUnit(UnitType.UnitTypeMonster, _npcID) as Monster;
                if (_npc == null)
                    return;
            }

            if (_npc.IsDestroyed)
            {
                _npc = null;
                return;
            }

            var position = _npc.GetPosition();
            var entered = MathUtility.PointInRegion(position, _area);
            if (entered)
            {
                _entered = true;
            }
        }

        public override bool IsCompleted
        {
            get { return _entered; }
        }

        public override string ToString()
        {
            return string.Format("type={0}, completed={1}, areaUnitID={2}", GetType().Name, IsCompleted, _areaUnitID);
        }

    }
}
