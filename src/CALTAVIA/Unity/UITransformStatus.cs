/*
 * Records a GameObject's active flag and its local position, rotation and scale as serializable
 * status data. CreateDefaultStatus snapshots this object's current values, and ApplyStatus writes
 * them back onto a given object, doing nothing for null.
 */
using System;
using UnityEngine;

namespace CALTAVIA.Unity
{
	public class UITransformStatus : UIStatus<UITransformStatus.TransformStatus>
	{
		[Serializable]
		public class TransformStatus : UIStatusData
		{
			public bool activeSelf;
			public Vector3 localPosition;
			public Quaternion localRotation;
			public Vector3 localScale;

			public override void ApplyStatus(GameObject go)
			{
				if (go != null)
				{
					go.SetActive(activeSelf);
					Transform tf = go.transform;
					tf.localPosition = localPosition;
					tf.localRotation = localRotation;
					tf.localScale = localScale;
				}
			}
		}
		
		protected override TransformStatus CreateDefaultStatus()
		{
			TransformStatus status = new TransformStatus()
			{
				activeSelf = this.gameObject.activeSelf,
				localPosition = this.transform.localPosition,
				localRotation = this.transform.localRotation,
				localScale = this.transform.localScale
			};
			return status;
		}
	}
}
