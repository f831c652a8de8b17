/*
 * Picks at most one active camera area per frame. Each unit's tick, while the host leader is
 * inside its area, claims a shared static slot if its priority is at least the best seen so far.
 * The static TickHighestPriorityCameraAreaUnit then tells the previously active area to leave,
 * runs the winner's active tick and clears the slot, so it relies on running after all units have
 * ticked.
 */
using CALTAVIA;
using CALTAVIA.Fight;
using Metadata;
using Unique.StageUnits;

namespace Client.StageUnits
{
	public class CameraAreaUnit : StageUnit
	{
		public override UnitType type
		{
			get { return UnitType.UnitTypeCameraArea; }
		}

		private ICameraArea area;
		private int priority;
		/// <summary>
		/// Best priority claimed so far this frame; int.MinValue means no claim yet, so any inside
		/// area can win.
		/// </summary>
		private static int _currentPriority = int.MinValue;
		private static CameraAreaUnit _activeCameraAreaUnit;
		/// <summary>
		/// Unit id of the area that was active last frame, kept as an id so it can be looked up
		/// again through StageUnitManager; 0 means none.
		/// </summary>
		private static int _lastInsideCameraAreaUnitID;

		public CameraAreaUnit(FightCore core, CameraAreaUnitMetadata meta)
			: base(core)
		{
			this.meta = meta;
			priority = meta.priority;
			area = Singleton<FightCameraManager>.Instance.CreateCameraArea(meta);
		}

		protected override void _InitialseImpl()
		{

		}

		protected override void _DestroyImpl()
		{
			if (_lastInsideCameraAreaUnitID == UnitId)
			{
				area.LeaveArea(_activeCameraAreaUnit);
			}
		}

		protected override void _TickImpl(float deltaTime)
		{
			base._TickImpl(deltaTime);
			bool isInside = area.IsHostLeaderInside();
			if (isInside)
			{
				// With >=, ties go to the unit that ticks later: of two inside areas with priority
				// 5, the second one to tick wins.
				if (priority >= _currentPriority)
				{
					_currentPriority = priority;
					_activeCameraAreaUnit = this;
				}
			}
		}

		public static void TickHighestPriorityCameraAreaUnit()
		{
			if (_activeCameraAreaUnit != null)
			{
				if (_lastInsideCameraAreaUnitID > 0 && _lastInsideCameraAreaUnitID != _activeCameraAreaUnit.UnitId)
				{
					CameraAreaUnit lastCameraAreaUnit = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeCameraArea, _lastInsideCameraAreaUnitID) as CameraAreaUnit;
					if (lastCameraAreaUnit != null)
					{
						lastCameraAreaUnit.area.LeaveArea(_activeCameraAreaUnit);
					}
				}
				_lastInsideCameraAreaUnitID = _activeCameraAreaUnit.UnitId;
				_activeCameraAreaUnit.area.TickWhenActive();
			}
			else
			{
				// When no area is inside, the last one still gets LeaveArea, with null as the new
				// area.
				if (_lastInsideCameraAreaUnitID > 0)
				{
					CameraAreaUnit lastCameraAreaUnit = Singleton<StageUnitManager>.Instance.GetStageUnit(UnitType.UnitTypeCameraArea, _lastInsideCameraAreaUnitID) as CameraAreaUnit;
					if (lastCameraAreaUnit != null)
					{
						lastCameraAreaUnit.area.LeaveArea(_activeCameraAreaUnit);
					}
				}
				_lastInsideCameraAreaUnitID = 0;
			}
			// Clearing the claim makes the next frame's ticks start over from int.MinValue.
			_currentPriority = int.MinValue;
			_activeCameraAreaUnit = null;
		}
	}
}
