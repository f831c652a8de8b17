/*
 * A win/lose condition that completes once the host player's current leader stands inside a
 * configured area. SyncCurrent resolves the area shape from the current stage template by the
 * descriptor's param and fetches the host player. Tick, called per frame through the tickable
 * interface, tests the leader's position against the shape. Completion latches: once set, it stays
 * true until SyncCurrent runs again.
 */
using UnityEngine;
using Unique;
using Client.Character;
using CALTAVIA.Fight;
using Unique.StageUnits;
using Metadata;

namespace CALTAVIA.Fight
{
    /// <summary>
    /// 主机玩家进入区域
    /// </summary>
    public class HostPlayerEnterAreaAchievement : TickableClientSubAchievement
    {
        /// <summary>
        /// The AreaUnit id taken from descriptor.param.
        /// </summary>
        private int _areaUnitID;
        private MathUtility.IShape _area;
        private HostPlayer _host;
        /// <summary>
        /// Latched flag: only SyncCurrent sets it back to false.
        /// </summary>
        private bool _entered = false;

        public HostPlayerEnterAreaAchievement(StageSubAchievementDescriptor descriptor) :base(descriptor)
        {
            _areaUnitID = descriptor.param;
        }

        public override void SyncCurrent()
        {
            _entered = false;
            // The AreaUnit metadata is looked up in the current stage template. A missing one is
            // logged as an error, and _area keeps whatever value it had.
            var meta = StageManager.Instance.CurrentStage.template.GetStageUnitMetadata(Metadata.StageUnitMetadataType.AreaUnit, _areaUnitID) as AreaUnitMetadata;
            if (meta == null)
            {
                LogMan.Error("@策划，请检查关卡胜利失败条件，ID={0}的AreaUnit不存在，必须修复", _areaUnitID);
            }
            else
            {
                _area = meta.shape.CreateInstance();
            }
            _host = PlayerManager.Instance.GetHostPlayer();         
        }

        /// <summary>
        /// Does nothing while the host has no current leader. A position inside the area sets the
        /// flag, and a later exit does not clear it.
        /// </summary>
        public override void Tick(float deltaTime)
        {
            if (_host.CurrentLeader != null)
            {
                var position = _host.CurrentLeader.Position;
                var entered = MathUtility.PointInRegion(position, _area);
                if (entered)
                {
                    _entered = true;
                }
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
