/*
 * Moves and/or rotates a transformable stage unit to descriptor values resolved through the
 * context's variable provider, then completes; an owner that can't be moved is logged and
 * interrupted instead.
 */
using UnityEngine;

using CALTAVIA;

using Unique.StageUnits;

namespace Unique {
	/// <summary>
    /// 控制一个关卡单位的移动与旋转。
	/// </summary>
    public class ControlTransform : ActionBase<Metadata.ControlTransformDescriptor> {
		public override CALTAVIA.ActionType type { get { return CALTAVIA.ActionType.ControlTransform; } }

		protected override void _OnStart() {
            var owner = _owner as TransformableStageUnit;
            if(owner == null) {
                LogMan.Error("ControlTransform错误，关卡单位({0})不能被移动", _owner.ObjectData);
                _Interrupt();
                return;
            }
            // Each flag is checked on its own; with both off, the action completes without
            // changing the unit.
            if (_descriptor.usePosition) {
                owner.SetPosition(_descriptor.position.GetData(_context.GetVariableProvider()));
			}
            if (_descriptor.useOrientation) {
				owner.SetRotation(FFRotation1.Euler(_descriptor.orientation.GetData(_context.GetVariableProvider())));
			}
			_Complete();
		}

		protected override void _PrepareRecycle() {
		}
	}
}
