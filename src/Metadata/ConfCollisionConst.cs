using System;
using System.Collections.Generic;

namespace Metadata
{
	/// <summary>
	/// Which collision layers collide: layer_collision[a][b].
	/// </summary>
	[Serializable]
	public class ConfCollisionConst
	{
		public List<List<bool>> layer_collision;
	}
}
