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
	}
}
