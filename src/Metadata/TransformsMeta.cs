using System;
using CALTAVIA;

namespace Metadata
{
	/// <summary>
	/// Position, rotation (euler angles) and scale of a placed scene object.
	/// </summary>
	[Serializable]
	public struct TransformsMeta
	{
		public FFVector3 position;
		public FFVector3 rotation;
		public FFVector3 scale;

		/// <summary>
		/// Places the transform: local position, local euler angles and local scale.
		/// </summary>
		public void Apply(UnityEngine.Transform transform)
		{
			transform.localPosition = position;
			transform.localEulerAngles = rotation;
			transform.localScale = scale;
		}
	}
}
