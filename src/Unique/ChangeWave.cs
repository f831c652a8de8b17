/*
 * Fires a wave-change event carrying the descriptor's current and total values and its text, then
 * completes within the same start call.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Client;

namespace Unique {
    /// <summary>
    /// 转换波数
    /// </summary>
    public class ChangeWave : ActionBase<Metadata.ChangeWaveDescriptor> {
        public override ActionType type { get { return ActionType.ChangeWave; } }

        protected override void _OnStart() {
            var desc = _descriptor;
            Singleton<StageEventManager>.Instance.FireEvent(new FightWaveChangeEvent(desc.current.value, desc.total.value,desc.desc), StageEventManager.Usage.Immediate);

            _Complete();
        }

        /// <summary>
        /// Empty because _OnStart already completed the action.
        /// </summary>
        protected override void _Tick(float deltaTime) {
        }

        protected override void _PrepareRecycle() {

        }
    }
}
