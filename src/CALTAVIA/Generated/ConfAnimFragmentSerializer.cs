/*
 * Writes an animation fragment as a presence flag, its id and its status cast to Int32. This class
 * offers no read path.
 */
namespace CALTAVIA.Generated {
	using System.IO;
	using UnityEngine;
	using CALTAVIA;
	using Metadata;
public class ConfAnimFragmentSerializer
{
	public static void LuaWrite(System.IO.BinaryWriter o, ConfAnimFragment d)
	{
		o.Write(d != null);
		if (d == null)
			return;
		o.Write(d.animid);
		o.Write((int)d.status);
	}
}
}
