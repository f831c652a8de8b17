/*
 * Lets a storyboard borrow the game's SmartCamera. Hide turns it off, stops the host player's
 * avatar and returns the previous visibility. Show turns it back on, ticks every camera-area stage
 * unit with zero time, then the highest-priority camera area and the camera itself. The remaining
 * members read the camera's transform and projection values.
 */
using Anim;
using Client.Character;
using Unique;
using Unique.Cameras;
using Unique.StageUnits;
using Client.StageUnits;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class FFAnimGameCamera : IAnimGameCamera
	{
		public bool Hide()
		{
			var visible = SmartCamera.Instance.Visible;
            SmartCamera.Instance.Visible = false;

			var host = PlayerManager.Instance.GetHostPlayer();
			if (host != null && host.Avatar != null)
			{
				host.Avatar.StopMove();
			}

			// Returns the visibility from before hiding.
			return visible;
		}

		public void Show()
		{
            SmartCamera.Instance.Visible = true;

			// Units are copied to a temporary list first, so the manager's collection is fully
			// enumerated before any Tick runs; null entries are skipped.
			using (var workList = TempList<StageUnit>.Alloc())
			{
				foreach (var item in Singleton<StageUnitManager>.Instance.GetStageUnits(UnitType.UnitTypeCameraArea))
				{
					if (item.Value != null)
						workList.Add(item.Value);
				}

				for (int i = 0; i < workList.Count; i++)
				{
					workList[i].Tick(0);
				}
			}

			CameraAreaUnit.TickHighestPriorityCameraAreaUnit();
			SmartCamera.Instance.Tick(0);
		}

		public void UpdateTransform()
		{
			SmartCamera.Instance.UpdateTransformImmediately();
		}

		public void AttachChild(Transform child)
		{
			SmartCamera.Instance.AttachChild(child);
		}

		public Vector3 WorldPosition
		{
			get { return SmartCamera.Instance.GetPosition(); }
		}

		public Quaternion WorldRotation
		{
			get { return SmartCamera.Instance.GetQuaternion(); }
		}

		public float FieldOfView
		{
			get { return SmartCamera.Instance.GetFOV(); }
		}

		public float Far
		{
			get { return SmartCamera.Instance.GetFar(); }
		}

		public float Near
		{
			get { return SmartCamera.Instance.GetNear(); }
		}

		public Color BackgroundColor
		{
			get { return SmartCamera.Instance.BackgroundColor; }
		}
	}
}
