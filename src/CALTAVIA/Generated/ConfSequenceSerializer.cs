using CALTAVIA;
using CALTAVIA.Generated;
using System.IO;
using UnityEngine;

namespace CALTAVIA.Generated
{
	public class ConfSequenceSerializer
	{
		public static void LuaWrite(BinaryWriter o, ConfSequence d)
		{
			#if !UNITY_EDITOR && UNITY_IOS
			o.Write (d != null);
			if (d == null) return;
			o.Write (d.sequence_id);
			o.Write (d.sequence_weight);
			#endif
		}
	}
}
