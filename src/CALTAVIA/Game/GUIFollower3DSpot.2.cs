/*
 * Makes this object follow a 3D target: SetSpot binds the follower to the target with an offset
 * scaled by the target's local Y scale, and LateUpdate ticks it while the object is active.
 */
using Unique;
using UnityEngine;

namespace CALTAVIA.Game
{
	public class GUIFollower3DSpot : MonoBehaviour
	{
		private readonly TransformFollower3D follower = new TransformFollower3D();
		private Transform target;
		public void SetSpot(Transform target_, Vector3 offset)
		{
			target = target_;
			follower.Init(transform, new SimpleTransformObject(target), offset * target_.localScale.y);
		}

		private void LateUpdate()
		{
			if (gameObject.activeSelf)
			{
				follower.LateTick();
			}
		}
	}
}
